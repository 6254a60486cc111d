/*
 * Detail editor for a single Traffic record. LoadState binds the name, reporting, media-server and
 * traffic-type controls to the record's properties. It also fills the traffic-type combo box with
 * a fixed set of device types. The header text follows the selected traffic type. The media server
 * is picked in a browse dialog, which writes the chosen server's ID into the control and then
 * reports the change through ControlChanged.
 */
using System.Windows.Forms;
using YourSiteExplorer.Dialogs;
using jaltaRen.Configuration.BusinessObjects;
using System;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using System.Collections.Generic;

namespace YourSiteExplorer.Pages
{
    public partial class TrafficPage : DataPageBase
    {
        #region constructors
        public TrafficPage()
        {
            InitializeComponent();
        }
        #endregion
        #region public
        public Traffic DataSource
        {
            get { return (base.DataSource as Traffic); }
        }
        
        protected override void updateHeader()
        {
            // When an item is selected, its display text is passed through
            // EnumUtil.TypeConverterToString; otherwise, for example when SelectedIndex is -1, the
            // TrafficTitle resource is used. The same string is passed for all three header
            // arguments.
            string strName = mTrafficTypeComboBox.SelectedIndex  >= 0 ? EnumUtil.TypeConverterToString(mTrafficTypeComboBox.GetItemText(mTrafficTypeComboBox.Items[mTrafficTypeComboBox.SelectedIndex])) : Properties.Resources.TrafficTitle;
            base.updateHeader(false, strName, strName, strName);            
        }       

        public override void ResetState()
        {
            base.ResetState();

            // This method clears only the name text and the media-server ID (to Guid.Empty).
            mNameTextBox.Text = string.Empty;
            mMediaServerCollectionControl.Value = Guid.Empty;
        }

        public override void LoadState()
        {
            this.BindingSuspended = true;

            AddBoundControl( new BindingInfo(mNameTextBox, Traffic.Properties.Name.Name) );
            AddBoundControl( new BindingInfo(mReportingTextBox, Traffic.Properties.Reporting.Name, false, true) );

            AddBoundControl(new BindingInfo(mMediaServerCollectionControl, Traffic.Properties.MediaServerRefId.Name, false, true));
            AddBoundControl( new BindingInfo(mTrafficTypeComboBox, Traffic.Properties.TrafficType.Name, false, true) );

            // The combo box offers exactly these seven DeviceTypes, in this order, so no other
            // type can be picked on this page.
            mTrafficTypeComboBox.DataSource = new List<DeviceTypes>() { DeviceTypes.VoiceExtension,  DeviceTypes.CallQueue, DeviceTypes.CallerID, DeviceTypes.IP, DeviceTypes.Tone, DeviceTypes.Web, DeviceTypes.Voicemail };
            
            // The control holds only a server ID. This function turns that ID into a name by
            // looking it up in the full, unfiltered media-server list.
            mMediaServerCollectionControl.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(mMediaServerCollectionControl, Traffic.Properties.MediaServerRefId.Name, false, true));
            mMediaServerCollectionControl.Enabled = true;

            base.LoadState();
        }

        private void mMediaServerCollectionControl_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.FieldName }))
            {
                // If the record already has a media server, it is pre-checked and checked rows are
                // sorted first, so the current choice shows at the top.
                if (DataSource.GetMediaServer() != null)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(DataSource.GetMediaServer().ID);
                    dialog.GroupingFilteredpagedList.SortByChecked = true;
                }

                dialog.Entity = MediaServerBase.New();
                // Only servers that are not historical and are voice-only are offered, and
                // AllowMultiSelect is false, so at most one server can be picked.
                dialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection().WhereIsNotHistorical().WhereIsVoiceOnly();
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var selected = dialog.GetSelectedRecord() as MediaServerBase;
                    // A null selection stores Guid.Empty. ControlChanged runs only when the dialog
                    // returns OK, so a cancelled dialog changes nothing.
                    mMediaServerCollectionControl.Value = selected == null ? Guid.Empty:selected.ID;
                    ControlChanged(sender, e);    
                }
            }
        }
        #endregion
    }
}
