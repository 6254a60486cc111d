// Stand-in for DevExpress WinForms (DevExpress.XtraLayout): the code only imports these namespaces.
namespace DevExpress.XtraLayout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Utils { internal static class NamespaceMarker { } }
