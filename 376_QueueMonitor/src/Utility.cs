using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using jaltaRen.CallControl.Toolkit;
using Queue = jaltaRen.CallControl.Toolkit.Queue;

namespace QueueMonitor
{
    /// <summary>
    /// Written from Main's calls: the per-queue keys and tab names, the grids' look, the statistics
    /// rows and the call lookup. The saved login values are DeviceMonitor's (same toolkit key).
    /// </summary>
    public class Utility : DeviceMonitor.Utility
    {
        /// <summary>
        /// Key of a queue's tab and lists: "deviceID|pbxIPAddress", as DeviceMonitor joins its keys.
        /// </summary>
        public static string MakeKey(string deviceID, string pbxIPAddress)
        {
            return deviceID + "|" + pbxIPAddress;
        }

        public static string MakeKey(Queue queue)
        {
            return MakeKey(queue.DeviceID, queue.PBXIPAddress);
        }

        public static void ParseKey(string key, out string deviceID, out string pbxIPAddress)
        {
            string[] parts = key.Split('|');
            deviceID = parts[0];
            pbxIPAddress = parts.Length > 1 ? parts[1] : String.Empty;
        }

        public static string MakeName(Queue queue)
        {
            return String.Format("{0} ({1})", queue.Name, queue.DeviceID);
        }

        public static void SetGridProperties(DataGridView grid, string name, bool allowUserToAddRows, bool readOnly)
        {
            grid.Name = name;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = allowUserToAddRows;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = readOnly;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.BackgroundColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// One row a statistic of the event: its counts as they are, its times in whole seconds.
        /// </summary>
        public static BindingList<PropertyValue<int>> MakeListOfProperties(EventArgs statistics)
        {
            BindingList<PropertyValue<int>> list = new BindingList<PropertyValue<int>>();
            foreach (PropertyInfo property in statistics.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType == typeof(int))
                {
                    list.Add(new PropertyValue<int>(property.Name, (int)property.GetValue(statistics, null)));
                }
                else if (property.PropertyType == typeof(TimeSpan))
                {
                    list.Add(new PropertyValue<int>(property.Name, (int)((TimeSpan)property.GetValue(statistics, null)).TotalSeconds));
                }
            }
            return list;
        }

        /// <summary>
        /// Index of the call with this call ID in this queue, or -1.
        /// </summary>
        public static int FindInListOfCalls(IList<Call> calls, string callID, Guid pkey)
        {
            for (int i = 0; i < calls.Count; i++)
            {
                if (calls[i].CallID == callID && calls[i].Pkey == pkey)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
