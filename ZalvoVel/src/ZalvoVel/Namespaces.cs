// The namespace that TemplateControl.FieldsAndOutput.cs imports without naming a type in it.
namespace ZalvoVelCore.Logic_classes { internal static class NamespaceMarker { } }
