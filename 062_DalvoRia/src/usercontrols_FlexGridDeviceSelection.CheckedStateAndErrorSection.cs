/*
 * Keeps the user's row selections from the device grids in session and puts them back on the grid
 * checkboxes, and shows or clears messages in the error section. For each device type in
 * DeviceTypes, GetCurrentGrid returns a grid and each row is read through its data key and its
 * "chkMark" checkbox. SetCheckedStateToSession builds a dictionary that maps each checked row's
 * Guid to a display label and stores it under CHECKED_ITEMS. LoadCheckedStateFromSession reads
 * that dictionary back and ticks the matching rows.
 */
namespace DalvoRia
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.Lookup;

    public partial class usercontrols_FlexGridDeviceSelection : System.Web.UI.UserControl
    {
        /// <summary>
        /// True only for Callflow, Queue and VoiceExtension; rows of these types get a media server
        /// prefix in their session label.
        /// </summary>
        private bool DeviceTypeSupportsMediaServer(jaltaRen.Lookup.DeviceTypes supported)
        {
            // SIPCallflow, SIPQueue, SIPExtension and Mailbox: this tree's DeviceTypes has no such types
            return supported == jaltaRen.Lookup.DeviceTypes.Callflow ||
            supported == jaltaRen.Lookup.DeviceTypes.Queue ||
            supported == jaltaRen.Lookup.DeviceTypes.VoiceExtension;
        }

        public delegate void ReBindCCSEmployeeEventHandler(object sender, string sortExp);

        public delegate void EventSetCheckedItemsEventHandler(object sender, string args);

        private enum eTabOrder
        {
            Agent = 0,
            Extension = 1,
            Queue = 2,
            Trunk = 3,
            PhoneNumber = 4,
            PhoneNumberGroup = 5
        }

        /// <summary>
        /// Cell indexes used to read row text when building labels in SetCheckedStateToSession.
        /// </summary>
        public enum eColPos
        {
            CheckBox = 0,
            Pkey = 1,
            Reporting = 2,
            FullName = 3,
            DisplayDeviceType = 4,
            FKMediaServer= 5,
            DisplayMediaServer = 6,
            DisplayCallflow = 7,
            DisplayTeam = 8
        }

        /// <summary>
        /// Walks every row of every device grid and merges its checkbox state into the session
        /// dictionary, keyed by the row's data key parsed as a Guid.
        /// </summary>
        private void SetCheckedStateToSession()
        {
            Dictionary<Guid, string> checkedItems = new Dictionary<Guid, string>();
            GridView gvDevices;
            Guid pKey = Guid.Empty;
            string key;
            bool isChecked = false;
            key = string.Empty;

            gvDevices = new GridView();
            foreach (int i in DeviceTypes)
            {
                gvDevices = GetCurrentGrid((jaltaRen.Lookup.DeviceTypes)i);
                foreach (GridViewRow row in gvDevices.Rows)
                {
                    pKey = new Guid(gvDevices.DataKeys[row.RowIndex].Value.ToString());
                    if (i == (int)jaltaRen.Lookup.DeviceTypes.Trunk) /* TRUNK */
                    {
                        // Trunk rows use the text of cell 2 alone as their label.
                        key = row.Cells[2].Text.ToString();
                    }
                    else if (DeviceTypeSupportsMediaServer((jaltaRen.Lookup.DeviceTypes)i))
                    {
                        // For example, media server "MS1", reporting "1001" and name "Desk" give
                        // "[MS1] 1001 - Desk".
                        key = string.Format("[{0}] {1} - {2}", row.Cells[(int)eColPos.DisplayMediaServer].Text.ToString(), row.Cells[(int)eColPos.Reporting].Text.ToString(),
                            row.Cells[(int)eColPos.FullName].Text.ToString());
                    }
                    else
                    {
                        key = row.Cells[(int)eColPos.Reporting].Text.ToString() + " - " + row.Cells[(int)eColPos.FullName].Text.ToString();
                    }
                    isChecked = ((CheckBox)row.FindControl("chkMark")).Checked;

                    // Re-reads the session dictionary on every row, so rows checked in earlier
                    // grids or earlier postbacks are kept; unchecking a row removes its entry.
                    if (Session[CHECKED_ITEMS] != null)
                    {
                        checkedItems = (Dictionary<Guid, string>)Session[CHECKED_ITEMS];
                    }

                    // A Guid that is already present keeps its first label, and the duplicate Add
                    // that would throw is skipped.
                    if (isChecked && !checkedItems.ContainsKey(pKey))
                    {
                        checkedItems.Add(pKey, key);
                    }
                    else if (!isChecked)
                    {
                        checkedItems.Remove(pKey);
                    }

                    // Once a dictionary has been read from session, removals change that same
                    // stored instance, so they take effect even when the count falls to zero. A
                    // new, still empty dictionary is never stored.
                    if (!(null == checkedItems) &
                    checkedItems.Count > 0)
                    {
                        Session[CHECKED_ITEMS] = checkedItems;
                    }
                }
            }


        }

        public void ClearErrorSection()
        {
            this.divErrorSection.InnerHtml = string.Empty;
        }

        /// <summary>
        /// Fills the error section with the FileNotFound resource string formatted with the given
        /// file name.
        /// </summary>
        public void DisplayRDLFileNotFound(string rdlFile)
        {
            this.divErrorSection.InnerHtml = string.Format(Resources.ZENVAFENWebstrings.FileNotFound, rdlFile);
        }

        /// <summary>
        /// Only ever sets checkboxes to true and never clears them. It does nothing when the
        /// session holds no dictionary or an empty one. Rows with an empty data key are skipped.
        /// </summary>
        public void LoadCheckedStateFromSession()
        {
            Dictionary<Guid, string> checkedItems = (Dictionary<Guid, string>)Session[CHECKED_ITEMS];
            CheckBox chk;
            if (null != checkedItems && checkedItems.Count > 0)
            {
                GridView gvDevices = new GridView();
                foreach (int i in DeviceTypes)
                {
                    gvDevices = GetCurrentGrid((jaltaRen.Lookup.DeviceTypes)i);
                    foreach (GridViewRow row in gvDevices.Rows)
                    {
                        string sPkey = gvDevices.DataKeys[row.RowIndex].Value.ToString();
                        if (!string.IsNullOrEmpty(sPkey))
                        {
                            Guid pKey = new Guid(sPkey);
                            if (checkedItems.ContainsKey(pKey))
                            {
                                chk = (CheckBox)row.FindControl("chkMark");
                                chk.Checked = true;
                            }


                        }
                    }
                }

            }
        }
    }
}
