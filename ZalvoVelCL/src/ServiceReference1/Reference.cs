namespace ZalvoVel_CL.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Status", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    public enum Status : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        notFound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        created = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        uploading = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        uploaded = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        started = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        processing = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        finished = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        restarting = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        downloading = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        downloaded = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="splitMode", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    public enum splitMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        none = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pages = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        changed = 3,
    }
    
    /// <summary>
    /// Results of Jobs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobResult", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class JobResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.JobResultField[] FieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LayoutNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.JobResultField[][] RecordsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipMetadataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.JobResultField[] Fields {
            get {
                return this.FieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldsField, value) != true)) {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputPath {
            get {
                return this.InputPathField;
            }
            set {
                if ((object.ReferenceEquals(this.InputPathField, value) != true)) {
                    this.InputPathField = value;
                    this.RaisePropertyChanged("InputPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LayoutName {
            get {
                return this.LayoutNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LayoutNameField, value) != true)) {
                    this.LayoutNameField = value;
                    this.RaisePropertyChanged("LayoutName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutputPath {
            get {
                return this.OutputPathField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputPathField, value) != true)) {
                    this.OutputPathField = value;
                    this.RaisePropertyChanged("OutputPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.JobResultField[][] Records {
            get {
                return this.RecordsField;
            }
            set {
                if ((object.ReferenceEquals(this.RecordsField, value) != true)) {
                    this.RecordsField = value;
                    this.RaisePropertyChanged("Records");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultID {
            get {
                return this.ResultIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ResultIDField, value) != true)) {
                    this.ResultIDField = value;
                    this.RaisePropertyChanged("ResultID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipMetadata {
            get {
                return this.SkipMetadataField;
            }
            set {
                if ((this.SkipMetadataField.Equals(value) != true)) {
                    this.SkipMetadataField = value;
                    this.RaisePropertyChanged("SkipMetadata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName {
            get {
                return this.TemplateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNameField, value) != true)) {
                    this.TemplateNameField = value;
                    this.RaisePropertyChanged("TemplateName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="activeSplitMode", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    public enum activeSplitMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        none = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        area = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        conditions = 2,
    }
    
    /// <summary>
    /// Job information.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobInfo", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class JobInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTemplateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.Status JobStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ProcessedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TemplateIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.TemplateLayoutPair[] TemplateLayoutPairsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorDescription {
            get {
                return this.ErrorDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorDescriptionField, value) != true)) {
                    this.ErrorDescriptionField = value;
                    this.RaisePropertyChanged("ErrorDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTemplate {
            get {
                return this.IsTemplateField;
            }
            set {
                if ((this.IsTemplateField.Equals(value) != true)) {
                    this.IsTemplateField = value;
                    this.RaisePropertyChanged("IsTemplate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobName {
            get {
                return this.JobNameField;
            }
            set {
                if ((object.ReferenceEquals(this.JobNameField, value) != true)) {
                    this.JobNameField = value;
                    this.RaisePropertyChanged("JobName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.Status JobStatus {
            get {
                return this.JobStatusField;
            }
            set {
                if ((this.JobStatusField.Equals(value) != true)) {
                    this.JobStatusField = value;
                    this.RaisePropertyChanged("JobStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ProcessedDate {
            get {
                return this.ProcessedDateField;
            }
            set {
                if ((this.ProcessedDateField.Equals(value) != true)) {
                    this.ProcessedDateField = value;
                    this.RaisePropertyChanged("ProcessedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartedDate {
            get {
                return this.StartedDateField;
            }
            set {
                if ((this.StartedDateField.Equals(value) != true)) {
                    this.StartedDateField = value;
                    this.RaisePropertyChanged("StartedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TemplateID {
            get {
                return this.TemplateIDField;
            }
            set {
                if ((this.TemplateIDField.Equals(value) != true)) {
                    this.TemplateIDField = value;
                    this.RaisePropertyChanged("TemplateID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.TemplateLayoutPair[] TemplateLayoutPairs {
            get {
                return this.TemplateLayoutPairsField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateLayoutPairsField, value) != true)) {
                    this.TemplateLayoutPairsField = value;
                    this.RaisePropertyChanged("TemplateLayoutPairs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Template and layout pair.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateLayoutPair", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class TemplateLayoutPair : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LayoutNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LayoutName {
            get {
                return this.LayoutNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LayoutNameField, value) != true)) {
                    this.LayoutNameField = value;
                    this.RaisePropertyChanged("LayoutName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName {
            get {
                return this.TemplateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNameField, value) != true)) {
                    this.TemplateNameField = value;
                    this.RaisePropertyChanged("TemplateName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Field result.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobResultField", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class JobResultField : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Details of the error when a job is processed.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobProcessingError", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class JobProcessingError : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorDescription {
            get {
                return this.ErrorDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorDescriptionField, value) != true)) {
                    this.ErrorDescriptionField = value;
                    this.RaisePropertyChanged("ErrorDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameField, value) != true)) {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// A template field.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateField", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class TemplateField : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdditionalCharactersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExtractSubstringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IgnoreCaseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputDateFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputDateFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RegularExpressionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RemoveSpacesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RemoveZeroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ReplaceDestinationStringsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ReplaceSourceStringsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SlidingGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StampPagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StampTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SubstringFromField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SubstringToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrimEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TrimEndAsTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrimStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TrimStartAsTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdditionalCharacters {
            get {
                return this.AdditionalCharactersField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalCharactersField, value) != true)) {
                    this.AdditionalCharactersField = value;
                    this.RaisePropertyChanged("AdditionalCharacters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultValueField, value) != true)) {
                    this.DefaultValueField = value;
                    this.RaisePropertyChanged("DefaultValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExtractSubstring {
            get {
                return this.ExtractSubstringField;
            }
            set {
                if ((this.ExtractSubstringField.Equals(value) != true)) {
                    this.ExtractSubstringField = value;
                    this.RaisePropertyChanged("ExtractSubstring");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IgnoreCase {
            get {
                return this.IgnoreCaseField;
            }
            set {
                if ((this.IgnoreCaseField.Equals(value) != true)) {
                    this.IgnoreCaseField = value;
                    this.RaisePropertyChanged("IgnoreCase");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputDateFormat {
            get {
                return this.InputDateFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.InputDateFormatField, value) != true)) {
                    this.InputDateFormatField = value;
                    this.RaisePropertyChanged("InputDateFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutputDateFormat {
            get {
                return this.OutputDateFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputDateFormatField, value) != true)) {
                    this.OutputDateFormatField = value;
                    this.RaisePropertyChanged("OutputDateFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegularExpression {
            get {
                return this.RegularExpressionField;
            }
            set {
                if ((object.ReferenceEquals(this.RegularExpressionField, value) != true)) {
                    this.RegularExpressionField = value;
                    this.RaisePropertyChanged("RegularExpression");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RemoveSpaces {
            get {
                return this.RemoveSpacesField;
            }
            set {
                if ((this.RemoveSpacesField.Equals(value) != true)) {
                    this.RemoveSpacesField = value;
                    this.RaisePropertyChanged("RemoveSpaces");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RemoveZero {
            get {
                return this.RemoveZeroField;
            }
            set {
                if ((this.RemoveZeroField.Equals(value) != true)) {
                    this.RemoveZeroField = value;
                    this.RaisePropertyChanged("RemoveZero");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ReplaceDestinationStrings {
            get {
                return this.ReplaceDestinationStringsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReplaceDestinationStringsField, value) != true)) {
                    this.ReplaceDestinationStringsField = value;
                    this.RaisePropertyChanged("ReplaceDestinationStrings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ReplaceSourceStrings {
            get {
                return this.ReplaceSourceStringsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReplaceSourceStringsField, value) != true)) {
                    this.ReplaceSourceStringsField = value;
                    this.RaisePropertyChanged("ReplaceSourceStrings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SlidingGroup {
            get {
                return this.SlidingGroupField;
            }
            set {
                if ((this.SlidingGroupField.Equals(value) != true)) {
                    this.SlidingGroupField = value;
                    this.RaisePropertyChanged("SlidingGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Stamp {
            get {
                return this.StampField;
            }
            set {
                if ((this.StampField.Equals(value) != true)) {
                    this.StampField = value;
                    this.RaisePropertyChanged("Stamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StampPages {
            get {
                return this.StampPagesField;
            }
            set {
                if ((object.ReferenceEquals(this.StampPagesField, value) != true)) {
                    this.StampPagesField = value;
                    this.RaisePropertyChanged("StampPages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StampText {
            get {
                return this.StampTextField;
            }
            set {
                if ((object.ReferenceEquals(this.StampTextField, value) != true)) {
                    this.StampTextField = value;
                    this.RaisePropertyChanged("StampText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SubstringFrom {
            get {
                return this.SubstringFromField;
            }
            set {
                if ((this.SubstringFromField.Equals(value) != true)) {
                    this.SubstringFromField = value;
                    this.RaisePropertyChanged("SubstringFrom");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SubstringTo {
            get {
                return this.SubstringToField;
            }
            set {
                if ((this.SubstringToField.Equals(value) != true)) {
                    this.SubstringToField = value;
                    this.RaisePropertyChanged("SubstringTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrimEnd {
            get {
                return this.TrimEndField;
            }
            set {
                if ((object.ReferenceEquals(this.TrimEndField, value) != true)) {
                    this.TrimEndField = value;
                    this.RaisePropertyChanged("TrimEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TrimEndAsText {
            get {
                return this.TrimEndAsTextField;
            }
            set {
                if ((this.TrimEndAsTextField.Equals(value) != true)) {
                    this.TrimEndAsTextField = value;
                    this.RaisePropertyChanged("TrimEndAsText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrimStart {
            get {
                return this.TrimStartField;
            }
            set {
                if ((object.ReferenceEquals(this.TrimStartField, value) != true)) {
                    this.TrimStartField = value;
                    this.RaisePropertyChanged("TrimStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TrimStartAsText {
            get {
                return this.TrimStartAsTextField;
            }
            set {
                if ((this.TrimStartAsTextField.Equals(value) != true)) {
                    this.TrimStartAsTextField = value;
                    this.RaisePropertyChanged("TrimStartAsText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// A field in a layout.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LayoutField", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class LayoutField : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AnchorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AnchorInstanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Drawing.RectangleF AnchorRectangleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AnchorTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DistanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PageAnchorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Drawing.SizeF PageSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PercField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Drawing.RectangleF RectangleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SearchAnchorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TolerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseWildcardCharsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ZoomField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Anchor {
            get {
                return this.AnchorField;
            }
            set {
                if ((object.ReferenceEquals(this.AnchorField, value) != true)) {
                    this.AnchorField = value;
                    this.RaisePropertyChanged("Anchor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AnchorInstance {
            get {
                return this.AnchorInstanceField;
            }
            set {
                if ((this.AnchorInstanceField.Equals(value) != true)) {
                    this.AnchorInstanceField = value;
                    this.RaisePropertyChanged("AnchorInstance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Drawing.RectangleF AnchorRectangle {
            get {
                return this.AnchorRectangleField;
            }
            set {
                if ((this.AnchorRectangleField.Equals(value) != true)) {
                    this.AnchorRectangleField = value;
                    this.RaisePropertyChanged("AnchorRectangle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AnchorText {
            get {
                return this.AnchorTextField;
            }
            set {
                if ((object.ReferenceEquals(this.AnchorTextField, value) != true)) {
                    this.AnchorTextField = value;
                    this.RaisePropertyChanged("AnchorText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Distance {
            get {
                return this.DistanceField;
            }
            set {
                if ((this.DistanceField.Equals(value) != true)) {
                    this.DistanceField = value;
                    this.RaisePropertyChanged("Distance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PageAnchor {
            get {
                return this.PageAnchorField;
            }
            set {
                if ((this.PageAnchorField.Equals(value) != true)) {
                    this.PageAnchorField = value;
                    this.RaisePropertyChanged("PageAnchor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber {
            get {
                return this.PageNumberField;
            }
            set {
                if ((this.PageNumberField.Equals(value) != true)) {
                    this.PageNumberField = value;
                    this.RaisePropertyChanged("PageNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Drawing.SizeF PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                if ((this.PageSizeField.Equals(value) != true)) {
                    this.PageSizeField = value;
                    this.RaisePropertyChanged("PageSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pages {
            get {
                return this.PagesField;
            }
            set {
                if ((object.ReferenceEquals(this.PagesField, value) != true)) {
                    this.PagesField = value;
                    this.RaisePropertyChanged("Pages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Perc {
            get {
                return this.PercField;
            }
            set {
                if ((this.PercField.Equals(value) != true)) {
                    this.PercField = value;
                    this.RaisePropertyChanged("Perc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Drawing.RectangleF Rectangle {
            get {
                return this.RectangleField;
            }
            set {
                if ((this.RectangleField.Equals(value) != true)) {
                    this.RectangleField = value;
                    this.RaisePropertyChanged("Rectangle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SearchAnchor {
            get {
                return this.SearchAnchorField;
            }
            set {
                if ((this.SearchAnchorField.Equals(value) != true)) {
                    this.SearchAnchorField = value;
                    this.RaisePropertyChanged("SearchAnchor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Toler {
            get {
                return this.TolerField;
            }
            set {
                if ((this.TolerField.Equals(value) != true)) {
                    this.TolerField = value;
                    this.RaisePropertyChanged("Toler");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseWildcardChars {
            get {
                return this.UseWildcardCharsField;
            }
            set {
                if ((this.UseWildcardCharsField.Equals(value) != true)) {
                    this.UseWildcardCharsField = value;
                    this.RaisePropertyChanged("UseWildcardChars");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Zoom {
            get {
                return this.ZoomField;
            }
            set {
                if ((this.ZoomField.Equals(value) != true)) {
                    this.ZoomField = value;
                    this.RaisePropertyChanged("Zoom");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Presplit options.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PresplitOption", Namespace="http://schemas.datacontract.org/2004/07/ZalvoVelWebService")]
    [System.SerializableAttribute()]
    public class PresplitOption : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.activeSplitMode ActiveModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LayoutNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SkipConditionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ZalvoVel_CL.ServiceReference1.splitMode SplitModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.activeSplitMode ActiveMode {
            get {
                return this.ActiveModeField;
            }
            set {
                if ((this.ActiveModeField.Equals(value) != true)) {
                    this.ActiveModeField = value;
                    this.RaisePropertyChanged("ActiveMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Area {
            get {
                return this.AreaField;
            }
            set {
                if ((object.ReferenceEquals(this.AreaField, value) != true)) {
                    this.AreaField = value;
                    this.RaisePropertyChanged("Area");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LayoutName {
            get {
                return this.LayoutNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LayoutNameField, value) != true)) {
                    this.LayoutNameField = value;
                    this.RaisePropertyChanged("LayoutName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pages {
            get {
                return this.PagesField;
            }
            set {
                if ((this.PagesField.Equals(value) != true)) {
                    this.PagesField = value;
                    this.RaisePropertyChanged("Pages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipConditions {
            get {
                return this.SkipConditionsField;
            }
            set {
                if ((this.SkipConditionsField.Equals(value) != true)) {
                    this.SkipConditionsField = value;
                    this.RaisePropertyChanged("SkipConditions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZalvoVel_CL.ServiceReference1.splitMode SplitMode {
            get {
                return this.SplitModeField;
            }
            set {
                if ((this.SplitModeField.Equals(value) != true)) {
                    this.SplitModeField = value;
                    this.RaisePropertyChanged("SplitMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName {
            get {
                return this.TemplateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateNameField, value) != true)) {
                    this.TemplateNameField = value;
                    this.RaisePropertyChanged("TemplateName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IWCFService")]
    public interface IWCFService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/SetRetentionDays", ReplyAction="http://tempuri.org/IWCFService/SetRetentionDaysResponse")]
        void SetRetentionDays(int retentionDays);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetTemplates", ReplyAction="http://tempuri.org/IWCFService/GetTemplatesResponse")]
        string[] GetTemplates();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetTemplateLayouts", ReplyAction="http://tempuri.org/IWCFService/GetTemplateLayoutsResponse")]
        string[] GetTemplateLayouts(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetTemplateFields", ReplyAction="http://tempuri.org/IWCFService/GetTemplateFieldsResponse")]
        ZalvoVel_CL.ServiceReference1.TemplateField[] GetTemplateFields(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetLayoutFields", ReplyAction="http://tempuri.org/IWCFService/GetLayoutFieldsResponse")]
        ZalvoVel_CL.ServiceReference1.LayoutField[] GetLayoutFields(string templateName, string layoutName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/CreateJob", ReplyAction="http://tempuri.org/IWCFService/CreateJobResponse")]
        int CreateJob(string name, string description, int fromJobTemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/AddJobTemplateLayoutPair", ReplyAction="http://tempuri.org/IWCFService/AddJobTemplateLayoutPairResponse")]
        void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/SetJobPresplitOption", ReplyAction="http://tempuri.org/IWCFService/SetJobPresplitOptionResponse")]
        void SetJobPresplitOption(int jobID, ZalvoVel_CL.ServiceReference1.splitMode splitMode, string templateName, string layoutName, ZalvoVel_CL.ServiceReference1.activeSplitMode activeMode, string area, int pages, bool skipConditions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobPresplitOption", ReplyAction="http://tempuri.org/IWCFService/GetJobPresplitOptionResponse")]
        ZalvoVel_CL.ServiceReference1.PresplitOption GetJobPresplitOption(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/UploadJobFile", ReplyAction="http://tempuri.org/IWCFService/UploadJobFileResponse")]
        bool UploadJobFile(int jobID, string fileName, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/UploadTemplate", ReplyAction="http://tempuri.org/IWCFService/UploadTemplateResponse")]
        void UploadTemplate(string templateName, byte[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DeleteTemplate", ReplyAction="http://tempuri.org/IWCFService/DeleteTemplateResponse")]
        void DeleteTemplate(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobInfo", ReplyAction="http://tempuri.org/IWCFService/GetJobInfoResponse")]
        ZalvoVel_CL.ServiceReference1.JobInfo GetJobInfo(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobsInfo", ReplyAction="http://tempuri.org/IWCFService/GetJobsInfoResponse")]
        ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobsInfoByUserName", ReplyAction="http://tempuri.org/IWCFService/GetJobsInfoByUserNameResponse")]
        ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfoByUserName(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadResultFile", ReplyAction="http://tempuri.org/IWCFService/DownloadResultFileResponse")]
        byte[] DownloadResultFile(int jobID, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadTemplate", ReplyAction="http://tempuri.org/IWCFService/DownloadTemplateResponse")]
        byte[] DownloadTemplate(string templateName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadTemplates", ReplyAction="http://tempuri.org/IWCFService/DownloadTemplatesResponse")]
        byte[] DownloadTemplates(string templateNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/StartJob", ReplyAction="http://tempuri.org/IWCFService/StartJobResponse")]
        bool StartJob(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/RestartJob", ReplyAction="http://tempuri.org/IWCFService/RestartJobResponse")]
        void RestartJob(int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/RemoveJob", ReplyAction="http://tempuri.org/IWCFService/RemoveJobResponse")]
        bool RemoveJob(int jobId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobResults", ReplyAction="http://tempuri.org/IWCFService/GetJobResultsResponse")]
        ZalvoVel_CL.ServiceReference1.JobResult[] GetJobResults(int jobID, bool skipMetadata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobErrors", ReplyAction="http://tempuri.org/IWCFService/GetJobErrorsResponse")]
        ZalvoVel_CL.ServiceReference1.JobProcessingError[] GetJobErrors(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetServerVersion", ReplyAction="http://tempuri.org/IWCFService/GetServerVersionResponse")]
        string GetServerVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetActiveUsers", ReplyAction="http://tempuri.org/IWCFService/GetActiveUsersResponse")]
        string[] GetActiveUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobInputFiles", ReplyAction="http://tempuri.org/IWCFService/GetJobInputFilesResponse")]
        string[] GetJobInputFiles(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadInputFile", ReplyAction="http://tempuri.org/IWCFService/DownloadInputFileResponse")]
        byte[] DownloadInputFile(int jobID, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobErrorFiles", ReplyAction="http://tempuri.org/IWCFService/GetJobErrorFilesResponse")]
        string[] GetJobErrorFiles(int jobID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/DownloadErrorFile", ReplyAction="http://tempuri.org/IWCFService/DownloadErrorFileResponse")]
        byte[] DownloadErrorFile(int jobID, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/AddUser", ReplyAction="http://tempuri.org/IWCFService/AddUserResponse")]
        bool AddUser(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ChangePassword", ReplyAction="http://tempuri.org/IWCFService/ChangePasswordResponse")]
        bool ChangePassword(string userName, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/RemoveUser", ReplyAction="http://tempuri.org/IWCFService/RemoveUserResponse")]
        bool RemoveUser(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ResetPassword", ReplyAction="http://tempuri.org/IWCFService/ResetPasswordResponse")]
        string ResetPassword(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetUsers", ReplyAction="http://tempuri.org/IWCFService/GetUsersResponse")]
        string[] GetUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/SetJobIsTemplate", ReplyAction="http://tempuri.org/IWCFService/SetJobIsTemplateResponse")]
        void SetJobIsTemplate(int jobID, bool isTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/VerifyCredentials", ReplyAction="http://tempuri.org/IWCFService/VerifyCredentialsResponse")]
        bool VerifyCredentials(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetJobIDsFromName", ReplyAction="http://tempuri.org/IWCFService/GetJobIDsFromNameResponse")]
        int[] GetJobIDsFromName(string jobName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ChangeJobName", ReplyAction="http://tempuri.org/IWCFService/ChangeJobNameResponse")]
        void ChangeJobName(int jobID, string jobName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/ChangeJobDescription", ReplyAction="http://tempuri.org/IWCFService/ChangeJobDescriptionResponse")]
        void ChangeJobDescription(int jobID, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFService/GetUniqueJobName", ReplyAction="http://tempuri.org/IWCFService/GetUniqueJobNameResponse")]
        string GetUniqueJobName(string jobName);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WCFServiceClient : System.ServiceModel.ClientBase<ZalvoVel_CL.ServiceReference1.IWCFService>, ZalvoVel_CL.ServiceReference1.IWCFService {
        
        public WCFServiceClient() {
        }
        
        public WCFServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WCFServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WCFServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void SetRetentionDays(int retentionDays) {
            base.Channel.SetRetentionDays(retentionDays);
        }
        
        public string[] GetTemplates() {
            return base.Channel.GetTemplates();
        }
        
        public string[] GetTemplateLayouts(string templateName) {
            return base.Channel.GetTemplateLayouts(templateName);
        }
        
        public ZalvoVel_CL.ServiceReference1.TemplateField[] GetTemplateFields(string templateName) {
            return base.Channel.GetTemplateFields(templateName);
        }
        
        public ZalvoVel_CL.ServiceReference1.LayoutField[] GetLayoutFields(string templateName, string layoutName) {
            return base.Channel.GetLayoutFields(templateName, layoutName);
        }
        
        public int CreateJob(string name, string description, int fromJobTemplateID) {
            return base.Channel.CreateJob(name, description, fromJobTemplateID);
        }
        
        public void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName) {
            base.Channel.AddJobTemplateLayoutPair(jobID, templateName, layoutName);
        }
        
        public void SetJobPresplitOption(int jobID, ZalvoVel_CL.ServiceReference1.splitMode splitMode, string templateName, string layoutName, ZalvoVel_CL.ServiceReference1.activeSplitMode activeMode, string area, int pages, bool skipConditions) {
            base.Channel.SetJobPresplitOption(jobID, splitMode, templateName, layoutName, activeMode, area, pages, skipConditions);
        }
        
        public ZalvoVel_CL.ServiceReference1.PresplitOption GetJobPresplitOption(int jobID) {
            return base.Channel.GetJobPresplitOption(jobID);
        }
        
        public bool UploadJobFile(int jobID, string fileName, byte[] data) {
            return base.Channel.UploadJobFile(jobID, fileName, data);
        }
        
        public void UploadTemplate(string templateName, byte[] data) {
            base.Channel.UploadTemplate(templateName, data);
        }
        
        public void DeleteTemplate(string templateName) {
            base.Channel.DeleteTemplate(templateName);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobInfo GetJobInfo(int jobID) {
            return base.Channel.GetJobInfo(jobID);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfo() {
            return base.Channel.GetJobsInfo();
        }
        
        public ZalvoVel_CL.ServiceReference1.JobInfo[] GetJobsInfoByUserName(string userName) {
            return base.Channel.GetJobsInfoByUserName(userName);
        }
        
        public byte[] DownloadResultFile(int jobID, string fileName) {
            return base.Channel.DownloadResultFile(jobID, fileName);
        }
        
        public byte[] DownloadTemplate(string templateName) {
            return base.Channel.DownloadTemplate(templateName);
        }
        
        public byte[] DownloadTemplates(string templateNames) {
            return base.Channel.DownloadTemplates(templateNames);
        }
        
        public bool StartJob(int jobID) {
            return base.Channel.StartJob(jobID);
        }
        
        public void RestartJob(int jobId) {
            base.Channel.RestartJob(jobId);
        }
        
        public bool RemoveJob(int jobId) {
            return base.Channel.RemoveJob(jobId);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobResult[] GetJobResults(int jobID, bool skipMetadata) {
            return base.Channel.GetJobResults(jobID, skipMetadata);
        }
        
        public ZalvoVel_CL.ServiceReference1.JobProcessingError[] GetJobErrors(int jobID) {
            return base.Channel.GetJobErrors(jobID);
        }
        
        public string GetServerVersion() {
            return base.Channel.GetServerVersion();
        }
        
        public string[] GetActiveUsers() {
            return base.Channel.GetActiveUsers();
        }
        
        public string[] GetJobInputFiles(int jobID) {
            return base.Channel.GetJobInputFiles(jobID);
        }
        
        public byte[] DownloadInputFile(int jobID, string fileName) {
            return base.Channel.DownloadInputFile(jobID, fileName);
        }
        
        public string[] GetJobErrorFiles(int jobID) {
            return base.Channel.GetJobErrorFiles(jobID);
        }
        
        public byte[] DownloadErrorFile(int jobID, string fileName) {
            return base.Channel.DownloadErrorFile(jobID, fileName);
        }
        
        public bool AddUser(string userName, string password) {
            return base.Channel.AddUser(userName, password);
        }
        
        public bool ChangePassword(string userName, string oldPassword, string newPassword) {
            return base.Channel.ChangePassword(userName, oldPassword, newPassword);
        }
        
        public bool RemoveUser(string userName) {
            return base.Channel.RemoveUser(userName);
        }
        
        public string ResetPassword(string userName) {
            return base.Channel.ResetPassword(userName);
        }
        
        public string[] GetUsers() {
            return base.Channel.GetUsers();
        }
        
        public void SetJobIsTemplate(int jobID, bool isTemplate) {
            base.Channel.SetJobIsTemplate(jobID, isTemplate);
        }
        
        public bool VerifyCredentials(string userName, string password) {
            return base.Channel.VerifyCredentials(userName, password);
        }
        
        public int[] GetJobIDsFromName(string jobName) {
            return base.Channel.GetJobIDsFromName(jobName);
        }
        
        public void ChangeJobName(int jobID, string jobName) {
            base.Channel.ChangeJobName(jobID, jobName);
        }
        
        public void ChangeJobDescription(int jobID, string description) {
            base.Channel.ChangeJobDescription(jobID, description);
        }
        
        public string GetUniqueJobName(string jobName) {
            return base.Channel.GetUniqueJobName(jobName);
        }
    }
}
