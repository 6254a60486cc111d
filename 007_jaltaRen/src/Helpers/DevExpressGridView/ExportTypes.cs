/*
 * Maps each ExportType to a file extension, a file-dialog filter and a display name, kept in three
 * static Hashtables that the static constructor fills once. Extensions are fixed literals, while
 * filters and names come from ExportCommon.getString by numeric ID, so a missing resource shows as
 * placeholder text and does not throw. Each getter casts a Hashtable lookup, which returns null
 * for any value outside the four enum members.
 */
namespace jaltaRen.Helpers.DevExpressGridView
{
    using System.Web;
    using System.Collections;
    using System.Windows.Forms;


    using Excel = Microsoft.Office.Interop.Excel;
    using DevExpress.XtraGrid;


    public class ExportTypes
    {
        public enum ExportType { MSExcel = 0, HTML, Text, XML };

        private static System.Collections.Hashtable m_htFileExtensions;
        private static System.Collections.Hashtable m_htFileFileters;
        private static System.Collections.Hashtable m_htNames;

        static ExportTypes()
        {
            // The tables must exist before Load runs, because every Load step calls Add on them.
            m_htFileExtensions = new System.Collections.Hashtable();
            m_htFileFileters = new System.Collections.Hashtable();
            m_htNames = new System.Collections.Hashtable();
            Load();
        }

        private static void Load()
        {
            LoadFileExtensions();
            LoadFileFilters();
            LoadNames();
        }

        private static void LoadFileExtensions()
        {
            m_htFileExtensions.Add(ExportType.HTML, "html");
            m_htFileExtensions.Add(ExportType.MSExcel, "xls");
            m_htFileExtensions.Add(ExportType.Text, "txt");
            m_htFileExtensions.Add(ExportType.XML, "xml");
        }

        private static void LoadFileFilters()
        {
            // Hashtable.Add throws on a repeated key, so each ExportType may appear only once per
            // table.
            m_htFileFileters.Add(ExportType.HTML, ExportCommon.getString(1));
            m_htFileFileters.Add(ExportType.MSExcel, ExportCommon.getString(3));
            m_htFileFileters.Add(ExportType.Text, ExportCommon.getString(4));
            m_htFileFileters.Add(ExportType.XML, ExportCommon.getString(5));
        }



        private static void LoadNames()
        {
            m_htNames.Add(ExportType.HTML, ExportCommon.getString(6));
            m_htNames.Add(ExportType.MSExcel, ExportCommon.getString(8));
            m_htNames.Add(ExportType.Text, ExportCommon.getString(9));
            m_htNames.Add(ExportType.XML, ExportCommon.getString(10));
        }

        /// <summary>
        /// Example: ExportType.MSExcel gives "xls", with no leading dot.
        /// </summary>
        public static string GetFileExtension(ExportType et)
        {
            return (string)m_htFileExtensions[et];
        }

        public static string GetFileFilter(ExportType et)
        {
            return (string)m_htFileFileters[et];
        }

        public static string GetName(ExportType et)
        {
            return (string)m_htNames[et];
        }

    }
}
