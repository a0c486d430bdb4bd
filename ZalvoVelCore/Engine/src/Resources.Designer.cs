namespace ZalvoVel {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalvoVelHelper.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string anchorage {
            get {
                return ResourceManager.GetString("anchorage", resourceCulture);
            }
        }
        
        internal static string areaRep {
            get {
                return ResourceManager.GetString("areaRep", resourceCulture);
            }
        }
        
        internal static string cannotRead {
            get {
                return ResourceManager.GetString("cannotRead", resourceCulture);
            }
        }
        
        internal static string condErr {
            get {
                return ResourceManager.GetString("condErr", resourceCulture);
            }
        }
        
        internal static string condMatch {
            get {
                return ResourceManager.GetString("condMatch", resourceCulture);
            }
        }
        
        internal static string copy {
            get {
                return ResourceManager.GetString("copy", resourceCulture);
            }
        }
        
        internal static string data {
            get {
                return ResourceManager.GetString("data", resourceCulture);
            }
        }
        
        internal static string emailAddr {
            get {
                return ResourceManager.GetString("emailAddr", resourceCulture);
            }
        }
        
        internal static string extraction {
            get {
                return ResourceManager.GetString("extraction", resourceCulture);
            }
        }
        
        internal static string infoErr {
            get {
                return ResourceManager.GetString("infoErr", resourceCulture);
            }
        }
        
        internal static string input {
            get {
                return ResourceManager.GetString("input", resourceCulture);
            }
        }
        
        internal static string lic {
            get {
                return ResourceManager.GetString("lic", resourceCulture);
            }
        }
        
        internal static string noMatch {
            get {
                return ResourceManager.GetString("noMatch", resourceCulture);
            }
        }
        
        internal static string outOfRange {
            get {
                return ResourceManager.GetString("outOfRange", resourceCulture);
            }
        }
        
        internal static string output {
            get {
                return ResourceManager.GetString("output", resourceCulture);
            }
        }
        
        internal static string overlay {
            get {
                return ResourceManager.GetString("overlay", resourceCulture);
            }
        }
        
        internal static string pageSize {
            get {
                return ResourceManager.GetString("pageSize", resourceCulture);
            }
        }
        
        internal static string sign {
            get {
                return ResourceManager.GetString("sign", resourceCulture);
            }
        }
        
        internal static string syntax {
            get {
                return ResourceManager.GetString("syntax", resourceCulture);
            }
        }
        
        internal static string temp {
            get {
                return ResourceManager.GetString("temp", resourceCulture);
            }
        }
        
        internal static string to {
            get {
                return ResourceManager.GetString("to", resourceCulture);
            }
        }
        
        internal static string txt {
            get {
                return ResourceManager.GetString("txt", resourceCulture);
            }
        }
        
        internal static string xml {
            get {
                return ResourceManager.GetString("xml", resourceCulture);
            }
        }
        
        internal static string zero {
            get {
                return ResourceManager.GetString("zero", resourceCulture);
            }
        }
    }
}
