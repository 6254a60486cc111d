// Stand-in for DevExpress WinForms (DevExpress.XtraPrinting): the code only imports these namespaces.
namespace DevExpress.XtraPrinting { internal static class NamespaceMarker { } }
