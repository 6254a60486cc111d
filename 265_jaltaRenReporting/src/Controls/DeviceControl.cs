/*
 * Shows devices in a grid grouped by device type and tracks which ones are picked for a report.
 * LoadGrid runs on the UI thread, adds a boolean selectDevice column, fills DisplayDeviceType from
 * FKDeviceType, and binds a view sorted by Pkey. m_selectedDevices maps Pkey strings to values
 * compared with ReportParameterTypes. SelectDevices, GetSelectedDevice and ToString read that map,
 * and the top-level caption shows its count. GridControlLoadingDone needs LoadGrid to have bound
 * the view first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid.Grouping;

using jaltaRen.RDL;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Common;

namespace jaltaRen.Reporting.Controls
{
    public partial class DeviceControl : UserControl
    {
        /// <summary>
        /// Keys are Pkey strings found through the Pkey-sorted view, and values are read as Int16
        /// for comparison with a ReportParameterTypes value.
        /// </summary>
        private Hashtable m_selectedDevices;
        public int m_count = 5;

        public DeviceControl()
        {
            InitializeComponent();

            m_selectedDevices = new Hashtable();

            this.gridGrouping.TableControlCurrentCellChanged += new GridTableControlEventHandler(gridGrouping_TableControlCurrentCellChanged);
            this.gridGrouping.FilterRuntimeProperties = true;

            // The text after "---" is rewritten by DisplaySelectedCount whenever the caption's
            // style is queried, so the shown number comes from m_selectedDevices, not from the
            // placeholder.
            this.gridGrouping.TableDescriptor.TopLevelGroupOptions.CaptionText = Properties.Resources.DevicesTitle + @" {RecordCount} " + Properties.Resources.Items_Text + " --- {m_count} " + Properties.Resources.Selected_Text;
            this.gridGrouping.TopLevelGroupOptions.CaptionText = Properties.Resources.DevicesTitle + @" {RecordCount} " + Properties.Resources.Items_Text + " --- {m_count} " + Properties.Resources.Selected_Text;
        }

        #region LoadGrid
        private delegate void LoadGridDelegate(DataTable table);

        public void LoadGrid(DataTable dt_Devices)
        {
            // Calls from other threads re-enter through Invoke, so the table is changed and bound
            // only on the UI thread.
            if (!InvokeRequired)
            {
                this.gridGrouping.DataMember = string.Empty;

                DataColumn dtc_selectDevice = new DataColumn("selectDevice", typeof(bool));
                dtc_selectDevice.DefaultValue = false;
                // Adding selectDevice twice to the same table throws, so each table can pass
                // through here only once.
                dt_Devices.Columns.Add(dtc_selectDevice);

                Lookup.Translation.DeviceTypes dt_transDeviceTypes = new Lookup.Translation.DeviceTypes(DesignerModel.Instance().CurrentLanguage);
                dt_transDeviceTypes.replaceDataTableColumnValue("FKDeviceType", "DisplayDeviceType", dt_Devices);

                var dtview = new DataView(dt_Devices);
                // FindRows in SelectDevices and ToString searches on this Pkey sort.
                dtview.Sort = "Pkey";

                this.gridGrouping.DataSource = dtview;
            }
            else
            {
                this.Invoke(new LoadGridDelegate(this.LoadGrid), dt_Devices);
            }
        }

        private void SelectDevices()
        {
            var dataView = this.gridGrouping.DataSource as DataView;

            foreach (string key in this.m_selectedDevices.Keys)
            {
                var rowviews = dataView.FindRows(key);
                foreach (DataRowView rowView in rowviews)
                {
                    rowView.Row["selectDevice"] = true;
                }
            }
        }

        public void GridControlLoadingDone()
        {
            this.SelectDevices();

            this.pnlLoading.Visible = false;
            this.gridGrouping.Visible = true;
        }

        public void GridControlStartLoading()
        {
            this.pnlLoading.Visible = true;
            this.gridGrouping.Visible = false;
        }
        #endregion LoadGrid

        public List<string> GetSelectedDevice(ReportParameterTypes pType)
        {
            List<string> selectedDevices = new List<string>();

            foreach (string key in m_selectedDevices.Keys)
            {
                // Both sides go through Int16, so a stored enum and a stored number with the same
                // value match.
                if (Convert.ToInt16(m_selectedDevices[key]) == Convert.ToInt16(pType))
                {
                    selectedDevices.Add(key);
                }
            }

            if (selectedDevices.Count == 0)
            {
                // The list is never empty: when nothing matches, it holds just the Guid.Empty
                // string.
                selectedDevices.Add(Guid.Empty.ToString());
            }

            return selectedDevices;
        }

        public bool IsDeviceSelected()
        {
            // True when at least one device key is stored.
            return Convert.ToBoolean(m_selectedDevices.Count);
        }

        public override string ToString()
        {
            StringBuilder selectedDeviceStr = new StringBuilder();

            var dataView = this.gridGrouping.CurrencyManager.List as DataView;
            foreach (string key in this.m_selectedDevices.Keys)
            {
                DataRowView[] deviceInfo = dataView.FindRows(key);
                // Uses only the first matching row, and each line reads like "[type]reporting -
                // name".
                selectedDeviceStr.AppendLine("[" + deviceInfo[0]["DisplayDeviceType"].ToString() + "]" + deviceInfo[0]["Reporting"].ToString() + " - " + deviceInfo[0]["FullName"].ToString());
            }

            if(this.m_selectedDevices.Keys.Count == 0)
            {
                selectedDeviceStr.AppendLine(Properties.Resources.NoDevicesSelected);
            }

            return selectedDeviceStr.ToString();
        }

        #region Events

        private void gridGrouping_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            // Only the top-level group caption carries the selected count, and nested captions
            // keep their own text.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.GroupCaptionCell
                && e.TableCellIdentity.DisplayElement.ParentGroup.IsTopLevelGroup)
            {
                e.Style.CellValue = this.DisplaySelectedCount((string)e.Style.CellValue);
            }
        }


        private string DisplaySelectedCount(string text)
        {
            int splitTextIndex = text.IndexOf("---");
            if (splitTextIndex != -1)
            {
                // Keeps the text through "---", inserts the count, then keeps what follows the
                // last space. For example, "Devices 12 items --- 5 selected" with 2 stored devices
                // becomes "Devices 12 items --- 2  selected".
                text = text.Substring(0, splitTextIndex + 3) + " " 
                    + this.m_selectedDevices.Count.ToString() + " " 
                    + text.Substring(text.LastIndexOf(" "), text.Length - text.LastIndexOf(" "));
            }

            return text;
        }
        #endregion Events

    }

}
