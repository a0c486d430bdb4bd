// The namespace that TemplateControl.2.cs imports without naming a type in it.
namespace ZalvoVelCore.Logic_classes { internal static class NamespaceMarker { } }
