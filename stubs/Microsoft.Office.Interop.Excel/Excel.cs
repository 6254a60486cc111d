// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel). Excel is a host
// program driven by COM automation and is not rebuilt: this is a plain stand-in. The interfaces
// declare the members that the callers use (Variant members are dynamic, as in an embedded interop);
// ApplicationClass fails to start as on a machine where Excel is not installed
// (REGDB_E_CLASSNOTREG), which the callers already handle.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        bool DisplayAlerts { get; set; }
        bool Interactive { get; set; }
        bool Visible { get; set; }
        bool ScreenUpdating { get; set; }
        XlCalculation Calculation { get; set; }
        dynamic CutCopyMode { get; set; }
        int Hwnd { get; }
        string ActivePrinter { get; set; }
        dynamic ActiveWindow { get; }
        dynamic ActiveSheet { get; }
        dynamic Selection { get; }
        Workbooks Workbooks { get; }
        dynamic Run(object macro);
        void Calculate();
        void Quit();
    }

    public interface Application : _Application { }

    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            throw new COMException("Excel is not installed on this machine: class not registered.", unchecked((int)0x80040154));
        }

        public bool DisplayAlerts { get; set; }
        public bool Interactive { get; set; }
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; }
        public XlCalculation Calculation { get; set; }
        public dynamic CutCopyMode { get; set; }
        public int Hwnd { get; }
        public string ActivePrinter { get; set; }
        public dynamic ActiveWindow { get; }
        public dynamic ActiveSheet { get; }
        public dynamic Selection { get; }
        public Workbooks Workbooks { get; }
        public dynamic Run(object macro) => null;
        public void Calculate() { }
        public void Quit() { }
    }

    public interface Workbooks
    {
        int Count { get; }
        dynamic Add(object template = null);
        Workbook Open(string filename, object updateLinks = null, object readOnly = null, object format = null,
            object password = null, object writeResPassword = null, object ignoreReadOnlyRecommended = null,
            object origin = null, object delimiter = null, object editable = null, object notify = null,
            object converter = null, object addToMru = null, object local = null, object corruptLoad = null);
    }

    public interface Workbook
    {
        void PrintOutEx(object from = null, object to = null, object copies = null, object preview = null, object activePrinter = null,
            object printToFile = null, object collate = null, object prToFileName = null, object ignorePrintAreas = null);
        void Close(object saveChanges = null, object filename = null, object routeWorkbook = null);
    }

    public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135 }
}
