// Stand-in for Vintasoft SDK namespaces that 009 imports but takes no type from.
namespace Vintasoft.Imaging.Dicom { internal static class NamespaceAnchor { } }
namespace Vintasoft.Imaging.Annotation.Utils { internal static class NamespaceAnchor { } }
