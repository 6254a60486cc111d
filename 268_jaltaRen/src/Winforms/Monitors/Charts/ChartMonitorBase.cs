/*
 * Base form for chart monitors. Initialize runs the base monitor setup, deletes series rows whose
 * data column has disappeared, and then calls the SetupChart hook. Subclasses override SetupChart
 * and SetChartTypeAndRender, and chart-type menu clicks reach the latter by item name. It also
 * supplies a minimum-height calculation and a time formatter for subclasses.
 */
using System;
using System.Windows.Forms;
using System.Data;
using jaltaRen.Common;
using jaltaRen.Monitoring;
using jaltaRen.Monitoring.Client;
using jaltaRen.CCS.Data;
using System.Linq;

using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public partial class ChartMonitorBase : MonitorBase
    {
        #region Constants

        public enum eCustomCommand
        {
            Properties,
            ConstantLines,
            ClearAlarms,
            SetAlarms
        };

        /// <summary>
        /// Both constants are protected for use by derived chart monitors; c_MINCHARTHEIGHT is the
        /// height GetExtraHeight makes up to.
        /// </summary>
        protected const string c_SERIESKEY = "SeriesID";
        protected const int c_MINCHARTHEIGHT = 130;

        #endregion

        #region Constructor & Initializer
        public ChartMonitorBase()            
        {
            InitializeComponent();
        }

       
        /// <summary>
        /// Null when there is no monitor state or when the controller's state is not a
        /// QueueChartMonitorState.
        /// </summary>
        public QueueChartMonitorState MonitorState
        {
            get
            {
                return this.MonitorController.MonitorState as QueueChartMonitorState;
            }
        }
        
        /// <summary>
        /// Pruning runs after base.Initialize and before SetupChart, so the chart built by
        /// SetupChart sees only the source rows that still have a column in the current data view.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {            
        	base.Initialize(args, settings);
        	this.HealRemoveDeprecatedRows();
            SetupChart();            
        }
        
        private void HealRemoveDeprecatedRows()
        {
        	if (this.MonitorState != null)
        	{
        		// Selects visible source rows whose Name is no longer a column of the current data
        		// view. ToList fixes the selection before any Delete, so Rows is not enumerated
        		// while it changes.
        		var sourceElementsToRemove = this.MonitorState.SeriesData.tblSourceElements.Rows
            		.Cast<DSSourceData.tblSourceElementsRow>()
            		.Where(row => row.Visible)
            		.Where(row => !this.MonitorState.CurrentDataView.Table.Columns.Contains(row.Name))
            		.ToList();
        		
        		foreach (DSSourceData.tblSourceElementsRow element in sourceElementsToRemove)
        		{
        			element.Delete();
        		}
        		
        		// AcceptChanges commits the deletions, so the rows leave the table instead of
        		// staying in the Deleted state.
        		this.MonitorState.SeriesData.tblSourceElements.AcceptChanges();
        	}
        }
        public virtual void SetChartTypeAndRender(string chartType)
        {
        	//base class does nothing!!
        }
        /// <summary>
        /// Returns at least 1. For example, a parent 100 high gives 130 - 100 + 1 = 31, and a
        /// parent 200 high gives 1. Parent must be set or this throws.
        /// </summary>
        public virtual int GetExtraHeight()
        {
            int extraHeight = 1;
            if (this.Parent.Height < c_MINCHARTHEIGHT)
            {
                extraHeight = c_MINCHARTHEIGHT - this.Parent.Height + 1;
            }

            return extraHeight;
        }
        #endregion

        #region Virtual protected functions

        protected virtual void SetupChart()
        {
        }

         
        /// <summary>
        /// Days are folded into hours, and the hour part is omitted when zero. For example, 1 day 2
        /// h 3 min 4 s gives "26:03:04", 5 min 7 s gives "05:07", and any negative span gives
        /// "00:00".
        /// </summary>
        protected string FormatTimeSpan(TimeSpan t)
        {
            String retval;
            TimeSpan longestTest = new TimeSpan(0, 0, 0, 0, 0);
            if (t >= longestTest)
            {
                int hh = t.Hours;
                if (t.Days > 0)
                {
                    hh = t.Days * 24 + hh;
                }

                retval = ((hh == 0) ? "" : hh + ":") +
                         ((t.Minutes < 10) ? "0" + t.Minutes : t.Minutes.ToString()) +
                         ":" +
                         ((t.Seconds < 10) ? "0" + t.Seconds : t.Seconds.ToString());
            }
            else
            {
                retval = "00:00";
            }

        	return retval;
        }

        #endregion
        /// <summary>
        /// Uses the clicked item's Name as the chart type string; a sender that is not a
        /// ToolStripItem is ignored.
        /// </summary>
        protected virtual void ChartTypeSelectionItemOnClick(Object sender, EventArgs e)
        {
           ToolStripItem clickedItem = sender as ToolStripItem;
		   if (clickedItem != null)
		   {
                SetChartTypeAndRender(clickedItem.Name);
		   }
        }
       }
 }
