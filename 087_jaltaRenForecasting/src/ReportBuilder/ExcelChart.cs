/*
 * Holds the settings for one Excel chart, read once from an XML chart node when the object is
 * built: a title resource key, optional axis title keys, series lists filled through
 * ExcelRule.LoadPairedNodeToList, an axis-formatting flag and an ordinal sheet position. Read-only
 * properties expose these values, and the list properties hand out the lists themselves rather
 * than copies. The worksheet the chart belongs to is set from outside through ChartSheet, and
 * Dispose releases that COM object.
 */
using System.Collections;
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace jaltaRen.Forecasting.ReportBuilder
{

    public class ExcelChart:IDisposable
    {

        #region Class Declarations
        protected string m_XLCategoryAxisTitle;
        protected string m_XLValueAxisTitle;
        protected string m_ChartTitleResKey;
        protected ArrayList m_SeriesNames = new ArrayList();
        protected ArrayList m_SeriesPointNames = new ArrayList();
        protected ArrayList m_SeriesCollectionXValues = new ArrayList();
        /// <summary>
        /// Nothing in this class adds to this list; it starts empty and is reachable through
        /// PieChartValues.
        /// </summary>
        protected ArrayList m_SeriesPieValues = new ArrayList();
        protected int m_OrdinalSheetLocation;
        protected bool m_OmitAxisFormatting;

        protected System.Xml.XmlNode m_ChartNode;
        protected global::Interop.ExcelStrong.Worksheet mChartSheet;
        
        
        #endregion //Class Declarations

        #region Constructor

        /// <summary>
        /// The chart title and sheetordinal loaders have no fallback, so a node lacking a
        /// charttitle element, its reskey attribute or the sheetordinal attribute makes
        /// construction throw. The axis titles and the omit flag fall back to defaults instead.
        /// </summary>
        public ExcelChart(XmlNode MyChartNode)
        {
            m_ChartNode = MyChartNode;
            LoadXLValueAxisTitle();
            LoadXLCategoryAxisTitle();
            LoadChartTitleResKey();
            LoadChartSeriesNames();
            LoadChartSeriesPointsNames();
            LoadChartSeriesCollectionXValues();
            LoadOmitAxisFormattingValue();
            LoadOrdinalChartLocation();
        }

        #endregion // Constructor

        #region support procedures


        protected void LoadOrdinalChartLocation()
        {
            // Convert.ToInt32 throws on a non-numeric value such as "first". A missing attribute
            // makes GetNamedItem return null, so reading Value throws.
            m_OrdinalSheetLocation = Convert.ToInt32(m_ChartNode.Attributes.GetNamedItem("sheetordinal").Value);
        }

        protected void LoadOmitAxisFormattingValue()
        {
            try
            {
                // Any failure leaves the flag false, whether the attribute is absent or holds text
                // other than "true" or "false" in any letter case.
                m_OmitAxisFormatting = Convert.ToBoolean(m_ChartNode.Attributes.GetNamedItem("omitaxisformatting").Value);
            }
            catch { m_OmitAxisFormatting = false; }
           
        }


        protected void LoadChartSeriesNames()
        {
            ExcelRule.LoadPairedNodeToList(m_SeriesNames, "seriescollection", "position", "reskey", m_ChartNode);
        }

        protected void LoadChartSeriesCollectionXValues()
        {
            ExcelRule.LoadPairedNodeToList(m_SeriesCollectionXValues, "seriescollectionxvalue", "position", "reskey", m_ChartNode);
        }

        protected void LoadChartSeriesPointsNames()
        {
            ExcelRule.LoadPairedNodeToList(m_SeriesPointNames, "seriespointscollection", "position", "reskey", m_ChartNode);
        }

        protected void LoadChartTitleResKey()
        {
            // The ".//" path searches all descendants, so the first charttitle anywhere under the
            // node is used, not only a direct child.
            m_ChartTitleResKey = m_ChartNode.SelectSingleNode(".//charttitle").Attributes.GetNamedItem("reskey").Value;
        }

        protected void LoadXLValueAxisTitle()
        {
            try{
                // If the element or its reskey attribute is missing, the catch sets an empty
                // string, so a caller can test for String.Empty to skip this axis title.
                m_XLValueAxisTitle = m_ChartNode.SelectSingleNode(".//chartxlvalueaxistitle").Attributes.GetNamedItem("reskey").Value;
            }
            catch { m_XLValueAxisTitle = String.Empty; }
        }

        protected void LoadXLCategoryAxisTitle()
        {
            try
            {
                m_XLCategoryAxisTitle = m_ChartNode.SelectSingleNode(".//chartxlcategoryaxistitle").Attributes.GetNamedItem("reskey").Value;
            }
            catch { m_XLCategoryAxisTitle = String.Empty; }
        }



        
        #endregion //support procedures

        #region properties
        
        
        public ArrayList SeriesPointNames
        {
            get { return m_SeriesPointNames; }
        }

        public String XLCategoryAxisTitle
        {
            get {return m_XLCategoryAxisTitle;}
        }

        public string XLValueAxisTitle
        {

            get {return m_XLValueAxisTitle;}
        }

        public String ChartTitleResKey
        {
            get{return m_ChartTitleResKey;}
        }

        public ArrayList SeriesNames
        {
            get{ return m_SeriesNames;}
        }

        public ArrayList SeriesCollectionXValues
        {
            get { return m_SeriesCollectionXValues; }
        }

        public ArrayList PieChartValues
        {
            get { return m_SeriesPieValues; }
        }

        public int OrdinalSheetLocation
        {
            get { return m_OrdinalSheetLocation; }
        }

        public global::Interop.ExcelStrong.Worksheet ChartSheet
        {
            // This stays null until a caller assigns it; the class never opens a worksheet itself.
            get { return mChartSheet; }
            set { mChartSheet = value; }
        }

        public bool OmitAxisFormatting
        {
            get { return m_OmitAxisFormatting; }
        }
        #endregion //properties

        #region IDisposable Members

        /// <summary>
        /// Releases the COM reference if a sheet was assigned, then clears the field so that a
        /// second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (mChartSheet != null)
            {
                Marshal.ReleaseComObject(mChartSheet);
            }
            mChartSheet = null;
        }

        #endregion
    }
}
