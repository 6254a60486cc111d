/*
 * Drives a property page for a queue group. Non-unified groups edit their members in the
 * membership grid inherited from the base page. Unified groups instead get five split buttons, one
 * each for voice, chat, email, SMS and open media queues. Each button handler does one of two
 * things: it opens a dialog at once (edit, delete, choose a queue), or it records the requested
 * action in mActivity and the chosen queue in mSelectedQueue, mCheckedItemIdForMcc or
 * mCheckedItemIDListForVoice, then calls SetupBackgroundWorker. The worker then applies that
 * single recorded action to every queue group in DataSourceContainer.DataSource behind a modal
 * progress form. When it finishes, the button menus are rebuilt from the current DataSource, so
 * these fields must be set before the worker starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Pages.Queues;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.ObjectModel.Types;


using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using Csla;
using System.Collections;
using jaltaRen.CustomControls;
using YourSiteExplorer.Enums;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;


namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Page for QueueGroup entities. It relies on DataGroupPageBase for bindings, the membership
    /// grids, the header and DataSourceContainer, and DataSourceContainer can hold several selected
    /// groups at once. Anything done through the worker applies to all of those groups, while the
    /// edit and delete dialogs act only on the current DataSource.
    /// </summary>
    public class QueueGroupPage : DataGroupPageBase
    {
        /// <summary>
        /// Names the one operation the background worker applies to each selected group, with one
        /// value for each pairing of media type and action (create, associate, make real-time, make
        /// historical). HandleControlChangedBackGroundWorkerDoWork tests it in five separate
        /// if-chains, one per media type, so a given value triggers exactly one branch for each
        /// group.
        /// </summary>
        private enum BackgroundWorkerActivitiy
        {
            VoiceCreate,
            VoiceAssociation,
            VoiceMakeRealTime,
            VoiceMakeHistorical,
            ChatCreate,
            ChatAssociation,
            ChatMakeRealTime,
            ChatMakeHistorical,
            EmailCreate,
            EmailAssociation,
            EmailMakeRealTime,
            EmailMakeHistorical,
            OpenMediaCreate,
            OpenMediaAssociation,
            OpenMediaMakeRealTime,
            OpenMediaMakeHistorical,
            SMSCreate,
            SMSAssociation,
            SMSMakeRealTime,
            SMSMakeHistorical,
        }

        /// <summary>
        /// Written by a button handler just before SetupBackgroundWorker and read on the worker
        /// thread. Its default value is the first enum member, VoiceCreate, until some handler
        /// assigns it.
        /// </summary>
        private BackgroundWorkerActivitiy mActivity;
        /// <summary>
        /// Progress dialog used by three methods. SetupBackgroundWorker creates and shows it on the
        /// UI thread, DoWork advances its bar and reads Cancel, and the completed handler hides it
        /// and stores the result. The using block in SetupBackgroundWorker disposes it, but this
        /// field keeps the reference afterwards.
        /// </summary>
        private LoadingProgressForm mLoadingProgressForm;
        /// <summary>
        /// The new queue being created. SetupCreateVoiceQueue or SetupCreateMccQueue builds it and
        /// the user edits it in a PropertyForm. CreateVoiceQueue or CreateMccQueue then adds this
        /// same object to each selected group on the worker thread.
        /// </summary>
        private QueueBase mSelectedQueue;
        /// <summary>
        /// ID of the existing chat, email, SMS or open media queue picked in an association dialog.
        /// All four media types share this field, and the matching Associate*Queue method reads it
        /// during the worker run.
        /// </summary>
        private Guid mCheckedItemIdForMcc;
        /// <summary>
        /// Voice queue IDs to associate. The plain association dialog puts in one ID; the
        /// virtual-queue-group link puts in the IDs of every member of the chosen group.
        /// </summary>
        private List<Guid> mCheckedItemIDListForVoice;
        /// <summary>
        /// True when at least one queue group with IsVirtual set exists.
        /// InitializeMembershipControlDataSources sets it for unified groups, and when it is true
        /// UpdateMemberNonMemberQueueCollection gives the voice button an extra custom association
        /// link.
        /// </summary>
        private bool mVirtualQuueGroupExist;
        /// <summary>
        /// Agent groups that CreateMccQueueFromVoiceQueue changed by enabling a media flag and
        /// adding agents. SaveNewMccQueue saves them before the new queue. The field is null until
        /// the voice-copy path has run once.
        /// </summary>
        private AgentGroupCollection mChangeAgentGroupCollection;
        /// <summary>
        /// Key for the media server lookup cell model. It is used both in the membership grids and
        /// in the grid of the voice association dialog, and AddColumn receives it as the cell type.
        /// </summary>
        private const string mMediaServerLookUp = "MediaServerLookup";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelReporting;
        private System.Windows.Forms.TextBox textBoxReporting;
        private System.Windows.Forms.GroupBox groupBoxMediaType;
        private CustomSplitButton customSplitButtonVoice;
        private CustomSplitButton customSplitButtonSMS;
        private CustomSplitButton customSplitButtonEmail;
        private CustomSplitButton customSplitButtonChat;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CustomSplitButton customSplitButtonOpenMedia;

        /// <summary>
        /// InitializeComponent has to run first so the split buttons exist. The constructor then
        /// replaces their DeviceName text with resource strings.
        /// </summary>
        public QueueGroupPage()
        {
            this.InitializeComponent();
            customSplitButtonOpenMedia.DeviceName = Properties.Resources.SplitButtonOpenMediaQueue;
            customSplitButtonSMS.DeviceName = Properties.Resources.SplitButtonSMSQueue;
            customSplitButtonEmail.DeviceName = Properties.Resources.SplitButtonEmailQueue;
            customSplitButtonChat.DeviceName = Properties.Resources.SplitButtonChatQueue;
            customSplitButtonVoice.DeviceName = Properties.Resources.SplitButtonVoiceQueue;
        }

        public QueueGroup DataSource
        {
            // Null when the base page holds an entity that is not a QueueGroup. Most handlers
            // below dereference it without a check, so they expect a queue group to be loaded.
            get { return base.DataSource as QueueGroup; }
        }

        public override void ResetState()
        {
            // The base page resets its own state first; then the two text boxes are cleared.
            base.ResetState();

            this.textBoxName.Text = string.Empty;
            this.textBoxReporting.Text = string.Empty;
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void LoadState()
        {
            // Binding is suspended while the bindings are registered. The completed handler of the
            // background worker clears the suspension; nothing in this method does.
            BindingSuspended = true;
            // The membership grid is shown only for non-unified groups; unified groups use the
            // media split buttons instead.
            m_ShowGird = !DataSource.IsUnified;
            AddBoundControl(new BindingInfo(textBoxName, "Name"));
            textBoxReporting.Tag = "Reporting";
            AddBoundControl(
                new BindingInfo(textBoxReporting, "Reporting", false, true, labelReporting)
                );
            // The base LoadState runs after Name and Reporting are registered and before the
            // split-button bindings are added.
            base.LoadState();

            // Unified groups see the media-type buttons; all other groups see the tab control that
            // holds the membership grid.
            groupBoxMediaType.Visible = DataSource.IsUnified;
            tabControlAdv.Visible = !DataSource.IsUnified;

            // The assignment inside the argument enables the button and also hands that same
            // boolean to BindingInfo. The button is enabled only when the lookup has at least one
            // media server of that kind that is not historical; the next four calls repeat this
            // for chat, email, SMS and open media.
            AddBoundControl(new BindingInfo(customSplitButtonVoice, true,
                customSplitButtonVoice.Enabled =
                    LookUpManager.MediaServerDevicesMediaOnly.Any(ms => !ms.IsHistorical), false));

            AddBoundControl(new BindingInfo(customSplitButtonChat, true,
                customSplitButtonChat.Enabled = LookUpManager.ChatMediaServerOnly.Any(ms => !ms.IsHistorical), false));

            AddBoundControl(new BindingInfo(customSplitButtonEmail, true,
                customSplitButtonEmail.Enabled = LookUpManager.EmailMediaServerOnly.Any(ms => !ms.IsHistorical), false));

            AddBoundControl(new BindingInfo(customSplitButtonSMS, true,
                customSplitButtonSMS.Enabled = LookUpManager.SmsMediaServerOnly.Any(ms => !ms.IsHistorical), false));

            AddBoundControl(new BindingInfo(customSplitButtonOpenMedia, true,
                customSplitButtonOpenMedia.Enabled = LookUpManager.OpenMediaMediaServerOnly.Any(ms => !ms.IsHistorical), false));
            
            // Recalculates Enabled and ShowCollectionItems from the number of selected groups. For
            // a single selection this replaces the Enabled values set just above.
            ControlSplitButtonOptionsBasedOnMultiSelect();
            // The panel holding the buttons stays disabled until MembershipLoadComplete turns it
            // back on, so the buttons cannot be clicked before membership has loaded.
            flowLayoutPanel1.Enabled = false;
        }

        public override void DisplayColumns(Guid id)
        {
            // Column layout applies only to the membership grid, which unified groups hide. A null
            // DataSource also skips it.
            if (DataSource != null && !DataSource.IsUnified)
            {
                base.DisplayColumns(id);
            }
        }

        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();
            // Columns are loaded only on the first load, while IsLoaded is still false. Later
            // loads keep whatever columns the grids already have.
            if (!IsLoaded)
            {
                LoadColumns(dualGridMembershipControl.GridMembers, MEMBER_GRID);
                LoadColumns(dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);
                // Turns on the top tool strip of the non-members grid, which InitializeComponent
                // had switched off.
                dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
                dualGridMembershipControl.Tag = "Membership";
            }
        }

        protected override void InitializeCustomCellModels()
        {
            // The base cell models are registered first. This call then adds a browse-button
            // lookup cell for MediaServerRefId to both membership grids, under mMediaServerLookUp.
            // Its dialog lists media servers by their Name field and uses the
            // SelectMediaServerTitle resource as its title.
            base.InitializeCustomCellModels();

            AddLookupBrowseButtonCellToBothMembershipGrids<MediaServerCollection, MediaServerBase>(
                QueueBase.Properties.MediaServerRefId.Name,
                mMediaServerLookUp,
                QueueBase.Properties.MediaServerRefId.Name,
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectMediaServerTitle,
                    new[] {MediaServerBase.Properties.Name.FieldName})
            );
        }


        /// <summary>
        /// Subscribes five events on each split button. unhookEvents must remove exactly the same
        /// pairs, so any handler added here needs a matching removal there. Only the voice button
        /// handles CustomAssociationLinkCLicked, and all five buttons share
        /// CustomSplitButtonAllQueueDeleteClicked.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();

            this.customSplitButtonVoice.NewLinkClicked += this.CustomSplitButtonVoiceNewLinkClicked;
            this.customSplitButtonVoice.AssociationLinkCLicked += this.CustomSplitButtonVoiceAssociationLinkCLicked;
            this.customSplitButtonVoice.EditClicked += this.CustomSplitButtonVoiceQueueEditClicked;
            this.customSplitButtonVoice.DeleteClicked += this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonVoice.CreateNewItem += this.CustomSplitButtonVoiceCreateNewItem;
            this.customSplitButtonVoice.CustomAssociationLinkCLicked += this.CustomSplitButtonVoiceCustomAssociationLinkCLicked;


            this.customSplitButtonChat.NewLinkClicked += this.CustomSplitButtonChatNewLinkClicked;
            this.customSplitButtonChat.AssociationLinkCLicked += this.CustomSplitButtonChatAssociationLinkCLicked;
            this.customSplitButtonChat.EditClicked += this.CustomSplitButtonChatQueueEditClicked;
            this.customSplitButtonChat.DeleteClicked += this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonChat.CreateNewItem += this.CustomSplitButtonChatCreateNewItem;

            this.customSplitButtonEmail.NewLinkClicked += this.CustomSplitButtonEmailNewLinkClicked;
            this.customSplitButtonEmail.AssociationLinkCLicked += this.CustomSplitButtonEmailAssociationLinkCLicked;
            this.customSplitButtonEmail.EditClicked += this.CustomSplitButtonEmailQueueEditClicked;
            this.customSplitButtonEmail.DeleteClicked += this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonEmail.CreateNewItem += this.CustomSplitButtonEmailCreateNewItem;

            this.customSplitButtonSMS.NewLinkClicked += this.CustomSplitButtonSMSNewLinkClicked;
            this.customSplitButtonSMS.AssociationLinkCLicked += this.customSplitButtonSMS_AssociationLinkCLicked;
            this.customSplitButtonSMS.EditClicked += this.CustomSplitButtonSmsQueueEditClicked;
            this.customSplitButtonSMS.DeleteClicked += this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonSMS.CreateNewItem += this.CustomSplitButtonSmsCreateNewItem;

            this.customSplitButtonOpenMedia.NewLinkClicked += this.CustomSplitButtonOpenMediaNewLinkClicked;
            this.customSplitButtonOpenMedia.AssociationLinkCLicked += this.customSplitButtonOpenMedia_AssociationLinkCLicked;
            this.customSplitButtonOpenMedia.EditClicked += this.CustomSplitButtonOpenMediaQueueEditClicked;
            this.customSplitButtonOpenMedia.DeleteClicked += this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonOpenMedia.CreateNewItem += this.CustomSplitButtonOpenMediaCreateNewItem;
        }

        protected override void MembershipLoadComplete()
        {
            // Called after the base page finishes loading membership; it re-enables the button
            // panel that LoadState disabled.
            flowLayoutPanel1.Enabled = true;
        }

        protected override void unhookEvents()
        {
            // Mirrors hookEvents one to one, after the base page removes its own handlers.
            base.unhookEvents();
            this.customSplitButtonVoice.NewLinkClicked -= this.CustomSplitButtonVoiceNewLinkClicked;
            this.customSplitButtonVoice.AssociationLinkCLicked -= this.CustomSplitButtonVoiceAssociationLinkCLicked;
            this.customSplitButtonVoice.EditClicked -= this.CustomSplitButtonVoiceQueueEditClicked;
            this.customSplitButtonVoice.DeleteClicked -= this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonVoice.CreateNewItem -= this.CustomSplitButtonVoiceCreateNewItem;
            this.customSplitButtonVoice.CustomAssociationLinkCLicked -= this.CustomSplitButtonVoiceCustomAssociationLinkCLicked;



            this.customSplitButtonChat.NewLinkClicked -= this.CustomSplitButtonChatNewLinkClicked;
            this.customSplitButtonChat.AssociationLinkCLicked -= this.CustomSplitButtonChatAssociationLinkCLicked;
            this.customSplitButtonChat.EditClicked -= this.CustomSplitButtonChatQueueEditClicked;
            this.customSplitButtonChat.DeleteClicked -= this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonChat.CreateNewItem -= this.CustomSplitButtonChatCreateNewItem;

            this.customSplitButtonEmail.NewLinkClicked -= this.CustomSplitButtonEmailNewLinkClicked;
            this.customSplitButtonEmail.AssociationLinkCLicked -= this.CustomSplitButtonEmailAssociationLinkCLicked;
            this.customSplitButtonEmail.EditClicked -= this.CustomSplitButtonEmailQueueEditClicked;
            this.customSplitButtonEmail.DeleteClicked -= this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonEmail.CreateNewItem -= this.CustomSplitButtonEmailCreateNewItem;

            this.customSplitButtonSMS.NewLinkClicked -= this.CustomSplitButtonSMSNewLinkClicked;
            this.customSplitButtonSMS.AssociationLinkCLicked -= this.customSplitButtonSMS_AssociationLinkCLicked;
            this.customSplitButtonSMS.EditClicked -= this.CustomSplitButtonSmsQueueEditClicked;
            this.customSplitButtonSMS.DeleteClicked -= this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonSMS.CreateNewItem -= this.CustomSplitButtonSmsCreateNewItem;

            this.customSplitButtonOpenMedia.NewLinkClicked -= this.CustomSplitButtonOpenMediaNewLinkClicked;
            this.customSplitButtonOpenMedia.AssociationLinkCLicked -= this.customSplitButtonOpenMedia_AssociationLinkCLicked;
            this.customSplitButtonOpenMedia.EditClicked -= this.CustomSplitButtonOpenMediaQueueEditClicked;
            this.customSplitButtonOpenMedia.DeleteClicked -= this.CustomSplitButtonAllQueueDeleteClicked;
            this.customSplitButtonOpenMedia.CreateNewItem -= this.CustomSplitButtonOpenMediaCreateNewItem;
        }

        protected override void updateHeader()
        {
            // Nothing changes while DataSource is null. Otherwise a virtual group takes priority
            // over a unified one, and every remaining group gets the reporting queue group header.
            if (DataSource != null)
            {
                if (DataSource.IsVirtual)
                {
                    updateHeader(true, string.Empty, Properties.Resources.VirtualElderixQueueGroup);
                }
                else if (DataSource.IsUnified)
                {
                    updateHeader(true, string.Empty, Properties.Resources.UnifiedQueueGroup);
                }
                else
                    updateHeader(true, string.Empty, Properties.Resources.ReportingQueueGroup);
            }
        }

        protected override void InitializeMembershipControlDataSources(IEntity dataSource)
        {
            // Only unified groups go further here. For them the method queries once whether any
            // virtual queue group exists and then fills the button menus; non-unified groups leave
            // the buttons untouched.
            base.InitializeMembershipControlDataSources(dataSource);
            var mQueueGroupDataSource = dataSource as QueueGroup;
            if ((mQueueGroupDataSource != null) && mQueueGroupDataSource.IsUnified)
            {
                mVirtualQuueGroupExist =
                    new QueueGroupCollection().Where(QueueGroup.Properties.IsVirtual, true).Load().Any();
                UpdateMemberNonMemberQueueCollection();
            }
        }

        /// <summary>
        /// With zero or one selected group, every button lists its member queues. Each button is
        /// then enabled only when a media server of its family exists that is not historical, and
        /// the voice check also excludes servers whose type is NodeTypes.virtualmitel. With several
        /// groups selected, the menus hide their item lists. If any selected group is not unified,
        /// voice, open media, chat and email are disabled, and SMS keeps the Enabled value
        /// LoadState gave it.
        /// </summary>
        private void ControlSplitButtonOptionsBasedOnMultiSelect()
        {
            if (DataSourceContainer.DataSource.Count <= 1)
            {
                customSplitButtonVoice.ShowCollectionItems = customSplitButtonChat.ShowCollectionItems =
                    customSplitButtonEmail.ShowCollectionItems = customSplitButtonSMS.ShowCollectionItems =
                        customSplitButtonOpenMedia.ShowCollectionItems = true;
                // A single lookup list serves all five checks; each check filters it by
                // MediaServerFamilyType.
                var mediaServerLookupList = LookupManagerEx.GetMediaServerBaseLookupList();
                customSplitButtonChat.Enabled =
                    mediaServerLookupList.Where(ms => ms.MediaServerFamilyType == NodeFamilies.Chat && !ms.IsHistorical)
                        .Any();

                customSplitButtonEmail.Enabled =
                    mediaServerLookupList.Where(ms => ms.MediaServerFamilyType == NodeFamilies.Email && !ms.IsHistorical)
                        .Any();

                customSplitButtonSMS.Enabled =
                    mediaServerLookupList.Where(ms => ms.MediaServerFamilyType == NodeFamilies.SMS && !ms.IsHistorical)
                        .Any();

                customSplitButtonOpenMedia.Enabled =
                 mediaServerLookupList.Where(ms => ms.MediaServerFamilyType == NodeFamilies.OpenMedia && !ms.IsHistorical)
                     .Any();

                customSplitButtonVoice.Enabled =
                    mediaServerLookupList.Where(
                            ms =>
                                ms.MediaServerFamilyType == NodeFamilies.Voice &&
                                ms.MediaServerType != NodeTypes.virtualmitel && !ms.IsHistorical)
                        .Any();
            }
            else
            {
                customSplitButtonVoice.ShowCollectionItems = customSplitButtonChat.ShowCollectionItems =
                    customSplitButtonEmail.ShowCollectionItems = customSplitButtonSMS.ShowCollectionItems =
                        customSplitButtonOpenMedia.ShowCollectionItems = false; 
                
                // OfType skips selected entries that are not a QueueGroup, so only real queue
                // groups take part in the IsUnified test.
                if (DataSourceContainer.DataSource.OfType<QueueGroup>().Any(ds => !ds.IsUnified))
                {
                    customSplitButtonVoice.Enabled = customSplitButtonOpenMedia.Enabled = customSplitButtonChat.Enabled =
                        customSplitButtonEmail.Enabled = false;
                }
            }
        }

        private void CustomSplitButtonAllQueueDeleteClicked(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // Shared by all five buttons. The queue is found in Members by the tag of the clicked
            // menu item. If nothing matches, no dialog appears, but the menus are still refreshed
            // at the end.
            QueueBase queueBeingDeleted =
                DataSource.Members.FirstOrDefault(q => q.ID == args.ItemTag);
            if (queueBeingDeleted != null)
            {
                using (
                    DeleteOptionsDialog deleteDialog = new DeleteOptionsDialog())
                {
                    deleteDialog.ShowDialog();

                    // Delete removes the queue from Members and revalidates the group.
                    // Disassociate only removes it from the group. Historical turns off real-time
                    // monitoring and saves the queue at once, leaving membership unchanged. Any
                    // other dialog result changes nothing.
                    if (deleteDialog.SelectedOptions == DeviceDeleteOptions.Delete)
                    {
                        DataSource.Members.Delete(queueBeingDeleted);
                        DataSource.Validate();
                    }
                    else if (deleteDialog.SelectedOptions == DeviceDeleteOptions.Disassociate)
                        DataSource.RemoveFromGroup(queueBeingDeleted);
                    else if (deleteDialog.SelectedOptions == DeviceDeleteOptions.Historical)
                    {
                        queueBeingDeleted.RealtimeMonitoringDisabled = true;
                        queueBeingDeleted.Save();
                    }
                }
            }
            UpdateMemberNonMemberQueueCollection();
        }

        /// <summary>
        /// Reloads every media-type member list on the current DataSource and passes each list to
        /// its button's context menu. It runs after each dialog and after each worker run so the
        /// menus match the latest membership. The virtual-queue-group link is only ever set here,
        /// never cleared.
        /// </summary>
        private void UpdateMemberNonMemberQueueCollection()
        {
            DataSource.LoadAllMediaTypeMembers();
            customSplitButtonVoice.CollectionForContextMenu = DataSource.MemberQueuesVoice;
            if (mVirtualQuueGroupExist)
            {
                customSplitButtonVoice.CustomAssosiateLinkList = new List<string>() {Properties.Resources.VirtualQueueGroup};
            }
            customSplitButtonChat.CollectionForContextMenu = DataSource.MemberQueuesChat;
            customSplitButtonEmail.CollectionForContextMenu = DataSource.MemberQueuesEmail;
            customSplitButtonSMS.CollectionForContextMenu = DataSource.MemberQueuesSMS;
            customSplitButtonOpenMedia.CollectionForContextMenu = DataSource.MemberQueuesOpenMedia;
        }

        private void CreateMccQueueFromVoiceQueue(NodeTypes mediaType)
        {
            // The voice-copy path runs only when exactly one group is selected and that group
            // already has a voice queue. In that path the first voice member (index 0) is the
            // template for name, reporting, business hours and agent-group members. In every other
            // case the new queue simply takes the current group's name and reporting.
            if (DataSourceContainer.DataSource.Count == 1 && DataSource.MemberQueuesVoice.Any())
            {
                // Loads the template queue together with its QueueMember membership, using the
                // string QueueID of the first voice entry. new Guid throws if that string is not a
                // GUID.
                var voiceQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(
                    new Guid(DataSource.MemberQueuesVoice[0].QueueID));
                mSelectedQueue.Name = voiceQueue.Name;
                // Replace removes every capital P in the string, not just a leading one. For
                // example, "P12P" becomes "12".
                mSelectedQueue.Reporting = voiceQueue.Reporting.Replace("P", "");
                mSelectedQueue.BusinessHoursRefId = voiceQueue.BusinessHoursRefId;
                // Members must be loaded before the loop below reads them.
                voiceQueue.LoadMembers();

                // A fresh collection is started for this copy; SaveNewMccQueue saves every agent
                // group added to it.
                mChangeAgentGroupCollection = new AgentGroupCollection();
                var agentGroups = new List<AgentGroup>();
                var timeoutList = new List<string>();
                foreach (var queueMember in voiceQueue.Members)
                {
                    // Each member is loaded as an AgentGroup through its MemberRefId. The flag
                    // matching the target media type is then set; any other media type sets no
                    // flag, but AddMccAgentsToAgentGroup still runs for it.
                    var agentGroup = AgentGroup.GetByID(queueMember.MemberRefId);
                    if (mediaType == NodeTypes.chat)
                    {
                        agentGroup.IsEnabledForChat = true;
                    }
                    else if (mediaType == NodeTypes.email)
                    {
                        agentGroup.IsEnabledForEmail = true;
                    }
                    else if (mediaType == NodeTypes.openmedia)
                    {
                        agentGroup.IsEnabledForOpenMedia = true;
                    }
                    else if (mediaType == NodeTypes.sms)
                    {
                        agentGroup.IsEnabledForSMS = true;
                    }

                    AddMccAgentsToAgentGroup(agentGroup, mediaType);
                    mChangeAgentGroupCollection.Add(agentGroup);
                    agentGroups.Add(agentGroup);
                    // Every member except the last contributes its OverflowTime, and the last one
                    // gets "00:00:00". With 3 members, Count - 1 is 2: entries 0 and 1 take
                    // OverflowTime, and for entry 2 timeoutList.Count is 2, which is not below 2,
                    // so it gets zero. The timeout list stays index-aligned with agentGroups.
                    timeoutList.Add(timeoutList.Count < voiceQueue.Members.Count - 1 ? queueMember.OverflowTime.ToString() : "00:00:00");
                    // Adds the same QueueMember to the new queue, so the new queue's membership
                    // mirrors the voice queue's.
                    mSelectedQueue.AddToGroup(queueMember);
                }
                // MCC queue workflow
                var defaultInQueueROption = new DefaultInQueueWorkflowOptions(
                    agentGroups.Select(lAgentGroup => lAgentGroup.ID).ToList(), timeoutList, Guid.Empty) { AutoDetectSmtpServer = true };
                // The default in-queue workflow is built from the agent group IDs and the aligned
                // timeouts, with AutoDetectSmtpServer on. It is saved with validation switched off
                // while the new queue itself is still unsaved. If the user later cancels,
                // SetupCreateMccQueue deletes this saved workflow.
                var callflow =
                    (Callflow)DefaultWorkflowProvider.AssignDefaultInqueueWorkflowToQueue(mSelectedQueue,
                        defaultInQueueROption);
                callflow.EnableValidationRule = false;
                callflow.Save();
                // Reads the saved workflow back by the queue's FKInQueueRoutingWorkflow key and
                // attaches it to the queue as its InqueueRoutingWorkflowEntity.
                mSelectedQueue.InqueueRoutingWorkflowEntity = Callflow.GetByID(mSelectedQueue.FKInQueueRoutingWorkflow);
            }
            else
            {
                mSelectedQueue.Name = DataSource.Name;
                mSelectedQueue.Reporting = DataSource.Reporting;
            }
        }

        /// <summary>
        /// Loads the agent group's members and non-members, then runs
        /// AddMCCAgentsToAgentGroupCommand through the CSLA data portal to get agent IDs for the
        /// media type. Each non-member whose NodeType equals the media type and whose ID appears in
        /// the command's AgentIds is then added to the group. Only non-members are considered, so
        /// agents already in the group are not added twice. DebugStopWatch logs the elapsed time at
        /// Debug level.
        /// </summary>
        private static void AddMccAgentsToAgentGroup(AgentGroup mAgentGroup, NodeTypes mMediaType)
        {
            using (DebugStopWatch watch = new DebugStopWatch("AddMccAgentsToAgentGroup Execution Time:", Level.Debug))
            {
                mAgentGroup.LoadAllMembers();
                mAgentGroup.LoadAllNonMembers();

                AddMCCAgentsToAgentGroupCommand command =
                    new AddMCCAgentsToAgentGroupCommand(mAgentGroup, mMediaType);
                // Execute returns the command after it has run; AgentIds is read from that
                // returned instance, not from the one passed in.
                AddMCCAgentsToAgentGroupCommand cmd =
                  Csla.DataPortal.Execute(command);

                mAgentGroup.AddToGroup(
                    mAgentGroup.NonMembers.ToList()
                        .Where(member => member.NodeType == mMediaType)
                        .Where(member => cmd.AgentIds.Contains(member.ID)).ToArray());
            }
        }

        /// <summary>
        /// Runs on the UI thread after the user confirms the property dialog and before the worker
        /// starts. Each staged agent group is saved first, then the new queue. The worker only adds
        /// the already-saved queue to the groups.
        /// </summary>
        private void SaveNewMccQueue()
        {
            if (mChangeAgentGroupCollection != null && mChangeAgentGroupCollection.Count > 0)
            {
                foreach (var agentGroup in mChangeAgentGroupCollection)
                {
                    agentGroup.Save();
                }
            }
            mSelectedQueue.Save();
        }

        /// <summary>
        /// Header text comes from a resource lookup keyed by the property name;
        /// ResourceManager.GetString returns null when no such resource exists. Group-by is left
        /// allowed and no custom cell type is set.
        /// </summary>
        private static void AddColumn(GroupingFilteredPagedList pagedList, Csla.Core.IPropertyInfo property,
            bool allowFilteringOn = false)
        {
            AddColumn(property.Name, YourSiteExplorer.Properties.Resources.ResourceManager.GetString(property.Name),
                pagedList.GroupingFilteredList, null, allowFilteringOn);
        }

        /// <summary>
        /// Adds a read-only grid column mapped to columnName. With allowGroupBy false the column
        /// goes on the no-group-by list, and with allowFilteringOn true it goes on the filter list.
        /// A non-empty cellViewer sets the cell type key; for example, the voice association dialog
        /// passes mMediaServerLookUp so the column renders through the media server lookup cell
        /// model.
        /// </summary>
        private static void AddColumn(string columnName, string columnHeader,
            GroupingFilteredList groupingFilteredList, string cellViewer,
            bool allowFilteringOn, bool allowGroupBy = true)
        {
            var desc = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor
            {
                MappingName = columnName,
                Name = columnName,
                HeaderText = columnHeader,
                ReadOnly = true,
                Width = -1
            };
            groupingFilteredList.Grid.TableDescriptor.Columns.Add(desc);
            if (!allowGroupBy)
            {
                groupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(desc);
            }

            if (allowFilteringOn)
            {
                groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(desc);
            }
            if (!string.IsNullOrEmpty(cellViewer))
            {
                desc.Appearance.AnyRecordFieldCell.CellType = cellViewer;
            }
        }

        /// <summary>
        /// Applies mActivity to every selected group on a worker thread while a modal progress form
        /// is shown. A new BackgroundWorker and a new form are created on each call. If DoWork
        /// throws, the completed handler stores the exception on the form, and it is shown here in
        /// a message box. With no groups selected the worker still starts, but no dialog is shown.
        /// </summary>
        private void SetupBackgroundWorker()
        {
            BackgroundWorker backgroundWorkerToWriteData = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };
            // Handlers are attached to this call's worker only, so each run starts with exactly
            // one DoWork and one completed handler.
            backgroundWorkerToWriteData.DoWork += this.HandleControlChangedBackGroundWorkerDoWork;
            backgroundWorkerToWriteData.RunWorkerCompleted +=
                this.HandleControlChangedBackGroundWorkerRunWorkerCompleted;

            mLoadingProgressForm = new LoadingProgressForm(
                LoadingProgressForm.Style.Message | LoadingProgressForm.Style.Percentage, true, true)
            {
                LoadingStatusMessage = YourSiteExplorer.Properties.Resources.ApplyingChanges
            };
            // The using disposes the progress form when this method returns; mLoadingProgressForm
            // still refers to it afterwards.
            using (LoadingProgressForm loadingProgressForm = mLoadingProgressForm)
            {
                // One step per selected group. DoWork sets Value to the number of groups finished
                // so far.
                mLoadingProgressForm.ProgressBar.Maximum = DataSourceContainer.DataSource.Count;
                mLoadingProgressForm.ProgressBar.Step = 1;
                // The worker starts before ShowDialog, so the work runs while the modal loop is
                // active. Hiding the form in the completed handler is what lets ShowDialog return.
                backgroundWorkerToWriteData.RunWorkerAsync();
                if (DataSourceContainer.DataSource.Count > 0)
                {
                    // Modal over the application's main form; this call blocks the UI thread's
                    // code path until the form is hidden.
                    mLoadingProgressForm.ShowDialog(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm);
                }

                // Error is set when DoWork threw an exception. A run that was cancelled without an
                // exception shows no message.
                if (mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs != null &&
                    (mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error != null))
                {
                    MessageBox.Show(mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error.Message);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and loops over each selected group. For each group it detaches
        /// OnDataSourceChanged, so the membership edits below are not delivered there while they
        /// run, and it reattaches the handler in finally even if an action throws. Binding stays
        /// suspended until the completed handler clears it. After each group the progress bar is
        /// updated through Invoke, and a cancel on the progress form stops the loop.
        /// </summary>
        private void HandleControlChangedBackGroundWorkerDoWork(object sender, DoWorkEventArgs args)
        {
            // Set again on the worker thread; only the completed handler clears it.
            BindingSuspended = true;
            for (int groupCount = 0; 
                groupCount < DataSourceContainer.DataSource.Count;
                groupCount++)
            {
                DataSourceContainer.DataSourceChanged -= this.OnDataSourceChanged;
                try
                {
                    // The cast throws if a selected entry is not a QueueGroup. The finally block
                    // still reattaches the handler, and the exception ends up in the completed
                    // handler's args.Error.
                    QueueGroup queueGroup = (QueueGroup)DataSourceContainer.DataSource[groupCount];
                    IEntityMembership membership = queueGroup;
                    // A group with no pending additions or removals is reloaded first with
                    // LoadMembers(-1, 1) and LoadNonMembers(-1, 1). Groups that do have pending
                    // changes skip this reload and keep their membership as it is in memory.
                    if (membership.MembersAdded.Count == 0 && membership.MembersRemoved.Count == 0)
                    {
                        queueGroup.LoadMembers(-1, 1);
                        queueGroup.LoadNonMembers(-1, 1);
                    }
                    // The per-media member and non-member lists are loaded for each group before
                    // the action runs, and each action reloads them again itself.
                    queueGroup.LoadAllMediaTypeMembers();
                    queueGroup.LoadAllMediaTypeNonMembers();
                    // Marks this group's membership as changed before the recorded action modifies
                    // it.
                    queueGroup.SetMemberPropertyHasChanged();

                    // Voice tab
                    if (mActivity == BackgroundWorkerActivitiy.VoiceCreate)
                    {
                        // The voice create step adds the single shared mSelectedQueue to each
                        // selected group in turn.
                        CreateVoiceQueue(queueGroup);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.VoiceAssociation)
                    {
                        AssociateVoiceQueue(queueGroup);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.VoiceMakeRealTime)
                    {
                        ChangeRealTimeForVoiceQueues(queueGroup, true);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.VoiceMakeHistorical)
                    {
                        ChangeRealTimeForVoiceQueues(queueGroup, false);
                    }
                    // Chat tab
                    if (mActivity == BackgroundWorkerActivitiy.ChatCreate)
                    {
                        // Chat, email, SMS and open media creation all go through CreateMccQueue.
                        // Each call passes the group's member list for that media type, which is
                        // read before the group is reloaded.
                        CreateMccQueue(queueGroup, queueGroup.MemberQueuesChat);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.ChatAssociation)
                    {
                        AssociateChatQueue(queueGroup);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.ChatMakeRealTime)
                    {
                        ChangeRealTimeForChatQueues(queueGroup, true);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.ChatMakeHistorical)
                    {
                        ChangeRealTimeForChatQueues(queueGroup, false);
                    }

                    // Email Tab
                    if (mActivity == BackgroundWorkerActivitiy.EmailCreate)
                    {
                        CreateMccQueue(queueGroup, queueGroup.MemberQueuesEmail);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.EmailAssociation)
                    {
                        AssociateEmailQueue(queueGroup);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.EmailMakeRealTime)
                    {
                        ChangeRealTimeForEmailQueues(queueGroup, true);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.EmailMakeHistorical)
                    {
                        ChangeRealTimeForEmailQueues(queueGroup, false);
                    }

                    // SMS tab
                    if (mActivity == BackgroundWorkerActivitiy.SMSCreate)
                    {
                        CreateMccQueue(queueGroup, queueGroup.MemberQueuesSMS);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.SMSAssociation)
                    {
                        AssociateSMSQueue(queueGroup);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.SMSMakeRealTime)
                    {
                        ChangeRealTimeForSmsQueues(queueGroup, true);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.SMSMakeHistorical)
                    {
                        ChangeRealTimeForSmsQueues(queueGroup, false);
                    }

                    // Open Media tab
                    if (mActivity == BackgroundWorkerActivitiy.OpenMediaCreate)
                    {
                        CreateMccQueue(queueGroup, queueGroup.MemberQueuesOpenMedia);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.OpenMediaAssociation)
                    {
                        AssociateOpenMediaQueue(queueGroup);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.OpenMediaMakeRealTime)
                    {
                        ChangeRealTimeForOpenMediaQueues(queueGroup, true);
                    }
                    else if (mActivity == BackgroundWorkerActivitiy.OpenMediaMakeHistorical)
                    {
                        ChangeRealTimeForOpenMediaQueues(queueGroup, false);
                    }
                    // The bar shows groups finished: after the third group (groupCount 2) Value
                    // becomes 3. Invoke needs the form's window handle, so the update is skipped
                    // until IsHandleCreated is true.
                    if (DataSourceContainer.DataSource.Count > 0 && mLoadingProgressForm.IsHandleCreated)
                        mLoadingProgressForm.ProgressBar
                            .Invoke(new MethodInvoker(() => mLoadingProgressForm.ProgressBar.Value = groupCount + 1));
                }
                finally
                {
                    // Runs even when an action throws, so the page does not stay detached from
                    // DataSourceChanged.
                    DataSourceContainer.DataSourceChanged += this.OnDataSourceChanged;
                }
                // Cancel is checked only between groups, so the group in progress always finishes
                // before the loop stops.
                if (DataSourceContainer.DataSource.Count > 0 && mLoadingProgressForm.Cancel)
                {
                    // Setting Cancel makes RunWorkerCompletedEventArgs.Cancelled true for the
                    // completed handler.
                    args.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Runs after DoWork ends, whether it finished, was cancelled or threw; the worker was
        /// started from the UI thread, so this handler runs on the UI thread. Hiding the form lets
        /// ShowDialog in SetupBackgroundWorker return, and the args handed to the form carry any
        /// error back to that method. The menus are then rebuilt and binding resumes.
        /// </summary>
        private void HandleControlChangedBackGroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            if (mLoadingProgressForm != null)
            {
                mLoadingProgressForm.Hide();
                mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs = args;
            }
            UpdateMemberNonMemberQueueCollection();
            BindingSuspended = false;
        }

        #region voice
        /// <summary>
        /// For CreateUsingItem, a voice list with no members leads to the create dialog, while a
        /// list that has members makes those queues real-time. MakeHistorical turns real-time off
        /// on the voice members. Any other action returns without starting the worker.
        /// </summary>
        private void CustomSplitButtonVoiceCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            if (args.action == CustomSplitButtonAction.CreateUsingItem)
            {
                if (DataSource.MemberQueuesVoice != null && DataSource.MemberQueuesVoice.Count == 0)
                {
                    SetupCreateVoiceQueue();
                    return;
                }
                mActivity = BackgroundWorkerActivitiy.VoiceMakeRealTime;
            }
            else if (args.action == CustomSplitButtonAction.MakeHistorical)
                mActivity = BackgroundWorkerActivitiy.VoiceMakeHistorical;
            else
                return;
            // Marks the current group as changed on the UI thread before the worker runs; DoWork
            // marks each processed group again.
            DataSource.SetMemberPropertyHasChanged();
            SetupBackgroundWorker();
        }

        private void CustomSplitButtonVoiceNewLinkClicked(object sender, System.EventArgs args)
        {
            // The New link always creates a queue, even when the group already has one.
            // CreateVoiceQueue then removes the existing voice members before adding the new
            // queue.
            SetupCreateVoiceQueue();
        }

        /// <summary>
        /// When LicenseInfo.IsLicensedForElderixCC is true, this builds a VoiceQueue with
        /// VoiceQueuePage; otherwise it builds a SIPQueue with SIPQueuePage. Name and reporting are
        /// prefilled from the group, and the user edits both in the dialog. Only OK records
        /// VoiceCreate and starts the worker; any other result just refreshes the menus, and
        /// mSelectedQueue keeps the unused queue.
        /// </summary>
        private void SetupCreateVoiceQueue()
        {
            DataPageBase propertyPage;
            if (LicenseInfo.IsLicensedForElderixCC)
            {
                mSelectedQueue = VoiceQueue.New();
                propertyPage = new VoiceQueuePage();
            }
            else
            {
                mSelectedQueue = SIPQueue.New();
                propertyPage = new SIPQueuePage();
            }

            mSelectedQueue.Name = DataSource.Name;
            mSelectedQueue.Reporting = DataSource.Reporting;

            using (PropertyForm propertyDialog = new PropertyForm(Properties.Resources.Queue, propertyPage,
                    mSelectedQueue) {EnabledForWorkflowEditing = true, Store = true})
            {
                if (propertyDialog.ShowDialog() == DialogResult.OK)
                {
                    mActivity = BackgroundWorkerActivitiy.VoiceCreate;
                    DataSource.SetMemberPropertyHasChanged();
                    SetupBackgroundWorker();
                }
                else
                {
                    UpdateMemberNonMemberQueueCollection();
                }
            }
        }

        private void CustomSplitButtonVoiceCustomAssociationLinkCLicked(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // Only custom link number 1 is handled. That is the virtual queue group link that
            // UpdateMemberNonMemberQueueCollection adds when a virtual group exists.
            if (args.CustomAssosiateLinkNumber == 1)
            {

                using (
                    PagedEntityDialog pagedEntityDialog =
                        new PagedEntityDialog(YourSiteExplorer.Properties.Resources.SelectVirtualQueueGroup))
                {
                    var pagedList = pagedEntityDialog.PagedList;
                    pagedList.AllowMultiSelect = false;
                    // Only queue groups with IsVirtual set are listed, sorted by name and
                    // filterable by name and reporting, with single selection.
                    pagedList.DataSource = new QueueGroupCollection().Where(QueueGroup.Properties.IsVirtual, true).Load();
                    pagedList.SortByColumnName = QueueGroup.Properties.Name.FieldName;
                    AddColumn(pagedList, QueueGroup.Properties.Name, true);
                    AddColumn(pagedList, QueueGroup.Properties.Reporting, true);
                    if (pagedEntityDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        mCheckedItemIDListForVoice = new List<Guid>();
                        QueueGroup virtualQueueGroup =
                            EntityMembership<QueueGroup, QueueBase, QueueCollection>.GetByID(pagedList.CheckedEntities[0]);
                        // The chosen group's members are loaded so that every member queue ID can
                        // be queued for AssociateVoiceQueue.
                        virtualQueueGroup.LoadMembers();
                        mCheckedItemIDListForVoice.AddRange(virtualQueueGroup.Members.Cast<QueueBase>().Select(queue => queue.ID));
                        mActivity = BackgroundWorkerActivitiy.VoiceAssociation;
                        DataSource.SetMemberPropertyHasChanged();
                        SetupBackgroundWorker();    
                    }
                }
            }
        }

        private void CustomSplitButtonVoiceAssociationLinkCLicked(object sender, System.EventArgs args)
        {
            // The member and non-member lists are loaded first because the dialog's query reads
            // NonMemberQueuesVoice.
            DataSource.LoadAllMediaTypeMembers();
            DataSource.LoadAllMediaTypeNonMembers();

            using (
                PagedEntityDialog pagedEntityDialog =
                    new PagedEntityDialog(YourSiteExplorer.Properties.Resources.SelectAQueue))
            {
                var pagedList = pagedEntityDialog.PagedList;
                pagedList.AllowMultiSelect = false;
                var mediaService = LookUpManager.MediaServerHistoricalOnly.Where(mediaServer => mediaServer.IsHistorical).Select(mediaServer => mediaServer.ID);
                // Offers single-selection choices among queues that are real-time, active, voice
                // non-members of this group, and not on a media server from the historical-only
                // lookup.
                pagedList.DataSource =
                    new QueueCollection().WhereIsRealTime().WhereIsActive()
                        .WhereIn(QueueBase.Properties.ID, (from queue in DataSource.NonMemberQueuesVoice select queue.ID))
                        .WhereNotIn(QueueBase.Properties.MediaServerRefId, mediaService);
                pagedList.SortByColumnName = QueueBase.Properties.Name.FieldName;
                AddColumn(pagedList, QueueBase.Properties.Name, true);
                AddColumn(pagedList, QueueBase.Properties.Reporting, true);
                var groupingFilteredList = pagedList.GroupingFilteredList;
                // The media server lookup cell model is registered in this dialog grid only if the
                // key is not already there. Its choices come from voice-only media servers.
                if (!groupingFilteredList.Grid.TableModel.CellModels.ContainsKey(mMediaServerLookUp))
                {
                    groupingFilteredList.Grid.TableModel.CellModels.Add(mMediaServerLookUp,
                        new EntityCollectionLookupCellModel<MediaServerCollection, MediaServerBase>(
                            groupingFilteredList.Grid.TableModel,
                            new MediaServerCollection().WhereIsVoiceOnly()));
                }

                // A read-only media server column is rendered through that lookup cell model, so
                // the dialog shows the server for each queue; filtering is off for it.
                AddColumn(QueueBase.Properties.MediaServerRefId.Name,
                    YourSiteExplorer.Properties.Resources.MediaServer, pagedList.GroupingFilteredList,
                    mMediaServerLookUp, false);

                if (pagedEntityDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The single chosen ID becomes a one-element list, so AssociateVoiceQueue
                    // handles this case the same way as the virtual-group case.
                    mCheckedItemIDListForVoice = new List<Guid>() { pagedList.CheckedEntities[0] };
                    mActivity = BackgroundWorkerActivitiy.VoiceAssociation;
                    DataSource.SetMemberPropertyHasChanged();
                    SetupBackgroundWorker();
                }
            }
        }

        private void CustomSplitButtonVoiceQueueEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // First throws if no member has the clicked item's tag. A queue with no unsaved
            // changes is re-read from storage so the dialog shows current data; a dirty queue is
            // edited as it is, keeping its pending changes.
            QueueBase selectedMCQueue =
                DataSource.Members.First(q => q.ID == args.ItemTag);
            if (!selectedMCQueue.IsDirty)
            {
                selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
            }

            DataPageBase propertyPage;
            // Uses the same license test as SetupCreateVoiceQueue to choose between the voice and
            // SIP queue pages.
            if (LicenseInfo.IsLicensedForElderixCC)
            {
                propertyPage = new VoiceQueuePage();
            }
            else
            {
                propertyPage = new SIPQueuePage();
            }
            // Store is off when the group itself is new.
            using (PropertyForm propertyDialog = new PropertyForm(Properties.Resources.Queue, propertyPage,
                    selectedMCQueue) {EnabledForWorkflowEditing = true, Store = !DataSource.IsNew})
            {
                var result = propertyDialog.ShowDialog();
                // Any result other than Cancel re-reads the queue and passes it to Members.Swap,
                // so the group holds the reloaded instance.
                if (result != DialogResult.Cancel)
                {
                    selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
                    DataSource.Members.Swap(selectedMCQueue);
                }
            }
            // Runs whatever the dialog result, so the menu shows the queue's current state.
            UpdateMemberNonMemberQueueCollection();
        }

        /// <summary>
        /// Removes the group's current voice members, reloads the group for the reason given
        /// inline, then adds mSelectedQueue. The reload has to stay between the removal and the
        /// addition.
        /// </summary>
        private void CreateVoiceQueue(QueueGroup queueGroup)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            // ToArray copies the list before RemoveFromGroup runs.
            queueGroup.RemoveFromGroup(queueGroup.MemberQueuesVoice.ToArray());
            queueGroup.Reload(); //must reload, so membership does not contain itself!
            queueGroup.AddToGroup(mSelectedQueue);
        }

        /// <summary>
        /// For each chosen ID that is a voice non-member of this group, the current voice members
        /// are removed and that queue is added. An ID that is not among the non-members, such as a
        /// queue already in this group, is skipped, which leaves the group unchanged for that ID.
        /// </summary>
        private void AssociateVoiceQueue(QueueGroup queueGroup)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            foreach (var itemId in mCheckedItemIDListForVoice)
            {
                var checkedQueue =
                    queueGroup.NonMemberQueuesVoice.FirstOrDefault(
                        queue => queue.ID == itemId);
                if (checkedQueue != null)
                {
                    queueGroup.RemoveFromGroup(queueGroup.MemberQueuesVoice.ToArray());
                    queueGroup.AddToGroup(checkedQueue);
                }
            }
        }

        /// <summary>
        /// Sets IsRealTime and IsMitaiEnabled to the same value on every voice member. Nothing is
        /// saved here.
        /// </summary>
        private static void ChangeRealTimeForVoiceQueues(QueueGroup queueGroup, bool isRealTime)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            queueGroup.MemberQueuesVoice.ToList().ForEach(queue =>
            {
                queue.IsRealTime = isRealTime;
                queue.IsMitaiEnabled = isRealTime;
            });
        }
        #endregion

        #region Chat
        private void CustomSplitButtonChatCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // Same flow as the voice handler, except that creation goes through
            // SetupCreateMccQueue(NodeTypes.chat), and CollectionUtil.IsNullOrEmpty treats a null
            // member list as empty.
            if (args.action == CustomSplitButtonAction.CreateUsingItem)
            {
                if (CollectionUtil.IsNullOrEmpty(DataSource.MemberQueuesChat))
                {
                    SetupCreateMccQueue(NodeTypes.chat);
                    return;
                }
                mActivity = BackgroundWorkerActivitiy.ChatMakeRealTime;
            }
            else if (args.action == CustomSplitButtonAction.MakeHistorical)
                mActivity = BackgroundWorkerActivitiy.ChatMakeHistorical;
            else
                return;
            DataSource.SetMemberPropertyHasChanged();
            SetupBackgroundWorker();
        }

        private void CustomSplitButtonChatNewLinkClicked(object sender, System.EventArgs args)
        {
            // Always opens the chat create dialog; CreateMccQueue later replaces any existing chat
            // member.
            SetupCreateMccQueue(NodeTypes.chat);
        }

        private void CustomSplitButtonChatAssociationLinkCLicked(object sender, System.EventArgs args)
        {
            // Loads the lists first because the query below reads NonMemberQueuesChat.
            DataSource.LoadAllMediaTypeMembers();
            DataSource.LoadAllMediaTypeNonMembers();
            using (
                PagedEntityDialog pagedEntityDialog =
                    new PagedEntityDialog(YourSiteExplorer.Properties.Resources.SelectAQueue))
            {
                var pagedList = pagedEntityDialog.PagedList;
                pagedList.AllowMultiSelect = false;
                var historicMediaServers = new List<Guid>(LookUpManager.MediaServerHistoricalOnly.Select(mediaServer => mediaServer.ID));
                // Unlike the other association dialogs, this query filters IsRealTime with a plain
                // Where and applies no WhereIsActive filter. It excludes queues whose media server
                // ID is in the historical-only lookup.
                pagedList.DataSource =
                    new QueueCollection()
                        .WhereIn(QueueBase.Properties.ID, (from q in DataSource.NonMemberQueuesChat select q.ID))
                        .WhereNotIn(QueueBase.Properties.MediaServerRefId, historicMediaServers)
                        .Where(QueueBase.Properties.IsRealTime, true);
                pagedList.SortByColumnName = QueueBase.Properties.Name.FieldName;
                AddColumn(pagedList, QueueBase.Properties.Name, true);
                AddColumn(pagedList, QueueGroup.Properties.Reporting, true);

                if (pagedEntityDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The ID goes into the shared mCheckedItemIdForMcc field, which
                    // AssociateChatQueue reads on the worker thread.
                    mCheckedItemIdForMcc = pagedList.CheckedEntities[0];
                    mActivity = BackgroundWorkerActivitiy.ChatAssociation;
                    DataSource.SetMemberPropertyHasChanged();
                    SetupBackgroundWorker();
                }
            }
        }

        private void CustomSplitButtonChatQueueEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // Same edit flow as voice, using ChatQueuePage. The only difference is that the menu
            // refresh happens inside the using block.
            QueueBase selectedMCQueue =
                DataSource.Members.First(queueBase => queueBase.ID == args.ItemTag);
            if (!selectedMCQueue.IsDirty)
            {
                selectedMCQueue =  EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
            }

            var propertyPage = new ChatQueuePage();

            using (PropertyForm propertyDialog = new PropertyForm(Properties.Resources.Queue, propertyPage,
                    selectedMCQueue) { EnabledForWorkflowEditing = true, Store = !DataSource.IsNew })
            {
                var result = propertyDialog.ShowDialog();
                if (result != DialogResult.Cancel)
                {
                    selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
                    DataSource.Members.Swap(selectedMCQueue);
                }
                UpdateMemberNonMemberQueueCollection();
            }
        }

        /// <summary>
        /// The group's chat members are replaced by the chosen queue only when that queue is one of
        /// the group's chat non-members; otherwise the group is left unchanged.
        /// </summary>
        private void AssociateChatQueue(QueueGroup queueGroup)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            var checkedQueue =
                queueGroup.NonMemberQueuesChat.FirstOrDefault(
                    queue => queue.ID == mCheckedItemIdForMcc);
            if (checkedQueue != null)
            {
                queueGroup.RemoveFromGroup(queueGroup.MemberQueuesChat.ToArray());
                queueGroup.AddToGroup(checkedQueue);
            }
        }

        /// <summary>
        /// Same rule as the voice version, applied to the chat members.
        /// </summary>
        private static void ChangeRealTimeForChatQueues(QueueGroup queueGroup, bool isRealTime)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            queueGroup.MemberQueuesChat.ToList().ForEach(queue =>
            {
                queue.IsRealTime = isRealTime;
                queue.IsMitaiEnabled = isRealTime;
            });
        }
        #endregion

        #region email
        private void CustomSplitButtonEmailCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // Email counterpart of the chat handler: creation when the group has no email queue,
            // otherwise a real-time or historical change on the existing email members.
            if (args.action == CustomSplitButtonAction.CreateUsingItem)
            {
                if (CollectionUtil.IsNullOrEmpty(DataSource.MemberQueuesEmail))
                {
                    SetupCreateMccQueue(NodeTypes.email);
                    return;
                }
                mActivity = BackgroundWorkerActivitiy.EmailMakeRealTime;
            } else if (args.action == CustomSplitButtonAction.MakeHistorical)
                mActivity = BackgroundWorkerActivitiy.EmailMakeHistorical;
            else
                return;
            DataSource.SetMemberPropertyHasChanged();
            SetupBackgroundWorker();
        }

        private void CustomSplitButtonEmailNewLinkClicked(object sender, System.EventArgs args)
        {
            // Always opens the email create dialog.
            SetupCreateMccQueue(NodeTypes.email);
        }

        /// <summary>
        /// Public entry point for creating a chat, email, SMS or open media queue; any other
        /// NodeTypes value makes CreateNewMccQueue throw. The steps run in a fixed order: create
        /// the queue, copy from the voice queue (which may save a workflow and stage agent groups),
        /// build the page, show the dialog. On OK the agent groups and the queue are saved here,
        /// and the worker only adds the queue to the groups.
        /// </summary>
        public void SetupCreateMccQueue(NodeTypes mediaType)
        {
            mSelectedQueue = CreateNewMccQueue(mediaType);
            mSelectedQueue.RoutingEditable = true;
            CreateMccQueueFromVoiceQueue(mediaType);
            DataPageBase propertyPage = CreateMccQueuePage(mediaType);
            using (PropertyForm propertyDialog = new PropertyForm(Properties.Resources.Queue, propertyPage,
                    mSelectedQueue) { EnabledForWorkflowEditing = true, Store = !DataSource.IsNew })
            {
                if (propertyDialog.ShowDialog() == DialogResult.OK)
                {
                    SaveNewMccQueue();
                    mActivity = GetMccQueueCreationActivity(mediaType);
                    DataSource.SetMemberPropertyHasChanged();
                    SetupBackgroundWorker();
                }
                else
                {
                    // A queue that references an in-queue workflow at this point had it saved by
                    // CreateMccQueueFromVoiceQueue, and it is deleted on cancel. The staged agent
                    // groups were never saved and need no undo.
                    if (mSelectedQueue.FKInQueueRoutingWorkflow != Guid.Empty)
                    {
                        // Ensure to delete the in queue workflow generated
                        Callflow.GetByID(mSelectedQueue.FKInQueueRoutingWorkflow).Delete();
                    }
                    UpdateMemberNonMemberQueueCollection();
                }
            }
        }

        /// <summary>
        /// Maps the four media types to their property pages. Any other value, voice included,
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private QueuePageBase CreateMccQueuePage(NodeTypes mediaType)
        {
            QueuePageBase basePage;
            switch (mediaType)
            {
                case NodeTypes.email:
                    basePage = new EmailQueuePage();
                    break;
                case NodeTypes.chat:
                    basePage = new ChatQueuePage();
                    break;
                case NodeTypes.openmedia:
                    basePage = new OpenMediaQueuePage();
                    break;
                case NodeTypes.sms:
                    basePage = new SMSQueuePage();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mediaType");
            }
            return basePage;
        }

        /// <summary>
        /// Maps a media type to the Create activity the worker should run. Its four cases have to
        /// stay in step with CreateNewMccQueue and CreateMccQueuePage.
        /// </summary>
        private static BackgroundWorkerActivitiy GetMccQueueCreationActivity(NodeTypes mediaType)
        {
            BackgroundWorkerActivitiy activity;
            switch (mediaType)
            {
                case NodeTypes.email:
                    activity = BackgroundWorkerActivitiy.EmailCreate;
                    break;
                case NodeTypes.openmedia:
                    activity = BackgroundWorkerActivitiy.OpenMediaCreate;
                    break;
                case NodeTypes.sms:
                    activity = BackgroundWorkerActivitiy.SMSCreate;
                    break;
                case NodeTypes.chat:
                    activity = BackgroundWorkerActivitiy.ChatCreate;
                    break;
                default:
                    throw new InvalidEnumArgumentException("mediaType", (int) mediaType, typeof (NodeTypes));
            }
            return activity;
        }

        /// <summary>
        /// Returns a new queue object of the class that matches the media type. Nothing is saved
        /// until SaveNewMccQueue runs.
        /// </summary>
        private static QueueBase CreateNewMccQueue(NodeTypes mediaType)
        {
            QueueBase mccQueue;
            switch (mediaType)
            {
                case NodeTypes.email:
                    mccQueue = EmailQueue.New();
                    break;
                case NodeTypes.openmedia:
                    mccQueue = OpenMediaQueue.New();
                    break;
                case NodeTypes.sms:
                    mccQueue = SMSQueue.New();
                    break;
                case NodeTypes.chat:
                    mccQueue = ChatQueue.New();
                    break;
                default:
                    throw new InvalidEnumArgumentException("mediaType", (int) mediaType, typeof (NodeTypes));
            }
            return mccQueue;
        }

        private void CustomSplitButtonEmailAssociationLinkCLicked(object sender, System.EventArgs args)
        {
            // Loads the lists first because the query reads NonMemberQueuesEmail.
            DataSource.LoadAllMediaTypeMembers();
            DataSource.LoadAllMediaTypeNonMembers();
            using (
                PagedEntityDialog pagedEntityDialog =
                    new PagedEntityDialog(YourSiteExplorer.Properties.Resources.SelectAQueue))
            {
                var pagedList = pagedEntityDialog.PagedList;
                pagedList.AllowMultiSelect = false;
                var historicMediaServers = new List<Guid>(LookUpManager.MediaServerHistoricalOnly.Select(mediaServer => mediaServer.ID));
                // Uses the same filters as voice: real-time, active, email non-members of this
                // group, and not on a historical media server. This dialog has no media server
                // column.
                pagedList.DataSource =
                    new QueueCollection().WhereIsRealTime().WhereIsActive()
                        .WhereIn(QueueBase.Properties.ID, (from q in DataSource.NonMemberQueuesEmail select q.ID))
                        .WhereNotIn(QueueBase.Properties.MediaServerRefId, historicMediaServers);
                pagedList.SortByColumnName = QueueBase.Properties.Name.FieldName;
                AddColumn(pagedList, QueueBase.Properties.Name, true);
                AddColumn(pagedList, QueueGroup.Properties.Reporting, true);

                if (pagedEntityDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCheckedItemIdForMcc = pagedList.CheckedEntities[0];
                    mActivity = BackgroundWorkerActivitiy.EmailAssociation;
                    DataSource.SetMemberPropertyHasChanged();
                    SetupBackgroundWorker();
                }
            }
        }

        private void CustomSplitButtonEmailQueueEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // Same edit flow as chat, using EmailQueuePage.
            QueueBase selectedMCQueue =
                DataSource.Members.First(queueBase => queueBase.ID == args.ItemTag);
            if (!selectedMCQueue.IsDirty)
            {
                selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
            }

            var propertyPage = new EmailQueuePage();

            using (PropertyForm propertyDialog = new PropertyForm(Properties.Resources.Queue, propertyPage,
                    selectedMCQueue) { EnabledForWorkflowEditing = true, Store = !DataSource.IsNew })
            {
                var result = propertyDialog.ShowDialog();
                if (result != DialogResult.Cancel)
                {
                    selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
                    DataSource.Members.Swap(selectedMCQueue);
                }
                UpdateMemberNonMemberQueueCollection();
            }
        }

        /// <summary>
        /// Replaces the group's email members with the chosen queue, but only if that queue is one
        /// of its email non-members.
        /// </summary>
        private void AssociateEmailQueue(QueueGroup queueGroup)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            var checkedQueue =
                queueGroup.NonMemberQueuesEmail.FirstOrDefault(
                    queue => queue.ID == mCheckedItemIdForMcc);
            if (checkedQueue != null)
            {
                queueGroup.RemoveFromGroup(queueGroup.MemberQueuesEmail.ToArray());
                queueGroup.AddToGroup(checkedQueue);
            }
        }

        /// <summary>
        /// Same rule as the voice version, applied to the email members.
        /// </summary>
        private static void ChangeRealTimeForEmailQueues(QueueGroup queueGroup, bool isRealTime)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            queueGroup.MemberQueuesEmail.ToList().ForEach(queue =>
            {
                queue.IsRealTime = isRealTime;
                queue.IsMitaiEnabled = isRealTime;
            });
        }

        /// <summary>
        /// Shared create step for chat, email, SMS and open media. It removes the given media
        /// type's current members, reloads the group, then adds mSelectedQueue. mccQueueMembers is
        /// the list DoWork passed in, copied with ToArray before the reload.
        /// </summary>
        private void CreateMccQueue(QueueGroup queueGroup, QueueCollection mccQueueMembers)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            queueGroup.RemoveFromGroup(mccQueueMembers.ToArray());
            queueGroup.Reload(); //must reload, so membership does not contain itself!
            queueGroup.AddToGroup(mSelectedQueue);
        }

        /// <summary>
        /// Same rule as the voice version, applied to the open media members.
        /// </summary>
        private static void ChangeRealTimeForOpenMediaQueues(QueueGroup queueGroup, bool isRealTime)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            queueGroup.MemberQueuesOpenMedia.ToList().ForEach(queue =>
            {
                queue.IsRealTime = isRealTime;
                queue.IsMitaiEnabled = isRealTime;
            });
        }
        #endregion

        #region SMS

        private void CustomSplitButtonSmsCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // SMS counterpart of the chat handler, with SMSMakeRealTime and SMSMakeHistorical as
            // the worker activities.
            if (args.action == CustomSplitButtonAction.CreateUsingItem)
            {
                if (CollectionUtil.IsNullOrEmpty(DataSource.MemberQueuesSMS))
                {
                    SetupCreateMccQueue(NodeTypes.sms);
                    return;
                }
                mActivity = BackgroundWorkerActivitiy.SMSMakeRealTime;
            }
            else if (args.action == CustomSplitButtonAction.MakeHistorical)
                mActivity = BackgroundWorkerActivitiy.SMSMakeHistorical;
            else
                return;
            DataSource.SetMemberPropertyHasChanged();
            SetupBackgroundWorker();
        }

        #endregion

        #region Open Media
        private void CustomSplitButtonOpenMediaCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            // Open media counterpart of the chat handler, with OpenMediaMakeRealTime and
            // OpenMediaMakeHistorical as the worker activities.
            if (args.action == CustomSplitButtonAction.CreateUsingItem)
            {
                if (CollectionUtil.IsNullOrEmpty(DataSource.MemberQueuesOpenMedia))
                {
                    SetupCreateMccQueue(NodeTypes.openmedia);
                    return;
                }
                mActivity = BackgroundWorkerActivitiy.OpenMediaMakeRealTime;
            }
            else if (args.action == CustomSplitButtonAction.MakeHistorical)
                mActivity = BackgroundWorkerActivitiy.OpenMediaMakeHistorical;
            else
                return;
            DataSource.SetMemberPropertyHasChanged();
            SetupBackgroundWorker();
        }
 
        #endregion

        private void CustomSplitButtonSMSNewLinkClicked(object sender, System.EventArgs args)
        {
            // Always opens the SMS create dialog.
            SetupCreateMccQueue(NodeTypes.sms);
        }

        private void CustomSplitButtonOpenMediaNewLinkClicked(object sender, System.EventArgs args)
        {
            // Always opens the open media create dialog.
            SetupCreateMccQueue(NodeTypes.openmedia);
        }

        /// <summary>
        /// Single-selection choice among real-time, active SMS non-members of this group that are
        /// not on a historical media server. The ID is stored in mCheckedItemIdForMcc for
        /// AssociateSMSQueue.
        /// </summary>
        private void customSplitButtonSMS_AssociationLinkCLicked(object sender, System.EventArgs args)
        {
            DataSource.LoadAllMediaTypeMembers();
            DataSource.LoadAllMediaTypeNonMembers();
            using (
                PagedEntityDialog pagedEntityDialog =
                    new PagedEntityDialog(YourSiteExplorer.Properties.Resources.SelectAQueue))
            {
                var pagedList = pagedEntityDialog.PagedList;
                pagedList.AllowMultiSelect = false;
                var historicMediaServers = new List<Guid>(LookUpManager.MediaServerHistoricalOnly.Where(mediaServer => mediaServer.IsHistorical).Select(mediaServer => mediaServer.ID));
                pagedList.DataSource =
                    new QueueCollection().WhereIsRealTime().WhereIsActive()
                        .WhereIn(QueueBase.Properties.ID, (from queue in DataSource.NonMemberQueuesSMS select queue.ID))
                        .WhereNotIn(QueueBase.Properties.MediaServerRefId, historicMediaServers);
                pagedList.SortByColumnName = QueueBase.Properties.Name.FieldName;
                AddColumn(pagedList, QueueBase.Properties.Name, true);
                AddColumn(pagedList, QueueGroup.Properties.Reporting, true);

                if (pagedEntityDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCheckedItemIdForMcc = pagedList.CheckedEntities[0];
                    mActivity = BackgroundWorkerActivitiy.SMSAssociation;
                    DataSource.SetMemberPropertyHasChanged();
                    SetupBackgroundWorker();
                }
            }
        }

        /// <summary>
        /// Single-selection choice among real-time, active open media non-members of this group
        /// that are not on a historical media server. The ID is stored in mCheckedItemIdForMcc for
        /// AssociateOpenMediaQueue.
        /// </summary>
        private void customSplitButtonOpenMedia_AssociationLinkCLicked(object sender, System.EventArgs args)
        {
            DataSource.LoadAllMediaTypeMembers();
            DataSource.LoadAllMediaTypeNonMembers();
            using (
                PagedEntityDialog pagedEntityDialog =
                    new PagedEntityDialog(YourSiteExplorer.Properties.Resources.SelectAQueue))
            {
                var pagedList = pagedEntityDialog.PagedList;
                pagedList.AllowMultiSelect = false;
                var historicMediaServers = new List<Guid>(LookUpManager.MediaServerHistoricalOnly.Where(mediaServer => mediaServer.IsHistorical).Select(mediaServer => mediaServer.ID));
                pagedList.DataSource =
                    new QueueCollection().WhereIsRealTime().WhereIsActive()
                        .WhereIn(QueueBase.Properties.ID, (from queue in DataSource.NonMemberQueuesOpenMedia select queue.ID))
                        .WhereNotIn(QueueBase.Properties.MediaServerRefId, historicMediaServers);
                pagedList.SortByColumnName = QueueBase.Properties.Name.FieldName;
                AddColumn(pagedList, QueueBase.Properties.Name, true);
                AddColumn(pagedList, QueueGroup.Properties.Reporting, true);

                if (pagedEntityDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mCheckedItemIdForMcc = pagedList.CheckedEntities[0];
                    mActivity = BackgroundWorkerActivitiy.OpenMediaAssociation;
                    DataSource.SetMemberPropertyHasChanged();
                    SetupBackgroundWorker();
                }
            }
        }

        /// <summary>
        /// Same edit flow as chat, using SMSQueuePage.
        /// </summary>
        private void CustomSplitButtonSmsQueueEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            QueueBase selectedMCQueue =
                DataSource.Members.First(queueBase => queueBase.ID == args.ItemTag);
            if (!selectedMCQueue.IsDirty)
            {
                selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
            }

            var propertyPage = new SMSQueuePage();

            using (PropertyForm propertyDialog = new PropertyForm(Properties.Resources.Queue, propertyPage,
                    selectedMCQueue) { EnabledForWorkflowEditing = true, Store = !DataSource.IsNew })
            {
                var result = propertyDialog.ShowDialog();
                if (result != DialogResult.Cancel)
                {
                    selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
                    DataSource.Members.Swap(selectedMCQueue);
                }
                UpdateMemberNonMemberQueueCollection();
            }
        }

        /// <summary>
        /// Same edit flow as chat, using OpenMediaQueuePage.
        /// </summary>
        private void CustomSplitButtonOpenMediaQueueEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs args)
        {
            QueueBase selectedMCQueue =
                DataSource.Members.First(queueBase => queueBase.ID == args.ItemTag);
            if (!selectedMCQueue.IsDirty)
            {
                selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
            }

            var propertyPage = new OpenMediaQueuePage();

            using (PropertyForm propertyDialog = new PropertyForm(Properties.Resources.Queue, propertyPage,
                    selectedMCQueue) { EnabledForWorkflowEditing = true, Store = !DataSource.IsNew })
            {
                var result = propertyDialog.ShowDialog();
                if (result != DialogResult.Cancel)
                {
                    selectedMCQueue = EntityMembership<QueueBase, QueueMember, QueueMemberCollection>.GetByID(selectedMCQueue.ID);
                    DataSource.Members.Swap(selectedMCQueue);
                }
                UpdateMemberNonMemberQueueCollection();
            }
        }

        /// <summary>
        /// Replaces the SMS members with the chosen queue only when that queue is one of the
        /// group's SMS non-members.
        /// </summary>
        private void AssociateSMSQueue(QueueGroup queueGroup)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            var checkedQueue =
                queueGroup.NonMemberQueuesSMS.FirstOrDefault(
                    queue => queue.ID == mCheckedItemIdForMcc);
            if (checkedQueue != null)
            {
                queueGroup.RemoveFromGroup(queueGroup.MemberQueuesSMS.ToArray());
                queueGroup.AddToGroup(checkedQueue);
            }
        }

        /// <summary>
        /// Replaces the open media members with the chosen queue only when that queue is one of the
        /// group's open media non-members.
        /// </summary>
        private void AssociateOpenMediaQueue(QueueGroup queueGroup)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            var checkedQueue =
                queueGroup.NonMemberQueuesOpenMedia.FirstOrDefault(
                    queue => queue.ID == mCheckedItemIdForMcc);
            if (checkedQueue != null)
            {
                queueGroup.RemoveFromGroup(queueGroup.MemberQueuesOpenMedia.ToArray());
                queueGroup.AddToGroup(checkedQueue);
            }
        }

        /// <summary>
        /// Same rule as the voice version, applied to the SMS members.
        /// </summary>
        private static void ChangeRealTimeForSmsQueues(QueueGroup queueGroup, bool isRealTime)
        {
            queueGroup.LoadAllMediaTypeMembers();
            queueGroup.LoadAllMediaTypeNonMembers();
            queueGroup.MemberQueuesSMS.ToList().ForEach(queue =>
            {
                queue.IsRealTime = isRealTime;
                queue.IsMitaiEnabled = isRealTime;
            });
        }

        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base page
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the labels, text boxes, media group box and five split buttons, and applies the
        /// localized layout from this page's resource file. It configures the inherited membership
        /// grids, header and panels, places the buttons in groupBoxMediaType inside
        /// flowLayoutPanel1, and puts the name and reporting fields in tableLayoutPanel1. Each
        /// split button has AllowCreation, AllowAssociation and AllowOnlyOneItem set, and the
        /// constructor replaces the DeviceName values set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueGroupPage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelReporting = new System.Windows.Forms.Label();
            this.textBoxReporting = new System.Windows.Forms.TextBox();
            this.groupBoxMediaType = new System.Windows.Forms.GroupBox();
            this.customSplitButtonSMS = new YourSiteExplorer.Controls.CustomSplitButton();
            this.customSplitButtonEmail = new YourSiteExplorer.Controls.CustomSplitButton();
            this.customSplitButtonChat = new YourSiteExplorer.Controls.CustomSplitButton();
            this.customSplitButtonVoice = new YourSiteExplorer.Controls.CustomSplitButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.customSplitButtonOpenMedia = new YourSiteExplorer.Controls.CustomSplitButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.groupBoxMediaType.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.TabStop = false;
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
            this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
            this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            // 
            // dualGridMembershipControl.GridNonMembers
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridNonMembers.AutoScroll")));
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            // 
            // dualGridMembershipControl
            // 
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.TabStop = false;
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            this.panelContentContainer.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.tabControlAdv, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Name = "labelReporting";
            // 
            // textBoxReporting
            // 
            resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
            this.textBoxReporting.Name = "textBoxReporting";
            // 
            // groupBoxMediaType
            // 
            this.groupBoxMediaType.Controls.Add(this.customSplitButtonOpenMedia);
            this.groupBoxMediaType.Controls.Add(this.customSplitButtonSMS);
            this.groupBoxMediaType.Controls.Add(this.customSplitButtonEmail);
            this.groupBoxMediaType.Controls.Add(this.customSplitButtonChat);
            this.groupBoxMediaType.Controls.Add(this.customSplitButtonVoice);
            resources.ApplyResources(this.groupBoxMediaType, "groupBoxMediaType");
            this.groupBoxMediaType.Name = "groupBoxMediaType";
            this.groupBoxMediaType.TabStop = false;
            // 
            // customSplitButtonSMS
            // 
            this.customSplitButtonSMS.AllowAssociation = true;
            this.customSplitButtonSMS.AllowCreation = true;
            this.customSplitButtonSMS.AllowOnlyOneItem = true;
            this.customSplitButtonSMS.ButtonEnabled = true;
            this.customSplitButtonSMS.ButtonText = "SMS";
            this.customSplitButtonSMS.CollectionForContextMenu = null;
            this.customSplitButtonSMS.ContextMenuHeaderText = "";
            this.customSplitButtonSMS.CustomAssosiateLinkList = null;
            this.customSplitButtonSMS.DeviceName = "sms queue";
            this.customSplitButtonSMS.ImageContextmenuHistorical = null;
            this.customSplitButtonSMS.ImageContextmenuRealtime = null;
            this.customSplitButtonSMS.ImageMain = global::YourSiteExplorer.Properties.Resources.pda_write32x32;
            this.customSplitButtonSMS.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonSMS, "customSplitButtonSMS");
            this.customSplitButtonSMS.Name = "customSplitButtonSMS";
            this.customSplitButtonSMS.Node = jaltaRen.Lookup.NodeTypes.openmedia;
            this.customSplitButtonSMS.ShowCollectionItems = true;
            this.customSplitButtonSMS.ShowOnlyDelete = false;
            this.customSplitButtonSMS.ToolTipText = "";
            // 
            // customSplitButtonEmail
            // 
            this.customSplitButtonEmail.AllowAssociation = true;
            this.customSplitButtonEmail.AllowCreation = true;
            this.customSplitButtonEmail.AllowOnlyOneItem = true;
            this.customSplitButtonEmail.ButtonEnabled = true;
            this.customSplitButtonEmail.ButtonText = "Email";
            this.customSplitButtonEmail.CollectionForContextMenu = null;
            this.customSplitButtonEmail.ContextMenuHeaderText = "";
            this.customSplitButtonEmail.CustomAssosiateLinkList = null;
            this.customSplitButtonEmail.DeviceName = "email queue";
            this.customSplitButtonEmail.ImageContextmenuHistorical = null;
            this.customSplitButtonEmail.ImageContextmenuRealtime = null;
            this.customSplitButtonEmail.ImageMain = global::YourSiteExplorer.Properties.Resources.mail32x32;
            this.customSplitButtonEmail.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonEmail, "customSplitButtonEmail");
            this.customSplitButtonEmail.Name = "customSplitButtonEmail";
            this.customSplitButtonEmail.Node = jaltaRen.Lookup.NodeTypes.email;
            this.customSplitButtonEmail.ShowCollectionItems = true;
            this.customSplitButtonEmail.ShowOnlyDelete = false;
            this.customSplitButtonEmail.ToolTipText = "";
            // 
            // customSplitButtonChat
            // 
            this.customSplitButtonChat.AllowAssociation = true;
            this.customSplitButtonChat.AllowCreation = true;
            this.customSplitButtonChat.AllowOnlyOneItem = true;
            this.customSplitButtonChat.ButtonEnabled = true;
            this.customSplitButtonChat.ButtonText = "Chat";
            this.customSplitButtonChat.CollectionForContextMenu = null;
            this.customSplitButtonChat.ContextMenuHeaderText = "";
            this.customSplitButtonChat.CustomAssosiateLinkList = null;
            this.customSplitButtonChat.DeviceName = "chat queue";
            this.customSplitButtonChat.ImageContextmenuHistorical = null;
            this.customSplitButtonChat.ImageContextmenuRealtime = null;
            this.customSplitButtonChat.ImageMain = global::YourSiteExplorer.Properties.Resources.message32x32;
            this.customSplitButtonChat.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonChat, "customSplitButtonChat");
            this.customSplitButtonChat.Name = "customSplitButtonChat";
            this.customSplitButtonChat.Node = jaltaRen.Lookup.NodeTypes.chat;
            this.customSplitButtonChat.ShowCollectionItems = true;
            this.customSplitButtonChat.ShowOnlyDelete = false;
            this.customSplitButtonChat.ToolTipText = "";
            // 
            // customSplitButtonVoice
            // 
            this.customSplitButtonVoice.AllowAssociation = true;
            this.customSplitButtonVoice.AllowCreation = true;
            this.customSplitButtonVoice.AllowOnlyOneItem = true;
            this.customSplitButtonVoice.ButtonEnabled = true;
            this.customSplitButtonVoice.ButtonText = "Voice";
            this.customSplitButtonVoice.CollectionForContextMenu = null;
            this.customSplitButtonVoice.ContextMenuHeaderText = "";
            this.customSplitButtonVoice.CustomAssosiateLinkList = null;
            this.customSplitButtonVoice.DeviceName = "voice queue";
            this.customSplitButtonVoice.ImageContextmenuHistorical = null;
            this.customSplitButtonVoice.ImageContextmenuRealtime = null;
            this.customSplitButtonVoice.ImageMain = global::YourSiteExplorer.Properties.Resources.headset32x32;
            this.customSplitButtonVoice.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonVoice, "customSplitButtonVoice");
            this.customSplitButtonVoice.Name = "customSplitButtonVoice";
            this.customSplitButtonVoice.Node = default(jaltaRen.Lookup.NodeTypes);
            this.customSplitButtonVoice.ShowCollectionItems = true;
            this.customSplitButtonVoice.ShowOnlyDelete = false;
            this.customSplitButtonVoice.ToolTipText = "";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBoxMediaType);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelReporting, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxReporting, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // customSplitButtonOpenMedia
            // 
            this.customSplitButtonOpenMedia.AllowAssociation = true;
            this.customSplitButtonOpenMedia.AllowCreation = true;
            this.customSplitButtonOpenMedia.AllowOnlyOneItem = true;
            this.customSplitButtonOpenMedia.ButtonEnabled = true;
            this.customSplitButtonOpenMedia.ButtonText = "Open Media";
            this.customSplitButtonOpenMedia.CollectionForContextMenu = null;
            this.customSplitButtonOpenMedia.ContextMenuHeaderText = "";
            this.customSplitButtonOpenMedia.CustomAssosiateLinkList = null;
            this.customSplitButtonOpenMedia.DeviceName = "open media queue";
            this.customSplitButtonOpenMedia.ImageContextmenuHistorical = null;
            this.customSplitButtonOpenMedia.ImageContextmenuRealtime = null;
            this.customSplitButtonOpenMedia.ImageMain = global::YourSiteExplorer.Properties.Resources.OpenMedia32x32;
            this.customSplitButtonOpenMedia.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonOpenMedia, "customSplitButtonOpenMedia");
            this.customSplitButtonOpenMedia.Name = "customSplitButtonOpenMedia";
            this.customSplitButtonOpenMedia.Node = jaltaRen.Lookup.NodeTypes.openmedia;
            this.customSplitButtonOpenMedia.ShowCollectionItems = true;
            this.customSplitButtonOpenMedia.ShowOnlyDelete = false;
            this.customSplitButtonOpenMedia.ToolTipText = "";
            // 
            // QueueGroupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QueueGroupPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.groupBoxMediaType.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
