/*
 * Holds the saved settings and the data view behind a chart monitor: appearance options, trend
 * lines, a serialized chart template and a series table (SeriesData) that lists which columns of
 * the monitor's state table can be plotted. Every constructor sets or restores the settings and
 * then calls Initialize. Initialize adds a minute-valued double column beside each TimeSpan
 * column, builds the series table if none exists, and reapplies the row filter and sort. Derived
 * classes supply the hidden and forced-double column lists and the filter and sort strings.
 * CurrentDataView is created lazily over GetStateTable and is refreshed through UpdateDataView
 * whenever the device selection changes.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Resources;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.SerializationServices;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using Visifire.Charts;
using Exception = System.Exception;
using System.ComponentModel;


namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Uses custom serialization: GetObjectData writes each setting under the constants below, and
    /// the SerializationInfo constructor reads them back under the same keys, so a key must be
    /// changed in both places together.
    /// </summary>
    [Serializable]
    public abstract class ChartMonitorState : ApplicationBlocksExtensions.UIProcess.RealTime.MonitorState
    {
        /// <summary>
        /// Uses the same defaults as the other constructors, except that animation starts off here.
        /// </summary>
        protected ChartMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
            LegendVisible = true;
            Scrollable = true;
            Highlight = false;
            Animated = false;
            View3D = true;
            LegendPosition = "Bottom";
            Color = "Visifire1";
            this.PointsLabel = false;
            ChartType = "Column";
            this.TrendLineColor = new List<Color>();
            this.TrendLineText = new List<string>();
            this.TrendLineThickness = new List<double>();
            this.TrendLineValue = new List<double>();
            // Initialize runs from the base constructor, so any override and the abstract
            // HiddenColumns, ForceDoubleColumns, GetRowFilter and GetSort run before a derived
            // constructor body; they cannot rely on instance fields set in that body.
            this.Initialize();
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected ChartMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
            // Settings missing from the saved data fall back to defaults: LegendVisible to true,
            // the three strings to Bottom, Visifire1 and Column, and each trend-line list to an
            // empty list.
            SerializationInfoHelper info = new SerializationInfoHelper(si);
            this.ChartTemplate = info.GetObject<MemoryStream>(CHART_TEMPLATE);
            this.SeriesData = info.GetObject<DSSourceData>(SERIES_DATA);
            this.Scrollable = info.GetObject<bool>(SCROLLABLE);
            this.StatSelectionType = info.GetObject<Type>(STATSELECTIONTYPE);
            this.Highlight = info.GetObject<bool>(HIGHLIGHT);
            this.PointLabelAngle = info.GetObject<short>(POINTLABELANGLE);
            this.LegendVisible = info.GetObject<bool>(LEGENDVISIBLE, true);
            this.Animated = info.GetObject<bool>(ANIMATED);
            this.View3D = info.GetObject<bool>(VIEW3D);
            this.LegendPosition = info.GetObject<string>(LEGENDPOSITION) ?? "Bottom";
            this.Color = info.GetObject<string>(COLOR) ?? "Visifire1";
            this.PointsLabel = info.GetObject<bool>(POINTSLABEL);
            this.ChartType = info.GetObject<string>(CHARTTYPE) ?? "Column";
            this.TrendLineColor = info.GetObject<List<Color>>(TRENDLINECOLOR) ?? new List<Color>();
            this.TrendLineText = info.GetObject<List<string>>(TRENDLINETEXT) ?? new List<string>();
            this.TrendLineThickness = info.GetObject<List<double>>(TRENDLINETHICKNESS) ?? new List<double>();
            this.TrendLineValue = info.GetObject<List<double>>(TRENDLINEVALUE) ?? new List<double>();
            // SeriesData is non-null after this call, because LoadSeriesData builds a fresh series
            // table when none was restored, so the checks below can use it directly.
            this.Initialize();

            // Migrates a saved series table that still has Interval or IntervalTime entries, which
            // are found by primary key. Both rows are removed, and if either was visible, the rows
            // that ReplacePercentageData adds are shown. For example, a hidden Interval and a
            // visible IntervalTime give show = true.
            if ((this.SeriesData.tblSourceElements.Rows.Contains("Interval")) || (this.SeriesData.tblSourceElements.Rows.Contains("IntervalTime")))
            {
                bool show = false;
                if (this.SeriesData.tblSourceElements.Rows.Contains("Interval"))
                {
                    DSSourceData.tblSourceElementsRow row = this.SeriesData.tblSourceElements.Rows.Find("Interval") as DSSourceData.tblSourceElementsRow;
                    if (row.Visible) show = true;

                    SeriesData.tblSourceElements.Rows.Remove(row);
                }

                if (this.SeriesData.tblSourceElements.Rows.Contains("IntervalTime"))
                {
                    DSSourceData.tblSourceElementsRow row = this.SeriesData.tblSourceElements.Rows.Find("IntervalTime") as DSSourceData.tblSourceElementsRow;
                    if (row.Visible) show = true;

                    SeriesData.tblSourceElements.Rows.Remove(row);
                }

                // Adds one series row for each forced-double column of the state table, all with
                // the visibility gathered above.
                ReplacePercentageData(show);

                // On this second pass the minute columns already exist and SeriesData is set, so
                // in effect it only reapplies the row filter and sort.
                this.Initialize();

            }
        }

        /// <summary>
        /// Parameterless path, with animation on; the constructors below differ only in what they
        /// pass to the base class.
        /// </summary>
        protected ChartMonitorState()
        {
            this.LegendVisible = true;
            this.Scrollable = true;
            this.Highlight = false;
            this.Animated = true;
            this.View3D = true;
            this.LegendPosition = "Bottom";
            this.Color = "Visifire1";
            this.PointsLabel = false;
            this.ChartType = "Column";
            this.TrendLineColor = new List<Color>();
            this.TrendLineText = new List<string>();
            this.TrendLineThickness = new List<double>();
            this.TrendLineValue = new List<double>();
            this.Initialize();
        }

        protected ChartMonitorState(Guid taskId) : base(taskId)
        {
            this.LegendVisible = true;
            this.Scrollable = true;
            this.Highlight = false;
            this.Animated = true;
            this.View3D = true;
            this.LegendPosition = "Bottom";
            this.Color = "Visifire1";
            this.PointsLabel = false;
            this.ChartType = "Column";
            this.TrendLineColor = new List<Color>();
            this.TrendLineText = new List<string>();
            this.TrendLineThickness = new List<double>();
            this.TrendLineValue = new List<double>();
            this.Initialize();
        }

        protected ChartMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
            this.LegendVisible = true;
            this.Scrollable = true;
            this.Highlight = false;
            this.Animated = true;
            this.View3D = true;
            this.LegendPosition = "Bottom";
            this.Color = "Visifire1";
            this.PointsLabel = false;
            this.ChartType = "Column";
            this.TrendLineColor = new List<Color>();
            this.TrendLineText = new List<string>();
            this.TrendLineThickness = new List<double>();
            this.TrendLineValue = new List<double>();
            this.Initialize();
        }

        protected ChartMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView)
        {
            this.LegendVisible = true;
            this.Scrollable = true;
            this.Highlight = false;
            this.Animated = true;
            this.View3D = true;
            this.LegendPosition = "Bottom";
            this.Color = "Visifire1";
            this.PointsLabel = false;
            this.ChartType = "Column";
            this.TrendLineColor = new List<Color>();
            this.TrendLineText = new List<string>();
            this.TrendLineThickness = new List<double>();
            this.TrendLineValue = new List<double>();
            this.Initialize();
        }

        protected ChartMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
                                 IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            this.LegendVisible = true;
            this.Scrollable = true;
            this.Highlight = false;
            this.Animated = true;
            this.View3D = true;
            this.LegendPosition = "Bottom";
            this.Color = "Visifire1";
            this.PointsLabel = false;
            this.ChartType = "Column";
            this.TrendLineColor = new List<Color>();
            this.TrendLineText = new List<string>();
            this.TrendLineThickness = new List<double>();
            this.TrendLineValue = new List<double>();
            this.Initialize();
        }

        /// <summary>
        /// Saved and restored with the other settings; nothing else in this class reads it.
        /// </summary>
        public short PointLabelAngle { get; set; }

        public Type StatSelectionType { get; set; }

        public bool Scrollable { get; set; }

        public bool Highlight { get; set; }

        /// <summary>
        /// Series table with one row per plottable column, keyed by column name, holding a friendly
        /// name, a type name and a visibility flag; LoadSeriesData builds it when it is null.
        /// </summary>
        public DSSourceData SeriesData { get; set; }

        public MemoryStream ChartTemplate { get; set; }

        /// <summary>
        /// The live chart control; unlike the other properties, GetObjectData does not write it.
        /// </summary>
        public Chart Chart { get; set; }

        public bool LegendVisible { get; set; }

        public bool Animated { get; set; }

        public bool View3D { get; set; }

        public string LegendPosition { get; set; }

        public string Color { get; set; }

        public bool PointsLabel { get; set; }

        public string ChartType { get; set; }

        /// <summary>
        /// The four trend-line lists are saved and restored as separate entries and each defaults
        /// to an empty list.
        /// </summary>
        public List<Color> TrendLineColor { get; set; }

        public List<string> TrendLineText { get; set; }

        public List<double> TrendLineThickness { get; set; }

        public List<double> TrendLineValue { get; set; }

        /// <summary>
        /// Always a one-element list holding the type this monitor displays.
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                return new List<DeviceTypes>{DisplayedDeviceType};
            }
        }

        /// <summary>
        /// Created once, on the first read, over the state table. Later filter and sort changes go
        /// through UpdateDataView on this same instance, so callers holding the view see them.
        /// </summary>
        public DataView CurrentDataView
        {
            get
            {
                return this.mCurrentDataView ?? ( mCurrentDataView = this.CreateDataView() );
            }
        }

        #region Constants

        internal const string DATAVIEWUPDATED = "DataViewUpdated";

        /// <summary>
        /// Keys under which each setting is stored in SerializationInfo.
        /// </summary>
        private const string CHART_TEMPLATE = "ChartTemplate";
        private const string SCROLLABLE = "Scrollable";
        private const string STATSELECTIONTYPE = "StatSelectionType";
        private const string HIGHLIGHT = "Highlight";
        private const string POINTLABELANGLE = "PointLabelAngle";
        private const string LEGENDVISIBLE = "LegendVisible";
        private const string ANIMATED = "Animated";
        private const string VIEW3D = "View3D";
        private const string LEGENDPOSITION = "LegendPosition";
        private const string COLOR = "Color";
        private const string POINTSLABEL = "PointsLabel";
        private const string CHARTTYPE = "ChartType";
        private const string TRENDLINECOLOR = "TrendLineColor";
        private const string TRENDLINEVALUE = "TrendLineValue";
        private const string TRENDLINETEXT = "TrendLineText";
        private const string TRENDLINETHICKNESS = "TrendLineThickness";

        #endregion

        #region Initialization

        /// <summary>
        /// Looks up column friendly names; Initialize sets it before LoadSeriesData or
        /// ReplacePercentageData read from it.
        /// </summary>
        private ResourceManager mColumnResourceManager;

        /// <summary>
        /// Key for the series table in the serialized data.
        /// </summary>
        public const string SERIES_DATA = "SeriesData";

        /// <summary>
        /// Backing field for CurrentDataView; it is null until the first read.
        /// </summary>
        private DataView mCurrentDataView;

        /// <summary>
        /// Column names left out of the series table.
        /// </summary>
        protected abstract System.Collections.Generic.IList<string> HiddenColumns { get; }

        /// <summary>
        /// Columns whose series type is recorded as double whatever their real column type;
        /// ReplacePercentageData also adds rows for these.
        /// </summary>
        protected abstract System.Collections.Generic.IList<string> ForceDoubleColumns { get; }

        /// <summary>
        /// Filter expression for CurrentDataView, read when the view is created and on every
        /// UpdateDataView.
        /// </summary>
        protected abstract string GetRowFilter();

        /// <summary>
        /// Sort expression, read at the same points as GetRowFilter.
        /// </summary>
        protected abstract string GetSort();

        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            // Writes the base data first, then the chart settings; the Chart control is not
            // included.
            base.GetObjectData(aInfo, aContext);

            aInfo.AddValue(CHART_TEMPLATE, this.ChartTemplate);
            aInfo.AddValue(SERIES_DATA, this.SeriesData);
            aInfo.AddValue(SCROLLABLE, this.Scrollable);
            aInfo.AddValue(STATSELECTIONTYPE, this.StatSelectionType);
            aInfo.AddValue(HIGHLIGHT, this.Highlight);
            aInfo.AddValue(POINTLABELANGLE, this.PointLabelAngle);
            aInfo.AddValue(LEGENDVISIBLE, this.LegendVisible);
            aInfo.AddValue(ANIMATED, this.Animated);
            aInfo.AddValue(VIEW3D, this.View3D);
            aInfo.AddValue(LEGENDPOSITION, this.LegendPosition);
            aInfo.AddValue(COLOR, this.Color);
            aInfo.AddValue(POINTSLABEL, this.PointsLabel);
            aInfo.AddValue(CHARTTYPE, this.ChartType);
            aInfo.AddValue(TRENDLINECOLOR, this.TrendLineColor);
            aInfo.AddValue(TRENDLINETEXT, this.TrendLineText);
            aInfo.AddValue(TRENDLINETHICKNESS, this.TrendLineThickness);
            aInfo.AddValue(TRENDLINEVALUE, this.TrendLineValue);
        }

        public override void SetSelectedDevices(IList<Guid> aSelectedDevices, IList<Guid> aAddedDisplayedDevices,
                                                IList<Guid> aRemovedDisplayedDevices)
        {
            base.SetSelectedDevices(aSelectedDevices, aAddedDisplayedDevices, aRemovedDisplayedDevices);

            // The row filter depends on the displayed devices, so it is rebuilt after the base
            // class records the new selection.
            this.UpdateDataView();
        }

        /// <summary>
        /// Maps a chart type name to Visifire's RenderAs by case-insensitive enum parsing, so names
        /// differing only in case give the same value. An unknown name is logged as a warning and
        /// yields null, and so does any exception thrown while parsing.
        /// </summary>
        internal static RenderAs? GetAssociatedRenderType( string chartType )
        {
            try
            {
                RenderAs renderAs;
                if( Enum.TryParse( chartType, true, out renderAs ) )
                {
                    return renderAs;
                }
                else
                    Logger.Log( Level.Warn, "Invalid Chart Type '{0}', will not be assigned to Chart Monitor.", chartType );
            }
            catch( Exception ex )
            {
                Logger.Log( Level.Warn,
                    "Exception caught while attempting to acquire associated render type based on provided chart type {0}: {1}", chartType, ex );
            }
            return null;
        }

        /// <summary>
        /// For each TimeSpan column X that has no X_MINS column yet, adds a non-null double column
        /// X_MINS with X's caption and a default of 0.0; for example, a TimeSpan column TalkTime
        /// gains TalkTime_MINS. Existing _MINS columns are skipped, so repeated calls add nothing.
        /// </summary>
        protected static void CreateDurationMinuteColumns( DataTable aDataTable )
        {
            DataColumnCollection lColumns = aDataTable.Columns;
            // ToList builds the new columns before AddRange, because adding to the collection
            // while it is being enumerated would throw.
            List<DataColumn> lDurationColumns = lColumns.Cast<DataColumn>()
                    //Create new data column
                    .Select(lColumn => new {
                        lColumn, lColumnName = lColumn.ColumnName + "_MINS"
                    })
                    .Where(a => a.lColumn.DataType == typeof(TimeSpan) && !lColumns.Contains(a.lColumnName))
                    .Select(a => new DataColumn(a.lColumnName, typeof(double))
                                     {
                                         Caption = a.lColumn.Caption,
                                         DefaultValue = 0.0d,
                                         AllowDBNull = false
                                     }).ToList();

            lColumns.AddRange(lDurationColumns.ToArray());
        }

        #endregion

        /// <summary>
        /// Reapplies the filter and sort to the existing view instead of creating a new one.
        /// </summary>
        public void UpdateDataView()
        {
            this.CurrentDataView.RowFilter = this.GetRowFilter();
            this.CurrentDataView.Sort = this.GetSort();
        }

        /// <summary>
        /// Adds a series row, typed double and with the given visibility, for each non-TimeSpan,
        /// non-hidden column listed in ForceDoubleColumns, and commits after each add. Only the
        /// deserialization migration calls this.
        /// </summary>
        private void ReplacePercentageData( bool show )
        {
            //ADD Additional Percentage Columns
            foreach( DataColumn aColumn in this.GetStateTable().Columns.Cast<DataColumn>().Where( aColumn => aColumn.DataType != typeof( TimeSpan ) && !this.HiddenColumns.Contains( aColumn.ColumnName ) ) )
            {
                if( this.ForceDoubleColumns.Contains( aColumn.ColumnName ) )
                {
                    var seriesRow = this.SeriesData.tblSourceElements.NewtblSourceElementsRow();
                    seriesRow.Name = aColumn.ColumnName;
                    // ResourceManager.GetString returns null when the key is missing, which the
                    // check below reports.
                    seriesRow.FriendlyName = this.mColumnResourceManager.GetString( aColumn.ColumnName + "_Full" );
                    if( seriesRow.IsFriendlyNameNull() || string.IsNullOrEmpty( seriesRow.FriendlyName ) )
                    {
                        Logger.Log( Level.Warning, "Friendly name for {0} is blank", seriesRow.Name );
                    }
                    seriesRow.Type = ( this.ForceDoubleColumns.Contains( aColumn.ColumnName ) ? typeof( double ) : aColumn.DataType ).ToString();
                    seriesRow.Visible = show;
                    this.SeriesData.tblSourceElements.Rows.Add( seriesRow );
                    this.SeriesData.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Order matters: the resource manager must be set before names are looked up, and the
        /// minute columns must exist before the series table is built so that they get series rows.
        /// </summary>
        protected virtual void Initialize()
        {
            this.mColumnResourceManager = jaltaRen.WinForms.Monitors.Resources.Columnnames.ResourceManager;
            CreateDurationMinuteColumns(this.GetStateTable());
            this.LoadSeriesData();

            this.UpdateDataView();
        }

        /// <summary>
        /// Builds the series table only when none exists, so a restored table keeps its saved
        /// visibility choices. Each non-TimeSpan, non-hidden column of the state table becomes one
        /// row, and TimeSpan columns appear through their _MINS columns.
        /// </summary>
        public void LoadSeriesData()
        {
            if (this.SeriesData == null)
            {
                this.SeriesData = new DSSourceData();

                foreach (DataColumn aColumn in this.GetStateTable().Columns.Cast<DataColumn>().Where(aColumn => aColumn.DataType != typeof(TimeSpan) && !this.HiddenColumns.Contains(aColumn.ColumnName)))
                {
                    var seriesRow = this.SeriesData.tblSourceElements.NewtblSourceElementsRow();
                    seriesRow.Name = aColumn.ColumnName;
                    seriesRow.FriendlyName = this.mColumnResourceManager.GetString( aColumn.ColumnName + "_Full" );
                    if( seriesRow.IsFriendlyNameNull() || string.IsNullOrEmpty( seriesRow.FriendlyName ) )
                    {
                        Logger.Log( Level.Warning, "Friendly name for {0} is blank", seriesRow.Name );
                    }
                    // Forced columns get the type name of double, and other columns get their own
                    // type name; _MINS columns hold doubles but are recorded as TimeSpan just
                    // below.
                    seriesRow.Type = (this.ForceDoubleColumns.Contains(aColumn.ColumnName) ? typeof(double) : aColumn.DataType).ToString();
                    if( aColumn.ColumnName.EndsWith( "_MINS" ) )
                    {
                        seriesRow.Type = typeof( TimeSpan ).ToString();
                    }
                    // At first, only Handled, Abandoned and Interflow are visible.
                    seriesRow.Visible = aColumn.ColumnName == "Handled" || aColumn.ColumnName == "Abandoned" || aColumn.ColumnName == "Interflow";
                    this.SeriesData.tblSourceElements.Rows.Add( seriesRow );
                    this.SeriesData.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Sets the filter and sort in the initializer, so the view starts out filtered and sorted.
        /// </summary>
        private DataView CreateDataView()
        {
            DataView lRetVal = new DataView(this.GetStateTable())
                              {
                                  RowFilter = this.GetRowFilter(),
                                  Sort = this.GetSort()
                              };

            return lRetVal;
        }
    }
}
