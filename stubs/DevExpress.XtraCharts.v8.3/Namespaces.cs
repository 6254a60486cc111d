// Stand-in for DevExpress WinForms (DevExpress.XtraCharts): the code only imports these namespaces.
namespace DevExpress.XtraCharts { internal static class NamespaceMarker { } }
