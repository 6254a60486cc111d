// Stand-in for the COM+ Admin interop (ComAdminStrong): the catalog interface the program calls.
// A plain stand-in: COM+ is a Windows subsystem; the program creates the catalog object itself by
// its CLSID, which only Windows provides.
using System.Runtime.InteropServices;

namespace ComAdminStrong
{
    [ComImport, Guid("DD662187-DFC2-11D1-A2CF-00805FC79235"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICOMAdminCatalog
    {
        [DispId(10)] void ShutdownApplication([MarshalAs(UnmanagedType.BStr)] string bstrApplIdOrName);
        [DispId(24)] void StartApplication([MarshalAs(UnmanagedType.BStr)] string bstrApplIdOrName);
    }

    [ComImport, Guid("DD662187-DFC2-11D1-A2CF-00805FC79235"), CoClass(typeof(COMAdminCatalogClass))]
    public interface COMAdminCatalog : ICOMAdminCatalog { }

    [ComImport, Guid("F618C514-DFB8-11D1-A2CF-00805FC79235"), ClassInterface(ClassInterfaceType.None)]
    public class COMAdminCatalogClass { }
}
