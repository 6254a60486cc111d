// Stand-in for Interop.ExcelStrong, the program's strong-named interop assembly of Excel's COM
// object model. Excel is a host program driven by COM automation and is not rebuilt: this is a plain
// stand-in. The object model is declared as the interfaces that the callers use (Variant members are
// dynamic, as in an embedded interop), and ApplicationClass, the only class the program creates,
// fails to start as on a machine where Excel is not installed (REGDB_E_CLASSNOTREG).
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Interop.ExcelStrong
{
    public interface _Application
    {
        bool DisplayAlerts { get; set; }
        bool Interactive { get; set; }
        bool Visible { get; set; }
        bool ScreenUpdating { get; set; }
        int Hwnd { get; }
        dynamic Selection { get; }
        dynamic ActiveSheet { get; }
        Workbooks Workbooks { get; }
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
        public int Hwnd { get; }
        public dynamic Selection { get; }
        public dynamic ActiveSheet { get; }
        public Workbooks Workbooks { get; }
        public void Quit() { }
    }

    public interface Workbooks : IEnumerable
    {
        int Count { get; }
        Workbook Add(object template = null);
        Workbook Open(string filename, object updateLinks = null, object readOnly = null, object format = null,
            object password = null, object writeResPassword = null, object ignoreReadOnlyRecommended = null,
            object origin = null, object delimiter = null, object editable = null, object notify = null,
            object converter = null, object addToMru = null, object local = null, object corruptLoad = null);
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }
        Sheets Sheets { get; }
        Names Names { get; }
        void Save();
        void SaveAs(object filename = null, object fileFormat = null, object password = null, object writeResPassword = null,
            object readOnlyRecommended = null, object createBackup = null, XlSaveAsAccessMode accessMode = XlSaveAsAccessMode.xlNoChange,
            object conflictResolution = null, object addToMru = null, object textCodepage = null, object textVisualLayout = null, object local = null);
        void Close(object saveChanges = null, object filename = null, object routeWorkbook = null);
        void PrintOut(object from = null, object to = null, object copies = null, object preview = null, object activePrinter = null,
            object printToFile = null, object collate = null, object prToFileName = null);
        void Protect(object password = null, object structure = null, object windows = null);
    }

    public interface Workbook : _Workbook { }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        dynamic this[object index] { get; }
        dynamic Add(object before = null, object after = null, object count = null, object type = null);
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        dynamic Parent { get; }
        dynamic Application { get; }
        Range Range { get; }
        Range Cells { get; }
        Range Rows { get; }
        Range Columns { get; }
        HPageBreaks HPageBreaks { get; }
        Range get_Range(object cell1, object cell2 = null);
        dynamic ChartObjects(object index = null);
        void Select(object replace = null);
        void Activate();
        void Copy(object before = null, object after = null);
        void PrintOut(object from = null, object to = null, object copies = null, object preview = null, object activePrinter = null,
            object printToFile = null, object collate = null, object prToFileName = null);
    }

    public interface Worksheet : _Worksheet { }

    public interface Range : IEnumerable
    {
        dynamic this[object rowIndex, object columnIndex = null] { get; set; }
        int Count { get; }
        int Row { get; }
        dynamic Value { get; set; }
        dynamic Value2 { get; set; }
        dynamic FormulaR1C1 { get; set; }
        dynamic WrapText { get; set; }
        dynamic Address { get; }
        Range Cells { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range EntireRow { get; }
        Borders Borders { get; }
        Font Font { get; }
        Interior Interior { get; }
        Range Offset(object rowOffset = null, object columnOffset = null);
        string get_Address(object rowAbsolute = null, object columnAbsolute = null,
            XlReferenceStyle referenceStyle = XlReferenceStyle.xlA1, object external = null, object relativeTo = null);
        dynamic Select();
        dynamic Activate();
        dynamic Delete(object shift = null);
        dynamic AutoFit();
    }

    public interface Borders { Border this[XlBordersIndex index] { get; } }
    public interface Border { dynamic LineStyle { get; set; } dynamic Weight { get; set; } dynamic ColorIndex { get; set; } }
    public interface Font { dynamic Bold { get; set; } }
    public interface Interior { dynamic ColorIndex { get; set; } dynamic Pattern { get; set; } dynamic PatternColorIndex { get; set; } }
    public interface HPageBreaks { dynamic Add(object before); }
    public interface Names : IEnumerable { int Count { get; } }
    public interface Name { dynamic Name { get; } dynamic RefersTo { get; } }
    public interface Series { dynamic Values { get; set; } dynamic Name { get; set; } dynamic DataLabels(object index = null); }

    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlThin = 2, xlMedium = -4138 }
    public enum XlColorIndex { xlColorIndexNone = -4142, xlColorIndexAutomatic = -4105 }
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
    public enum XlFileFormat { xlExcel5 = 39, xlExcel9795 = 43, xlWorkbookNormal = -4143 }
    public enum XlAxisType { xlCategory = 1, xlValue = 2 }
    public enum XlCalculation { xlCalculationAutomatic = -4105 }
    public enum XlCutCopyMode { xlCopy = 1, xlCut = 2 }
    public enum XlChartType { xl3DAreaStacked = 78, xl3DColumnClustered = 54, xl3DColumnStacked = 55, xl3DLine = -4101, xl3DPie = -4102, xl3DPieExploded = 70 }
    public enum Constants { xlAutomatic = -4105, xlBoth = 1 }
}
