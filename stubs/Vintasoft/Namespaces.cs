// Stand-in for the SDK's namespaces that the suite's files import without naming a type in them
// (the SDK can't be had). Each gets one internal marker so that the namespace exists.
namespace Vintasoft.Imaging.Utils { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.ImageSaveSettings { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Codecs.Decoders { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Codecs.Encoders { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Pdf.Tree.Security { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Pdf.Tree.FileFormat { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures.Annotations { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures.Annotations.Widget { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures.DigitalSignatures { internal static class NamespaceMarker { } }
namespace Vintasoft.Imaging.Pdf.Drawing.Fonts { internal static class NamespaceMarker { } }
