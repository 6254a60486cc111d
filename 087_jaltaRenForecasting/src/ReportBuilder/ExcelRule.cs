/*
 * Reads an XML rule document that describes how an Excel report is built, and turns its elements
 * into lists that report-building code reads through properties. The ExcelRule constructor loads
 * the file first and then runs one loader per rule kind. Each loader queries the whole document by
 * element name and appends one of three things to its own list: plain attribute strings, NameValue
 * pairs, or small objects such as ExcelSubtotalRow, SupressDuplicates, TableWithChildRelation or
 * ExcelChart. Two shared static helpers do most of the parsing, so a simple new rule kind needs
 * one list field, one loader call in the constructor and one property. Most loaders read
 * attributes without checking for them, so a missing required attribute ends construction with an
 * exception; ExcelSubtotalRow and SupressDuplicates swallow their own errors instead.
 * TableWithChildRelation needs Prepare before it holds resource strings, and SupressDuplicates
 * needs SetCurrentValue before IsDuplicate can report a match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Resources;

namespace jaltaRen.Forecasting.ReportBuilder
{
    /// <summary>
    /// Holds every parsed rule list for one rule file. The lists are filled once in the
    /// constructor, and each property returns the list object itself, so a caller that changes a
    /// returned list changes it for every later reader of this rule.
    /// </summary>
    public class ExcelRule
    {
        /// <summary>
        /// Text of the first templatefilename element in the document, set by LoadTemplateFileName.
        /// </summary>
        protected string m_TemplateFileName;
        /// <summary>
        /// Shared by every loader below; it stays an empty document when the file is missing or
        /// cannot be loaded.
        /// </summary>
        protected XmlDocument m_XMLRule = new XmlDocument();
        /// <summary>
        /// Holds plain strings taken from the name attribute of runmacro elements, in document
        /// order.
        /// </summary>
        protected ArrayList m_RunMacros = new ArrayList();
        /// <summary>
        /// Holds NameValue pairs, with Name set from rangename and Value set from formula.
        /// </summary>
        protected ArrayList m_RangeRCFormulas = new ArrayList();
        protected ArrayList m_RangeHardFormulas = new ArrayList();
        protected ArrayList m_PrefixToRangeValues = new ArrayList();
        protected ArrayList m_PostfixToRangeValues = new ArrayList();
        protected ArrayList m_Charts = new ArrayList();
        protected ArrayList m_Tables = new ArrayList();
        protected ArrayList m_TablesColumnsToRows = new ArrayList();
        protected ArrayList m_TableColumns = new ArrayList();
        protected ArrayList m_TablesForDisconnectedRange = new ArrayList();
        protected ArrayList m_Properties = new ArrayList();
        protected ArrayList m_HiddenColumns = new ArrayList();
        protected ArrayList m_TimeRanges = new ArrayList();
        protected ArrayList m_SingleRowTableToColumnNameRangeMatches = new ArrayList();
        protected ArrayList m_Translations = new ArrayList();
        protected ArrayList m_DynamicTranslations = new ArrayList();
        protected ArrayList m_ColorizeSectionsByNonBlankValue = new ArrayList();
        /// <summary>
        /// Holds NameValue pairs whose Name is the position attribute, kept as text and not parsed,
        /// and whose Value is the reskey attribute.
        /// </summary>
        protected ArrayList m_SheetNames = new ArrayList();
        protected ArrayList m_TimeConvertColumns = new ArrayList();
        protected ArrayList m_RangesToDeleteIfTableNotExist = new ArrayList();
        protected ArrayList m_KeepFirstValueDeleteDupsInRange = new ArrayList();
        protected ArrayList m_TrimRangesForTableRowCount = new ArrayList();
        protected ArrayList m_AddBottomBorderToRanges = new ArrayList();
        protected ArrayList m_ClearRangesWithoutDelete = new ArrayList();
        protected ArrayList m_TablesWithChildRelation = new ArrayList();
        protected ArrayList m_FormatIndentedBlocks = new ArrayList();
        protected ArrayList m_PageBreaks = new ArrayList();
        /// <summary>
        /// CustomFormatterString stays null until LoadOptions sets it to an empty string or to the
        /// attribute's value.
        /// </summary>
        protected options m_Options = new options();
        protected ArrayList m_KeepFirstValueDeleteAllOthersInRange = new ArrayList();
        protected ArrayList m_Subtotals = new ArrayList();
        protected ArrayList m_SuppressDups = new ArrayList();
        protected ArrayList m_MoveRanges = new ArrayList();
        protected ArrayList m_ColorRowsInRanges = new ArrayList();

        //***************************
        internal ExcelRule(string sFileName)
            : base()
        {
            // Has to run first, because every later loader queries m_XMLRule.
            LoadXMLRuleFile(sFileName);
            LoadTemplateFileName();

            // Each loader appends only to its own list, so their order relative to one another
            // does not change the result. Running them a second time on the same instance would
            // add duplicate entries.
            LoadDynamicTranslations();
            LoadColorizeSectionsByNonBlankValue();
            LoadTables();
            LoadTableColumns();
            LoadTablesColumnsToRows();
            LoadTablesForDisconnectedRange();
            LoadProperties();
            LoadHiddenColumns();
            LoadTimeRanges();
            LoadSingleRowTableToColumnNameRangeMatches();
            LoadTimeConvertColumns();
            LoadTranslations();
            LoadPrefixToRangeValues();
            LoadPostfixToRangeValues();
            LoadCharts();
            LoadSheetNames();
            LoadRunMacros();
            LoadRangeRCFormulas();
            LoadRangeHardFormulas();
            LoadRangesToDeleteIfTableNotExist();
            LoadKeepFirstValueDeleteDupsInRange();
            LoadKeepFirstValueDeleteAllOthersInRange();
            LoadTrimRangesForTableRowCount();
            LoadAddBottomBorderToRanges();
            LoadColorRowsInRanges();
            LoadClearRangesWithoutDelete();
            // These two get the root element, but their "//" queries still search the whole
            // document from the root.
            LoadTablesWithChildRelation(GetReportNode());
            LoadOptions(GetReportNode());
            LoadPageBreaks();
            LoadSubtotals();
            LoadMoveRange();
            LoadSupressDuplicates();
        }
        //***************************
        protected void LoadXMLRuleFile(string sFileName)
        {
            try
            {
                // A missing file is only written to the trace; no exception reaches the caller.
                if (File.Exists(sFileName))
                {
                    // GetFullPath resolves a relative name against the process's current
                    // directory.
                    m_XMLRule.Load(Path.GetFullPath(sFileName));
                }
                else
                {
                    Trace.WriteLine("Error downloading Rule file from server: " + sFileName);
                }
            }
            catch
            {
                // Any load failure, such as malformed XML or an IO error, is traced with the
                // elapsed time and not rethrown.
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("Error downloading Rule file from server: " + sFileName));
            }
        }

        //***************************
        protected XmlNode GetReportNode()
        {
            // The report element is the root element of the document. If the document is empty,
            // this returns null.
            return m_XMLRule.DocumentElement;
        }
        //***************************
        protected void LoadOptions(XmlNode MyTopLevelNode)
        {
            XmlNode myNode = null;

            // Resetting to empty first makes SupportsCustomFormatter return false when the options
            // element or the attribute is absent, because a null value would count as supported.
            m_Options.CustomFormatterString = string.Empty;

            // The leading "//" searches the entire document, and only the first options element
            // found is used.
            myNode = MyTopLevelNode.SelectSingleNode("//options");
            if (myNode == null)
                return;

            // Legacy.  May be undefined in the rule.
            try { m_Options.CustomFormatterString = myNode.Attributes.GetNamedItem("customformatactivatorinfo").Value; }
            catch { }

            // Toggles
            m_Options.SupressAlternateRowColoring = bool.Parse(myNode.Attributes.GetNamedItem("supressalternaterowcolor").Value);
            // Both toggles are required. bool.Parse accepts only true or false in any letter case:
            // "True" gives true, while "yes" or a missing attribute throws and ends construction.
            m_Options.SupressAddBottomBorderToDataRange = bool.Parse(myNode.Attributes.GetNamedItem("supressaddbottombordertodatarange").Value);

            myNode = null;
        }
        //***************************
        protected void LoadPageBreaks()
        {
            XmlNodeList mynodes = null;

            // From the document node, ".//" finds pageBreaks elements at any depth.
            mynodes = m_XMLRule.SelectNodes(".//pageBreaks"); // this is special, since we don't want to touch every subnode

            if (mynodes.Count == 0)
                return;

            // Only the first pageBreaks element is used. Each of its direct child nodes has to
            // carry a before attribute, and its value is kept as a string in document order.
            mynodes = mynodes.Item(0).ChildNodes;
            foreach (XmlNode myNode in mynodes)
            {
                m_PageBreaks.Add(myNode.Attributes.GetNamedItem("before").Value);
            }

            mynodes = null;
        }
        //***************************
        protected void LoadTablesWithChildRelation(XmlNode MyTopLevelNode)
        {
            XmlNodeList mynodes = null;
            TableWithChildRelation child = null;

            // The "//" path is absolute, so matches come from the whole document and not only from
            // beneath MyTopLevelNode.
            mynodes = MyTopLevelNode.SelectNodes("//tablewithchildrelationship");
            if (mynodes == null)
                return;

            foreach (XmlNode myNode in mynodes)
            {
                child = new TableWithChildRelation();

                // Both counts go through int.Parse: "2" becomes 2, while a non-integer or a
                // missing attribute throws out of the constructor.
                child.IgnoreColumnsOnRight = int.Parse(myNode.Attributes.GetNamedItem("ignorecolumnsonright").Value);
                child.LeftColumnIndent = int.Parse(myNode.Attributes.GetNamedItem("leftcolumnindent").Value);
                child.RangeName = myNode.Attributes.GetNamedItem("rangename").Value;
                child.RelationName = myNode.Attributes.GetNamedItem("relationname").Value;
                // The comma-separated resource key list is stored as written; it is resolved into
                // strings only when Prepare is called.
                child.ResStringIDList = myNode.Attributes.GetNamedItem("childtablerescolumnheaderstrings").Value;
                child.TableName = myNode.Attributes.GetNamedItem("tablename").Value;

                m_TablesWithChildRelation.Add(child);
            }

            // Shrinks the list's capacity to its element count now that loading is done.
            m_TablesWithChildRelation.TrimToSize();

            mynodes = null;
        }
        //***************************
        protected void LoadTimeConvertColumns()
        {
            // Produces NameValue pairs of table name and column index; the index stays a string
            // for the caller to parse.
            LoadPairedNodeToList(m_TimeConvertColumns, "timeconvertcolumn", "tablename", "index", GetReportNode());
        }
        //***************************
        protected void LoadRangeRCFormulas()
        {
            LoadPairedNodeToList(m_RangeRCFormulas, "rangercformula", "rangename", "formula", GetReportNode());
        }
        //***************************
        protected void LoadRangeHardFormulas()
        {
            LoadPairedNodeToList(m_RangeHardFormulas, "rangehardformula", "rangename", "formula", GetReportNode());
        }
        //***************************
        protected void LoadRunMacros()
        {
            LoadSingleNodeToList(m_RunMacros, "runmacro", "name", GetReportNode());
        }
        //***************************
        protected void LoadPrefixToRangeValues()
        {
            LoadPairedNodeToList(m_PrefixToRangeValues, "prefixtorangevalue", "rangename", "reskey", GetReportNode());
        }
        //***************************
        protected void LoadSheetNames()
        {
            LoadPairedNodeToList(m_SheetNames, "sheetname", "position", "reskey", GetReportNode());
        }
        //***************************
        protected void LoadPostfixToRangeValues()
        {
            LoadPairedNodeToList(m_PostfixToRangeValues, "postfixtorangevalue", "rangename", "reskey", GetReportNode());
        }
        //***************************
        protected void LoadSubtotals()
        {
            ExcelSubtotalRow subtotalRow = null;

            // Each subtotals element becomes one ExcelSubtotalRow, which reads only the first
            // subtotal element beneath it.
            XmlNodeList mynodes = m_XMLRule.SelectNodes(".//subtotals");

            foreach (XmlNode myNode in mynodes)
            {
                subtotalRow = new ExcelSubtotalRow(myNode);
                m_Subtotals.Add(subtotalRow);
            }
        }
        protected void LoadSupressDuplicates()
        {
            SupressDuplicates supress = null;

            // Each supressduplicatecolumns element becomes one SupressDuplicates holding the
            // column numbers found in its children.
            XmlNodeList mynodes = m_XMLRule.SelectNodes(".//supressduplicatecolumns");

            foreach (XmlNode myNode in mynodes)
            {
                supress = new SupressDuplicates(myNode);
                m_SuppressDups.Add(supress);
            }
        }
        //***************************
        protected void LoadCharts()
        {
            ExcelChart myChart = null;

            // Every chart element at any depth becomes one ExcelChart built from that node.
            XmlNodeList mynodes = m_XMLRule.SelectNodes(".//chart");

            foreach (XmlNode myNode in mynodes)
            {
                myChart = new ExcelChart(myNode);
                m_Charts.Add(myChart);
            }
        }
        //***************************						
        protected void LoadDynamicTranslations()
        {
            LoadPairedNodeToList(m_DynamicTranslations, "dynamictranslation", "rangename", "classname", GetReportNode());
        }

        //***************************						
        protected void LoadColorizeSectionsByNonBlankValue()
        {
            // The offset attribute is kept as a string, not converted to a number.
            LoadPairedNodeToList(m_ColorizeSectionsByNonBlankValue, "colorizesectionbynonblankvalue", "rangename", "offset", GetReportNode());
        }
        //***************************
        protected void LoadClearRangesWithoutDelete()
        {
            LoadSingleNodeToList(m_ClearRangesWithoutDelete, "rangetoclearwithoutdelete", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadKeepFirstValueDeleteDupsInRange()
        {
            LoadSingleNodeToList(m_KeepFirstValueDeleteDupsInRange, "keepfirstvaluedeletedupsinrange", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadKeepFirstValueDeleteAllOthersInRange()
        {
            LoadSingleNodeToList(m_KeepFirstValueDeleteAllOthersInRange, "keepfirstvaluedeleteallothersinrange", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadHiddenColumns()
        {
            LoadSingleNodeToList(m_HiddenColumns, "hiddencolumn", "name", GetReportNode());
        }
        //***************************
        protected void LoadTimeRanges()
        {
            LoadSingleNodeToList(m_TimeRanges, "timerange", "name", GetReportNode());
        }
        //***************************
        protected void LoadSingleRowTableToColumnNameRangeMatches()
        {
            // Stores only the tablename attribute of each matching element, as a plain string.
            LoadSingleNodeToList(m_SingleRowTableToColumnNameRangeMatches, "singlerowtabletocolumnnamerangematch", "tablename", GetReportNode());
        }
        //***************************
        protected void LoadTranslations()
        {
            LoadPairedNodeToList(m_Translations, "translation", "rangename", "reskey", GetReportNode());
        }
        //***************************
        protected void LoadTablesColumnsToRows()
        {
            LoadPairedNodeToList(m_TablesColumnsToRows, "tablescolumnstorow", "name", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadTables()
        {
            LoadPairedNodeToList(m_Tables, "table", "name", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadTableColumns()
        {
            LoadPairedNodeToList(m_TableColumns, "tablecolumn", "name", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadRangesToDeleteIfTableNotExist()
        {
            LoadPairedNodeToList(m_RangesToDeleteIfTableNotExist, "rangetodeleteiftablenotexist", "name", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadTrimRangesForTableRowCount()
        {
            LoadPairedNodeToList(m_TrimRangesForTableRowCount, "trimrangefortablerowcount", "name", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadAddBottomBorderToRanges()
        {
            LoadSingleNodeToList(m_AddBottomBorderToRanges, "addbottombordertorange", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadColorRowsInRanges()
        {
            LoadSingleNodeToList(m_ColorRowsInRanges, "colorrowsinrange", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadTablesForDisconnectedRange()
        {
            LoadPairedNodeToList(m_TablesForDisconnectedRange, "tablefordisconnectedrange", "name", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadProperties()
        {
            LoadPairedNodeToList(m_Properties, "property", "name", "rangename", GetReportNode());
        }
        //***************************
        protected void LoadTemplateFileName()
        {
            // Takes the InnerText of the first templatefilename element, which joins all text
            // nodes beneath it.
            m_TemplateFileName = m_XMLRule.SelectSingleNode(".//templatefilename").InnerText;
        }

        //***************************
        protected internal static void LoadPairedNodeToList(ArrayList MyArrayList, string sNodeName, string sNameName, string sValueName, XmlNode MyTopLevelNode)
        {
            XmlNodeList mynodes = null;

            // "//" plus the element name selects matching elements anywhere in the document,
            // including ones nested inside other rule sections; MyTopLevelNode only supplies the
            // document to search.
            mynodes = MyTopLevelNode.SelectNodes("//" + sNodeName);
            if (mynodes == null)
                return;

            foreach (XmlNode myNode in mynodes)
            {
                // Both attributes are required; a missing one makes GetNamedItem return null and
                // the .Value read throws. For example, <table name="Sales" rangename="SalesArea"/>
                // yields Name "Sales" and Value "SalesArea".
                NameValue myNameValue = new NameValue(myNode.Attributes.GetNamedItem(sNameName).Value, myNode.Attributes.GetNamedItem(sValueName).Value);
                // Appends without clearing, so entries already in the list are kept ahead of the
                // new ones.
                MyArrayList.Add(myNameValue);
            }
            // Shrinks capacity to the element count; later Adds still work but reallocate.
            MyArrayList.TrimToSize();
            mynodes = null;
        }
        //***************************
        protected internal static void LoadSingleNodeToList(ArrayList MyArrayList, string sNodeName, string sNameName, XmlNode MyTopLevelNode)
        {
            XmlNodeList mynodes = null;

            mynodes = MyTopLevelNode.SelectNodes("//" + sNodeName);
            if (mynodes == null)
                return;

            foreach (XmlNode myNode in mynodes)
            {
                // Only the value is kept, so repeated values stay as separate entries in document
                // order.
                MyArrayList.Add(myNode.Attributes.GetNamedItem(sNameName).Value);
            }
            MyArrayList.TrimToSize();
            mynodes = null;
        }

        public ArrayList SuppressDuplicates
        {
            get { return m_SuppressDups; }
        }
        protected void LoadMoveRange()
        {
            // Pairs each sourcerange attribute with its destination attribute, both as strings.
            LoadPairedNodeToList(m_MoveRanges, "moverange", "sourcerange", "destination", GetReportNode());
        }
        //***************************
        public options Options
        {
            get { return m_Options; }
        }

        public ArrayList FormatIndentedBlocks
        {
            get { return m_FormatIndentedBlocks; }
        }

        public ArrayList KeepFirstValueDeleteAllOthersInRange
        {
            get { return m_KeepFirstValueDeleteAllOthersInRange; }
        }

        public ArrayList TablesWithChildRelation
        {
            get { return m_TablesWithChildRelation; }
        }

        public ArrayList ClearRangesWithoutDelete
        {
            get { return m_ClearRangesWithoutDelete; }
        }

        public ArrayList KeepFirstValueDeleteDupsInRange
        {
            get { return m_KeepFirstValueDeleteDupsInRange; }
        }

        public ArrayList SingleRowTableToColumnNameRangeMatches
        {
            get { return m_SingleRowTableToColumnNameRangeMatches; }
        }

        public ArrayList RangeHardFormulas
        {
            get { return m_RangeHardFormulas; }
        }

        public ArrayList RangeRCFormulas
        {
            get { return m_RangeRCFormulas; }
        }

        public ArrayList TimeConvertColumns
        {
            get { return m_TimeConvertColumns; }
        }

        public ArrayList RunMacros
        {
            get { return m_RunMacros; }
        }

        public string TemplateFileName
        {
            get { return m_TemplateFileName; }
        }

        public ArrayList Tables
        {
            get { return m_Tables; }
        }

        public ArrayList TableColumns
        {
            get { return m_TableColumns; }
        }

        public ArrayList RangesToDeleteIfTableNotExist
        {
            get { return m_RangesToDeleteIfTableNotExist; }
        }

        public ArrayList TrimRangesForTableRowCount
        {
            get { return m_TrimRangesForTableRowCount; }
        }

        public ArrayList AddBottomBorderToRanges
        {
            get { return m_AddBottomBorderToRanges; }
        }

        public ArrayList ColorRowsInRanges
        {
            get { return m_ColorRowsInRanges; }
        }

        public ArrayList TablesColumnsToRows
        {
            get { return m_TablesColumnsToRows; }
        }

        public ArrayList TablesForDisconnectedRange
        {
            get { return m_TablesForDisconnectedRange; }
        }

        public ArrayList Properties
        {
            get { return m_Properties; }
        }

        public ArrayList HiddenColumns
        {
            get { return m_HiddenColumns; }
        }

        public ArrayList TimeRanges
        {
            get { return m_TimeRanges; }
        }

        public ArrayList Translations
        {
            get { return m_Translations; }
        }

        public ArrayList ColorizeSectionsByNonBlankValue
        {
            get { return m_ColorizeSectionsByNonBlankValue; }
        }

        public ArrayList DynamicTranslations
        {
            get { return m_DynamicTranslations; }
        }

        public ArrayList Charts
        {
            get { return m_Charts; }
        }

        public ArrayList PageBreaks
        {
            get { return m_PageBreaks; }
        }

        public ArrayList PrefixToRangeValues
        {
            get { return m_PrefixToRangeValues; }
        }

        public ArrayList PostfixToRangeValues
        {
            get { return m_PostfixToRangeValues; }
        }

        public ArrayList SheetNames
        {
            get { return m_SheetNames; }
        }

        public ArrayList Subtotals
        {
            get { return m_Subtotals; }
        }

        public ArrayList MoveRanges
        {
            get { return m_MoveRanges; }
        }
    }

    /// <summary>
    /// Reads one subtotal definition from a subtotals node when it is constructed and exposes its
    /// parts as read-only properties.
    /// </summary>
    public class ExcelSubtotalRow
    {
        /// <summary>
        /// Stays 0 when reskey is empty and when loading fails.
        /// </summary>
        private int m_iResKey;
        private string m_strSubTotalRange;
        private string m_strIndicator;
        private XmlNode m_SubTotalNode = null;
        private string m_strLabelOffset;

        protected void LoadAllSubtotalValues()
        {
            try
            {
                // ".//subtotal" is relative to the stored node, so the first subtotal element
                // beneath it is used; each read below repeats the same query.
                this.m_strSubTotalRange = m_SubTotalNode.SelectSingleNode(".//subtotal").Attributes.GetNamedItem("rangename").Value;
                // An empty reskey gives key 0. A missing reskey attribute throws a
                // NullReferenceException, and the catch handles it.
                if (m_SubTotalNode.SelectSingleNode(".//subtotal").Attributes.GetNamedItem("reskey").Value.Length > 0)
                {
                    string strResKey = null;
                    strResKey = m_SubTotalNode.SelectSingleNode(".//subtotal").Attributes.GetNamedItem("reskey").Value;
                    // The key must fit in a 32-bit signed integer. A value outside that range
                    // overflows, so the catch resets the fields.
                    this.m_iResKey = Convert.ToInt32(strResKey);
                }
                else
                {
                    this.m_iResKey = 0;
                }

                this.m_strIndicator = m_SubTotalNode.SelectSingleNode(".//subtotal").Attributes.GetNamedItem("indicator").Value;
                // The label offset is kept as a string and is not logged.
                this.m_strLabelOffset = m_SubTotalNode.SelectSingleNode(".//subtotal").Attributes.GetNamedItem("labeloffset").Value;

                LogMsg(eLogMsgType.eINFORMATION, string.Format("Range {0}", m_strSubTotalRange));
                LogMsg(eLogMsgType.eINFORMATION, string.Format("Resource Key {0}", m_iResKey));
                LogMsg(eLogMsgType.eINFORMATION, string.Format("Subtotal Indicator {0}", m_strIndicator));
            }
            catch
            {
                // Any failure, whether a missing element or attribute or a non-numeric key, lands
                // here. The label offset is not reset, so it stays null when the failure comes
                // before it is read.
                m_strSubTotalRange = string.Empty;
                m_iResKey = 0;
                m_strIndicator = string.Empty;
            }
        }

        private void LogMsg(eLogMsgType eType, string strMsg)
        {
            // Trace.Write adds no line break, so consecutive messages run together. Each message
            // looks like "03:15:07 eINFORMATION Range Totals", and the hh format makes it a
            // 12-hour clock.
            Trace.Write(string.Format("{0} {1} {2}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strMsg));
        }

        private enum eLogMsgType
        {
            eINFORMATION = 0,
            eWARNING = 1,
            eERROR = 2,
            eEXCEPTION = 3,
            eDEBUG = 4
        }

        public string SubtotalIndicator
        {
            get { return this.m_strIndicator; }
        }

        public int ResourseKey
        {
            get { return this.m_iResKey; }
        }

        public string SubTotalRange
        {
            get { return this.m_strSubTotalRange; }
        }

        public string SubTotalLabelOffset
        {
            get { return this.m_strLabelOffset; }
        }

        /// <summary>
        /// Loads at once; because LoadAllSubtotalValues catches everything, parsing errors never
        /// escape the constructor.
        /// </summary>
        public ExcelSubtotalRow(XmlNode MySubTotalNode)
        {
            m_SubTotalNode = MySubTotalNode;
            LoadAllSubtotalValues();
        }
    }

    /// <summary>
    /// Immutable pair of strings; the internal constructor limits creation to this assembly.
    /// </summary>
    public class NameValue
    {
        protected string m_Name;
        protected string m_Value;

        internal NameValue(string sName, string sValue)
            : base()
        {
            m_Name = sName;
            m_Value = sValue;
        }
        public string Name
        {
            get { return m_Name; }
        }

        public string Value
        {
            get { return m_Value; }
        }
    }
    public class options
    {
        private bool _SupressAlternateRowColoring;
        private bool _SupressAddBottomBorderToDataRange;
        private string _CustomFormatterString;

        /// <summary>
        /// Returns true for any string that is not empty, and also for null, which is why
        /// LoadOptions first sets the value to empty.
        /// </summary>
        public bool SupportsCustomFormatter()
        {
            return _CustomFormatterString != string.Empty;
        }

        public string CustomFormatterString
        {
            get { return _CustomFormatterString; }
            set { _CustomFormatterString = value; }
        }

        public bool SupressAlternateRowColoring
        {
            get { return _SupressAlternateRowColoring; }
            set { _SupressAlternateRowColoring = value; }
        }

        public bool SupressAddBottomBorderToDataRange
        {
            get { return _SupressAddBottomBorderToDataRange; }
            set { _SupressAddBottomBorderToDataRange = value; }
        }
    }
    /// <summary>
    /// Holds the column numbers named by one supressduplicatecolumns element, together with a copy
    /// of the last row's values, so callers can tell whether a new row repeats that row's values.
    /// </summary>
    public class SupressDuplicates
    {
        List<int> m_Columns = new List<int>();
        /// <summary>
        /// Only SetCurrentValue fills this list; it starts empty.
        /// </summary>
        List<string> m_currentValues = new List<string>();
        private XmlNode m_dupsNode;
        public List<int> Columns
        {
            get { return m_Columns; }
        }

        /// <summary>
        /// Loads the column list immediately from the given node.
        /// </summary>
        public SupressDuplicates(XmlNode xmlNode):base()
        {
            m_dupsNode = xmlNode;
            Load();
        }

        protected void Load()
        {
            try
            {
                string colnum = null;
                // The loop walks the direct child nodes. A child without a numeric "column"
                // attribute, such as a comment, is skipped and the loop goes on.
                foreach (XmlNode myNode in m_dupsNode)
                {
                    XmlNode colAttr = (myNode.Attributes == null) ? null : myNode.Attributes.GetNamedItem("column");
                    int col;
                    colnum = (colAttr == null) ? null : colAttr.Value;
                    // TryParse keeps numbers and skips other text: "3" adds 3 and "x" adds
                    // nothing. Repeated numbers are kept.
                    if (colnum != null && int.TryParse(colnum, out col))
                        m_Columns.Add(col);
                }

            }
            catch { }
        }

        private void LogMsg(eLogMsgType eType, string strMsg)
        {
            Trace.Write(string.Format("{0} {1} {2}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strMsg));
        }

        private enum eLogMsgType
        {
            eINFORMATION = 0,
            eWARNING = 1,
            eERROR = 2,
            eEXCEPTION = 3,
            eDEBUG = 4
        }

        public void SetCurrentValue(List<string> values)
        {
            // Clearing first makes the stored values reflect only the latest call.
            m_currentValues.Clear();

            foreach (string currValue in values)
            {
                // Values are copied one by one, so later changes to the caller's list do not
                // affect what is stored.
                m_currentValues.Add(currValue);
            }

        }

        /// <summary>
        /// Returns true only when there are stored values and every given value appears somewhere
        /// among them; the check is by membership, not position. For example, with stored
        /// ["A","B"], ["B","A"] gives true, ["A","C"] gives false, and an empty list gives true.
        /// </summary>
        public bool IsDuplicate(List<string> values)
        {
            bool bIsDup = false;

            bIsDup = true;
            if(m_currentValues == null)
                bIsDup = false;
            else
            {
                // Before the first SetCurrentValue call, or after storing an empty list, nothing
                // counts as a duplicate.
                if (m_currentValues.Count <= 0)
                    bIsDup = false;
                else
                {
                    // The loop does not stop at the first miss, but one miss is enough to make the
                    // result false.
                    foreach (string myValue in values)
                    {
                        if (!m_currentValues.Contains(myValue))
                            bIsDup = false;
                    }
                }
            }
     
            return bIsDup;
        }
    }
    /// <summary>
    /// Describes a table whose child rows are laid out in a named range, with column header text
    /// that Prepare looks up from resources.
    /// </summary>
    public class TableWithChildRelation
    {
        private string _TableName;
        private string _RelationName;
        private string _ResStringIDList;
        private int _LeftColumnIndent;
        private string _RangeName;
        private int _IgnoreColumnsOnRight;
        private StringCollection _ResourceStrings = new StringCollection();
        private ResourceManager _ResManager;

        /// <summary>
        /// Has to be called before ResourceStrings is read; until then the collection is empty. A
        /// second call appends the strings again, because the collection is never cleared.
        /// </summary>
        public void Prepare(ResourceManager MyResMan)
        {
            _ResManager = MyResMan;
            CreateResourceStringCollection();
        }

        private void CreateResourceStringCollection()
        {
            // Split does not trim, so "101, 102" gives the keys "101" and " 102", and the second
            // keeps its leading space.
            foreach (string s in _ResStringIDList.Split(','))
            {
                // ResourceManager.GetString returns null for a key it cannot find, and that null
                // is added as an entry.
                _ResourceStrings.Add(_ResManager.GetString(s));
            }
        }

        public string RangeName
        {
            get { return _RangeName; }
            set { _RangeName = value; }
        }

        public ResourceManager ResManager
        {
            get { return _ResManager; }
        }

        public StringCollection ResourceStrings
        {
            get { return _ResourceStrings; }
        }

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public string RelationName
        {
            get { return _RelationName; }
            set { _RelationName = value; }
        }

        public string ResStringIDList
        {
            get { return _ResStringIDList; }
            set { _ResStringIDList = value; }
        }

        public int IgnoreColumnsOnRight
        {
            get { return _IgnoreColumnsOnRight; }
            set { _IgnoreColumnsOnRight = value; }
        }

        public int LeftColumnIndent
        {
            get { return _LeftColumnIndent; }
            set { _LeftColumnIndent = value; }
        }
    }
}
