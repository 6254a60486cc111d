/*
 * Runs a wizard that turns each selected queue into a unified queue group and creates chat, email,
 * SMS or open media queues beside it. The media buttons and check boxes set flags on the UI
 * thread. The Create button then starts a background worker whose DoWork checks every queue,
 * optionally creates one reporting queue group, and then, per queue, finds or creates the unified
 * group, adds the new media queues to it and gives them the source queue's agent groups and a
 * default in-queue workflow. The helpers share mCurrentQueue, mUnifiedQueueGroup and
 * mReportingQueueGroup, so they must run in that order. RunWorkerCompleted refreshes the active
 * tab and always closes the dialog.
 */
using Csla;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Lookup;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Utils;
using jaltaRen.Framework.Common.Utils;

namespace YourSiteExplorer.Dialogs
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Dialog that creates media queues for the selected queues and associates them
    /// in unified queue groups.
    /// </summary>
    public class SelectQueueTypeForCreation : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Queues chosen by the caller; DoWork and verifySelectedQueues cast each item to
        /// QueueBase, so any other item type throws.
        /// </summary>
        private readonly IList mQueueList;

        // Creation flags
        private bool mCreateChatQueue = false;
        private bool mCreateEmailQueue = false;
        private bool mCreateSMSQueue = false;
        private bool mCreateOpenMediaQueue = false;
        /// <summary>
        /// Set from the check box in buttonCreate_Click and never cleared, so DoWork reads it only
        /// after Create is pressed.
        /// </summary>
        private bool mCreateReportingQueueGroup = false;
        /// <summary>
        /// True only after createReportingQueueGroup has saved a new group; every add to the
        /// reporting group checks this flag first.
        /// </summary>
        private bool mSuccessfulCreationOfReportingQueueGroup = false;

        /// <summary>
        /// Set when the entered reporting number already belongs to a queue group;
        /// RunWorkerCompleted then shows a warning, and no queue is added to any reporting group.
        /// </summary>
        private bool mReportingQueueGroupWithReportingNumberExist = false;

        // Group variables
        private QueueGroup mUnifiedQueueGroup;
        /// <summary>
        /// Assigned only when a new reporting group is created; when the flag above is false it is
        /// never read.
        /// </summary>
        private QueueGroup mReportingQueueGroup;
        /// <summary>
        /// Queue being processed in the DoWork loop; the create-and-associate helpers read its
        /// name, reporting number, business hours and members instead of taking it as an argument.
        /// </summary>
        private QueueBase mCurrentQueue;

        // Reporting information fields
        private int mEmployeeMccLicenseRemaining;

        //Reporting number 
        private int mReportingNumberForReportingQueueGroup;

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvChat;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvEmail;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvSMS;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonCreate;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonCancel;
        private System.Windows.Forms.CheckBox checkBoxCreateAgents;
        private System.Windows.Forms.CheckBox checkBoxCreateReportingQueueGroup;
        private System.Windows.Forms.Label labelReportingNumber;
        /// <summary>
        /// Read only when the reporting check box is checked, and only when Create is pressed.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox integerTextBoxReporting;
        private Syncfusion.Windows.Forms.ButtonAdv buttonAdvOpenMedia;

        /// <summary>
        /// Creates the dialog for the given queues.
        /// </summary>
        public SelectQueueTypeForCreation(IList pQueueList)
        {
            // The progress bar is hidden until disableUIForExecution shows it once work starts.
            InitializeComponent();
            progressBar.Visible = false;
            mQueueList = pQueueList;

            // A media button is left disabled when no server of its type exists, so its flag can
            // never become true.
            EnableMediaServerPushButtons();

            //Get the available license count for both unified and reporting queue Groups
            mEmployeeMccLicenseRemaining = LicenseTracker.Get().GetLicenseInformation().GetAllocation().RemainingMCCEmployeeLicenses;

        }
        #region Events


        /// <summary>
        /// A push button toggles between pushed and raised on each click, so the flag follows the
        /// button's state after the click rather than flipping on its own.
        /// </summary>
        private void buttonAdvChat_Click(object sender, EventArgs e)
        {
            mCreateChatQueue = buttonAdvChat.State == Syncfusion.Windows.Forms.ButtonAdvState.Pushed;
        }

        private void buttonAdvEmail_Click(object sender, EventArgs e)
        {
            mCreateEmailQueue = buttonAdvEmail.State == Syncfusion.Windows.Forms.ButtonAdvState.Pushed;
        }

        private void buttonAdvSMS_Click(object sender, EventArgs e)
        {
            mCreateSMSQueue = buttonAdvSMS.State == Syncfusion.Windows.Forms.ButtonAdvState.Pushed;
        }

        private void buttonAdvOpenMedia_Click(object sender, EventArgs e)
        {
            mCreateOpenMediaQueue = buttonAdvOpenMedia.State == Syncfusion.Windows.Forms.ButtonAdvState.Pushed;
        }
        /// <summary>
        /// Runs on the UI thread; every value DoWork needs from the controls is copied into fields
        /// here before the worker starts.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Disable Window user interface
            disableUIForExecution();

            if (checkBoxCreateReportingQueueGroup.Checked)
            {
                mCreateReportingQueueGroup = true;
                // IntegerValue is a long and is cast to int; createReportingQueueGroup compares
                // the number as a string, so 5000 is looked up as "5000".
                mReportingNumberForReportingQueueGroup = (int)integerTextBoxReporting.IntegerValue;
            }

            // Start the asynchronous operation.
            backgroundWorker.RunWorkerAsync();
        }
        private void checkBoxCreateReportingQueueGroup_CheckedChanged(object sender, EventArgs e)
        {
            // The label and the number box are shown or hidden together with the check box's
            // state.
            labelReportingNumber.Visible = integerTextBoxReporting.Visible = checkBoxCreateReportingQueueGroup.Checked;

        }
        #endregion

        #region BackgroundWorker Events
        /// <summary>
        /// Runs on the worker thread. One pass handles every selected queue, and a failure on one
        /// queue is logged without stopping the others.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Logger.Log(Level.INFO, "-------- MCC SETUP WIZARD BEGINS --------");

            // before begining processing tasks , check for invalid Queues
            if (!verifySelectedQueues())
            {
                // Returning early still raises RunWorkerCompleted, which refreshes the view and
                // closes the dialog after the error box.
                return;
            }
            Logger.Log(Level.INFO, "Create Reporting Queue Group Selection option was selected -> " + mCreateReportingQueueGroup.ToString());

            // Create Reporting Queue Group First to link MCC queues to Reporting Queue Group
            if (mCreateReportingQueueGroup)
            {
                // Runs once before the loop so each queue and each new media queue can be added to
                // the same reporting group inside the loop.
                createReportingQueueGroup();
            }

            // iterate through all queues and create a unified queue , chat queue, email queue, sms
            // queue, reporting queue group and association among the entities
            foreach (QueueBase queue in mQueueList)
            {
                // Per-queue try: an exception anywhere below skips the rest of this queue only.
                try
                {
                    // Create new unified or reporting queue group seperate for each queue. 
                    // This is done to handle situation if a user creates multiple queue, and selected 
                    // more than one MCC media (e.g. email, chat etc.) As multiple MCC Queues 
                    // can only be liked to one unified queue, therefore we need to create new
                    Guid unifiedQueueGroupRefID = Guid.Empty;

                    mCurrentQueue = (QueueBase)queue;

                    Logger.Log(Level.INFO, "Start working on queue -> " + mCurrentQueue.Name);

                    if (mSuccessfulCreationOfReportingQueueGroup)
                    {
                        Logger.Log(Level.INFO, " Adding selected queue -> " + mCurrentQueue.Name + " to reporting queue group");
                        // The source queue itself joins the reporting group before its media
                        // queues are created; they are added later in the createAndAssociate
                        // helpers.
                        addingMCCQueueToReportingQueueGroup(mCurrentQueue);
                    }

                    Guid selectedQueueRefID = mCurrentQueue.ID;
                    // Gets the membership rows that link this queue to any group whose IsUnified
                    // is true. The inner query loads every unified group and passes only their IDs
                    // to WhereIn.
                    QueueGroupMemberCollection queueGroupMemberCollection = new QueueGroupMemberCollection()
                                  .Where(QueueGroupMember.Properties.QueueRefId, selectedQueueRefID)
                                  .WhereIn(QueueGroupMember.Properties.QueueGroupRefId, new QueueGroupCollection()
                                                                       .Where(QueueGroup.Properties.IsUnified, true)
                                                                       .Load()
                                                                       .Select(qg => qg.ID)).Load();

                    int qGMemCount = queueGroupMemberCollection.Count;

                    if (qGMemCount > 0)
                    {
                        Logger.Log(Level.INFO, "Unified Queuegroup already exists");
                        // When the queue is in more than one unified group, the group of the first
                        // row returned is used.
                        unifiedQueueGroupRefID = queueGroupMemberCollection[0].QueueGroupRefId;
                    }

                    // create new if selected unified queue doesnt exist in queue group
                    if (unifiedQueueGroupRefID == Guid.Empty)
                    {
                        Logger.Log(Level.INFO, "Unified Queuegroup does not exist - create new unified queuegroup");
                        mUnifiedQueueGroup = QueueGroup.New();
                        mUnifiedQueueGroup.IsUnified = true;
                        // A new unified group takes the source queue's name, and the queue becomes
                        // its first member.
                        mUnifiedQueueGroup.Name = mCurrentQueue.Name;

                        // this is to avoid unified reporting number tp end with P 
                        mUnifiedQueueGroup.Reporting = mCurrentQueue.Reporting.Replace("P", "");
                        mUnifiedQueueGroup.AddToGroup(mCurrentQueue);
                    }
                    else
                    {
                        // An existing unified group is reloaded by ID, so members added on an
                        // earlier run are kept and checked in createAndAssociateMCCQueue.
                        mUnifiedQueueGroup = QueueGroup.GetByID(unifiedQueueGroupRefID);
                    }

                    Logger.Log(Level.INFO, "Saving Unified Queuegroup after creation");
                    // Saved in both branches so a new group exists before media queues are added
                    // to it.
                    mUnifiedQueueGroup.Save();

                    // Its necessary to load the queue member so that any further operations on the queue should have the member associated for queues.
                    mCurrentQueue.LoadMembers();
                    // Depends on mUnifiedQueueGroup and mCurrentQueue set above, and on the
                    // members loaded on the line before.
                    createAndAssociateMCCQueue();

                    Logger.Log(Level.INFO, "Saving currently selected Queue-> " + mCurrentQueue.Name);
                    // Saves the source queue after its members have been used by
                    // enableMediaTypeInAgentGroup.
                    mCurrentQueue.Save();

                    Logger.Log(Level.INFO, "Finish working on Queue-> " + mCurrentQueue.Name);
                }

                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, ex);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether it finished, returned early or threw.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                Logger.Log(Level.INFO, "-------- MCC SETUP WIZARD ENDS --------");

                // Call refresh to refresh the view
                App.ActiveTab.Refresh();

                // Only the duplicate-number case gets a message here; other failures exist only in
                // the log.
                if (mReportingQueueGroupWithReportingNumberExist)
                {
                    MessageBox.Show(YourSiteExplorer.Properties.Resources.WizardReportingQueueGroupDuplicateReporting, YourSiteExplorer.Properties.Resources.WizardMessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, ex);
            }
            finally
            {
                // In finally so the dialog closes even if the refresh or the message box throws.
                Close();
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Verify the selected queues 
        /// </summary>
        /// <returns></returns>
        private bool verifySelectedQueues()
        {
            // Checks every queue before any change is made, so one invalid queue stops the whole
            // run.
            Logger.Log(Level.INFO, "Verifying selected queues");
            // Collects one "Name,Reporting" line per queue with an error-severity broken rule,
            // e.g. "Sales,1001" followed by a newline.
            string unCat = string.Empty;

            // Queues with Invalid Workflow
            string invalidWorkflowQueues = string.Empty;

            for (int i = 0; i < mQueueList.Count; i++)
            {
                // Uses the shared mCurrentQueue field as its loop variable; DoWork sets it again
                // for each queue afterwards.
                mCurrentQueue = (QueueBase)mQueueList[i];
                // Only rules with Error severity count; queues with warnings only pass.
                unCat = unCat + ((from rule in mCurrentQueue.BrokenRulesCollection where rule.Severity == Csla.Validation.RuleSeverity.Error select rule).Any() ? mCurrentQueue.Name + "," + mCurrentQueue.Reporting + Environment.NewLine : string.Empty);

                /* CQP1107-1008: Queues whose in-queue workflow has its validation rule disabled
                 * are reported as invalid.
                 */
                if (mCurrentQueue.QueueType == jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.OutQueue)
                {
                    // Only queues of type OutQueue are checked here, and only when they have an
                    // in-queue workflow whose validation rule is off; enableMediaTypeInAgentGroup
                    // saves its new workflows with that flag set to false.
                    if (mCurrentQueue.InqueueRoutingWorkflowEntity != null && !mCurrentQueue.InqueueRoutingWorkflowEntity.EnableValidationRule)
                    {
                        invalidWorkflowQueues = invalidWorkflowQueues + mCurrentQueue.Name + "," + mCurrentQueue.Reporting + Environment.NewLine;
                    }
                }
            }

            // Either list alone is enough to reject the run; both are combined into one message
            // when both are non-empty.
            if (unCat != string.Empty || invalidWorkflowQueues != String.Empty)
            {
                string errorMessage = string.Empty;
                if (unCat.Length > 0)
                {
                    errorMessage = YourSiteExplorer.Properties.Resources.MagicWizardInvalidQueues + Environment.NewLine + Environment.NewLine + unCat;
                }
                if (invalidWorkflowQueues.Length > 0)
                {
                    // When unCat is empty, errorMessage is still empty here, and
                    // formatWorkflowError then returns the workflow section alone.
                    errorMessage = formatWorkflowError(errorMessage, invalidWorkflowQueues);
                }

                Logger.Log(Level.ERROR, errorMessage);
                MessageBox.Show(errorMessage, YourSiteExplorer.Properties.Resources.WizardMessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Logger.Log(Level.INFO, "All selected queues are verified!");
            return true;
        }


        /// <summary>
        /// EnableMediaServerPushButtons
        /// </summary>
        private void EnableMediaServerPushButtons()
        {
            // Each button is enabled only when the lookup list holds at least one media server of
            // its type.
            var mediaServerList = LookupManagerEx.GetMediaServerBaseLookupList();
            buttonAdvSMS.Enabled       = mediaServerList.Any(nt => nt.MediaServerType == NodeTypes.SMSMediaServer);
            buttonAdvEmail.Enabled     = mediaServerList.Any(nt => nt.MediaServerType == NodeTypes.EmailMediaServer);
            buttonAdvChat.Enabled      = mediaServerList.Any(nt => nt.MediaServerType == NodeTypes.ChatMediaServer);
            buttonAdvOpenMedia.Enabled = mediaServerList.Any(nt => nt.MediaServerType == NodeTypes.OpenMediaServer);
        }

        /// <summary>
        /// formatWorkflowError
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="workflowError"></param>
        /// <returns></returns>
        private String formatWorkflowError(string errorMessage, string workflowError)
        {
            // Builds the workflow section as resource text, two newlines, then the queue list;
            // index {1} is used twice to give the blank line.
            string str1 = string.Format("{0}{1}{1}{2}", YourSiteExplorer.Properties.Resources.UQGStopQHasInvalidWF, Environment.NewLine, workflowError);
            if (errorMessage.Length > 0)
            {
                // A non-empty earlier message goes first, again separated by a blank line, so the
                // broken-rule list always comes before the workflow list.
                str1 = string.Format("{0}{1}{1}{2}", errorMessage, Environment.NewLine, str1);
            }
            return str1;
        }
        /// <summary>
        /// Create Reporting Queue Group
        /// </summary>
        private void createReportingQueueGroup()
        {
            // Any exception is only logged, which leaves mSuccessfulCreationOfReportingQueueGroup
            // false, so the loop adds nothing to a reporting group.
            try
            {
                // Looks for any queue group, unified or not, whose reporting value equals the
                // entered number.
                QueueGroupCollection reportingQueueGroupCollection = new QueueGroupCollection()
                                                                           .Where(QueueGroup.Properties.Reporting, mReportingNumberForReportingQueueGroup.ToString())
                                                                           .Load();
                if (reportingQueueGroupCollection.Count > 0)
                {
                    Logger.Log(Level.WARN, "A Queue Group with reporting number " + mReportingNumberForReportingQueueGroup.ToString() + " already exist in the system");
                    // An existing group with that number is not reused; no reporting group is used
                    // at all in this run.
                    mSuccessfulCreationOfReportingQueueGroup = false;
                    mReportingQueueGroupWithReportingNumberExist = true;
                }
                else
                {
                    Logger.Log(Level.INFO, "Creating reporting Queue with reporting number -> " + mReportingNumberForReportingQueueGroup.ToString());

                    mReportingQueueGroup = QueueGroup.New();
                    // For an entry of 5000 the name is the resource text, a space and "5000", and
                    // the reporting value is "5000".
                    mReportingQueueGroup.Name = YourSiteExplorer.Properties.Resources.WizardReportingQueueGroupName + " " + mReportingNumberForReportingQueueGroup.ToString();
                    mReportingQueueGroup.Reporting = mReportingNumberForReportingQueueGroup.ToString();

                    mReportingQueueGroup.Save();
                    // Set only after Save returns, so a failed save never enables the later
                    // additions.
                    mSuccessfulCreationOfReportingQueueGroup = true;
                    Logger.Log(Level.INFO, "Successful creation of reporting Queue Group -> " + mReportingQueueGroup.Name);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "Exception occurred while creating reporting Queue. " + ex);
            }
        }

        /// <summary>
        /// addingMCCQueueToReportingQueueGroup
        /// </summary>
        /// <param name="queue"></param>
        private void addingMCCQueueToReportingQueueGroup(QueueBase queue)
        {
            // Called once for the source queue and once for each media queue created for it; each
            // call reloads the group and saves it on its own.
            try
            {
                // Members and non-members, of both the plain and the all-media kinds, are loaded
                // before AddToGroup, which works on these loaded lists.
                mReportingQueueGroup.LoadMembers();
                mReportingQueueGroup.LoadNonMembers();

                mReportingQueueGroup.LoadAllMediaTypeMembers();
                mReportingQueueGroup.LoadAllMediaTypeNonMembers();

                // Add queue to the queue group
                mReportingQueueGroup.AddToGroup(queue);
                mReportingQueueGroup.Save();
            }
            catch (Exception ex)
            {
                // A failed add is logged and the caller goes on, so the queue is simply left out
                // of the reporting group.
                Logger.Log(Level.ERROR, "Error occured while adding Queue to reporting Queue Group -> " + ex);
            }
        }
        /// <summary>
        /// createAndAssociateMCCQueue
        /// </summary>
        private void createAndAssociateMCCQueue()
        {
            // Creates one media queue per selected type unless the unified group already has a
            // member of that type, so running the wizard again on the same queue adds no
            // duplicates.
            Logger.Log(Level.INFO, "Starting createMCCQueue ()");

            // Need to loaded again and check as there might be multiple queues
            mUnifiedQueueGroup.LoadMembers();
            mUnifiedQueueGroup.LoadNonMembers();
            mUnifiedQueueGroup.LoadAllMediaTypeMembers();
            mUnifiedQueueGroup.LoadAllMediaTypeNonMembers();

            // Creates a chat queue only if chat was pushed and the group has no chat member yet;
            // the three checks below follow the same rule for their media.
            if (mCreateChatQueue && mUnifiedQueueGroup.MemberQueuesChat.Count <= 0)
                createAndAssociateChatQueue();

            if (mCreateEmailQueue && mUnifiedQueueGroup.MemberQueuesEmail.Count <= 0)
                createAndAssociateEmailQueue();

            if (mCreateSMSQueue && mUnifiedQueueGroup.MemberQueuesSMS.Count <= 0)
                createAndAssociateSMSQueue();

            if (mCreateOpenMediaQueue && mUnifiedQueueGroup.MemberQueuesOpenMedia.Count <= 0)
                createAndAssociateOpenMediaQueue();
        }

        /// <summary>
        /// createAndAssociateChatQueue
        /// </summary>
        private void createAndAssociateChatQueue()
        {
            // The four createAndAssociate methods follow the same steps: copy business hours, save
            // into the unified group, join the reporting group, then link agent groups and build
            // the workflow.
            Logger.Log(Level.INFO, "Starting createChatQueue()");

            ChatQueue chatQueue = ChatQueue.New();

            // Business hours are copied only when the source queue has them; otherwise the new
            // queue keeps its own default.
            if (!mCurrentQueue.BusinessHoursRefId.Equals(Guid.Empty))
            {
                chatQueue.BusinessHoursRefId = mCurrentQueue.BusinessHoursRefId;
            }
            // When saving or grouping fails, the reporting-group and agent-group steps are skipped
            // for this queue.
            if (!addMCCQueueToUnifiedQueueGroup(chatQueue))
                return;

            if (mSuccessfulCreationOfReportingQueueGroup)
            {
                Logger.Log(Level.INFO, " Adding Chat Queue -> " + chatQueue.Name + " to reporting Queue Group");
                addingMCCQueueToReportingQueueGroup(chatQueue);
            }

            // The media type passed here picks which agent group flag is set and which server new
            // agents use.
            enableMediaTypeInAgentGroup(chatQueue, NodeTypes.ChatMediaServer);
        }

        /// <summary>
        /// Same steps as createAndAssociateChatQueue, for email.
        /// </summary>
        private void createAndAssociateEmailQueue()
        {
            Logger.Log(Level.INFO, "Starting createEmailQueue()");

            EmailQueue emailQueue = EmailQueue.New();

            if (!mCurrentQueue.BusinessHoursRefId.Equals(Guid.Empty))
            {
                emailQueue.BusinessHoursRefId = mCurrentQueue.BusinessHoursRefId;
            }
            // A failed save or group add ends this email queue's setup here.
            if (!addMCCQueueToUnifiedQueueGroup(emailQueue))
                return;

            if (mSuccessfulCreationOfReportingQueueGroup)
            {
                Logger.Log(Level.INFO, " Adding Email Queue -> " + emailQueue.Name + " to reporting Queue Group");
                addingMCCQueueToReportingQueueGroup(emailQueue);
            }

            enableMediaTypeInAgentGroup(emailQueue, NodeTypes.EmailMediaServer);
        }

        /// <summary>
        /// Same steps as createAndAssociateChatQueue, for open media.
        /// </summary>
        private void createAndAssociateOpenMediaQueue()
        {
            Logger.Log(Level.INFO, "Starting createOpenMediaQueue()");

            OpenMediaQueue openMediaQueue = OpenMediaQueue.New();

            if (!mCurrentQueue.BusinessHoursRefId.Equals(Guid.Empty))
            {
                openMediaQueue.BusinessHoursRefId = mCurrentQueue.BusinessHoursRefId;
            }
            if (!addMCCQueueToUnifiedQueueGroup(openMediaQueue))
                return;

            if (mSuccessfulCreationOfReportingQueueGroup)
            {
                Logger.Log(Level.INFO, " Adding OpenMedia Queue -> " + openMediaQueue.Name + " to reporting Queue Group");
                addingMCCQueueToReportingQueueGroup(openMediaQueue);
            }

            enableMediaTypeInAgentGroup(openMediaQueue, NodeTypes.OpenMediaServer);
        }


        /// <summary>
        /// Same steps as createAndAssociateChatQueue, for SMS.
        /// </summary>
        private void createAndAssociateSMSQueue()
        {
            Logger.Log(Level.INFO, "Starting createSMSQueue()");

            SMSQueue smsQueue = SMSQueue.New();

            if (!mCurrentQueue.BusinessHoursRefId.Equals(Guid.Empty))
            {
                smsQueue.BusinessHoursRefId = mCurrentQueue.BusinessHoursRefId;
            }
            if (!addMCCQueueToUnifiedQueueGroup(smsQueue))
                return;

            if (mSuccessfulCreationOfReportingQueueGroup)
            {
                Logger.Log(Level.INFO, " Adding SMS Queue -> " + smsQueue.Name + " to reporting Queue Group");
                addingMCCQueueToReportingQueueGroup(smsQueue);
            }

            enableMediaTypeInAgentGroup(smsQueue, NodeTypes.SMSMediaServer);
        }

        /// <summary>
        /// Names the new queue after the source queue, saves it, adds it to the unified group and
        /// saves the group. Returns false after logging when any step throws.
        /// </summary>
        private bool addMCCQueueToUnifiedQueueGroup(QueueBase queue)
        {
            try
            {
                queue.Name = mCurrentQueue.Name;
                // The same "P" removal as for the unified group, so the new queue and its unified
                // group carry the same reporting number.
                queue.Reporting = mCurrentQueue.Reporting.Replace("P", ""); // this is to avoid unified reporting number tp end with P 
                // generate unique dialable
                if ((queue is ChatQueue) || (queue is SMSQueue))
                {
                    // Chat and SMS queues get a dialable built from the name with every
                    // non-alphanumeric run removed plus a random suffix, e.g. "Sales Q-1" becomes
                    // "SalesQ1_" followed by the generated string.
                    queue.Dialable = string.Format("{0}_{1}", System.Text.RegularExpressions.Regex.Replace(queue.Name, "[^0-9a-zA-Z]+", ""), jaltaRen.Configuration.BusinessObjects.Util.Helper.GenerateUniqueRandomString());
                }
                Logger.Log(Level.INFO, "Saving Queue");
                // The queue is saved before it is added, so the group is given a stored entity.
                queue.Save();

                Logger.Log(Level.INFO, "Adding Queue to Queue Group");
                mUnifiedQueueGroup.AddToGroup(queue);

                Logger.Log(Level.INFO, "Saving Queue Group");
                mUnifiedQueueGroup.Save();
                return true;
            }

            catch (Exception ex)
            {
                // When validation failed, each broken rule is logged by name and description
                // before the exception itself.
                if (!queue.IsValid)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Queue Entity is reporting valiation errors: ");
                    foreach (Csla.Validation.BrokenRule brknRule in queue.BrokenRulesCollection)
                    {
                        sb.AppendLine(String.Format("Rule: {0} Description: {1}", brknRule.RuleName, brknRule.Description));
                    }
                    Logger.Log(Level.ERROR, sb.ToString());
                }
                Logger.Log(Level.ERROR, ex);
                return false;
            }
        }

        /// <summary>
        /// Copies the source queue's agent group links to the new media queue, turns the media type
        /// on in each agent group, and builds the queue's in-queue workflow from those groups.
        /// </summary>
        private void enableMediaTypeInAgentGroup(QueueBase queue, NodeTypes mediaType)
        {
            /*  It is is to check queue 
             * If an incomplete Mcc pbx setup exist exist without any agent group then proceed.
             * Otherwise there is no point of continuing.
             */
            {
                // For Each Agent Group Member to create MCC Agent for correct Employee
                //First Load The Employee CollectionX
                if (mCurrentQueue.Members == null) return;
                // No members means no agent groups, and then no workflow is created for the new
                // queue either.
                if (mCurrentQueue.Members.Count <= 0) return;
                
                var empCollection = EmployeeCollection.GetAll();
                
                // Access the selected MCC queue's agents

                List<AgentGroup> agentGroupList = new List<AgentGroup>();
                // Holds one overflow time for each agent group handled, in the same order as
                // agentGroupList, for the workflow options below.
                List<string> overflowTimes = new List<string>();

                // Only members of type AgentGroup are used; other member types on the source queue
                // are not copied.
                foreach (QueueMember queueMember in mCurrentQueue.Members.Where(m => m.MemberType == DeviceTypes.AgentGroup))
                {
                    // Create media dependent Unified Agent Group
                    var agtGrp = AgentGroup.GetByID(queueMember.MemberRefId);

                    Logger.Log(Level.INFO, "Start working on Agent Group -> ", agtGrp.Name);

                    // Enable media type on the new unified agent group
                    Logger.Log(Level.INFO, "Enable media type for Agent Group -> ", agtGrp.Name);

                    // Sets only the flag for the given media type; any other type leaves the group
                    // unchanged, but it is still saved and linked.
                    switch (mediaType)
                    {
                        case NodeTypes.ChatMediaServer:
                            agtGrp.IsEnabledForChat = true;
                            break;

                        case NodeTypes.EmailMediaServer:
                            agtGrp.IsEnabledForEmail = true;
                            break;

                        case NodeTypes.OpenMediaServer:
                            agtGrp.IsEnabledForOpenMedia = true;
                            break;

                        case NodeTypes.SMSMediaServer:
                            agtGrp.IsEnabledForSMS = true;
                            break;
                    }

                    // A failure here skips this agent group: it is not added to the lists or
                    // linked to the queue, and the loop goes on.
                    try
                    {
                        Logger.Log(Level.INFO, "Saving Agent Group after enabling Agent Group -> ", agtGrp.Name);
                        agtGrp.Save();

                        // Create needed agents and employees as well as employee license if the user has selected the option in form
                        if (checkBoxCreateAgents.Checked)
                        {
                            // Runs only when the agents check box is checked, before
                            // addMCCAgentsToAgentGroup so that newly created agents can be found
                            // there.
                            createAgentsForEmployees(agtGrp, mediaType);
                        }
                        // Associate available agents in agent group 
                        addMCCAgentsToAgentGroup(agtGrp, mediaType);

                        // Every entry except the last gets the member's overflow time, and the
                        // last gets "00:00:00". With three agent-group members out of three,
                        // entries 0 and 1 keep their times and entry 2 is zero. The bound counts
                        // all members, not only agent groups.
                        overflowTimes.Add(overflowTimes.Count < mCurrentQueue.Members.Count - 1 ? queueMember.OverflowTime.ToString() : "00:00:00");

                        //Associate Agent Group to the MCC
                        Logger.Log(Level.INFO, "Associating Agent Group to Queue");
                        // The source queue's own member record is added to the new queue, so both
                        // queues point to the same agent group.
                        queue.AddToGroup(queueMember);

                        agentGroupList.Add(agtGrp);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, ex);
                    }
                }
                // Create the queue associated workflow
                try
                {
                    Logger.Log(Level.INFO, "Creating Workflow for Queue -> " + queue.Name);
                    // Options pair each agent group ID with the overflow time at the same index.
                    DefaultInQueueWorkflowOptions Options = new DefaultInQueueWorkflowOptions(agentGroupList.Select(lAgentGroup => lAgentGroup.ID).ToList(), overflowTimes, Guid.Empty);
                    Options.AutoDetectSmtpServer = true;
                    var workflow = (Callflow)DefaultWorkflowProvider.AssignDefaultInqueueWorkflowToQueue(queue, Options);

                    //CQP1107-1008: To enable Queue prefix setting for unified Q wizard
                    workflow.EnableValidationRule = false;

                    Logger.Log(Level.INFO, "Saving Workflow with name -> " + workflow.Name);
                    workflow.Save();
                    queue.InqueueRoutingWorkflowEntity = workflow;
                    // The workflow is saved before it is set on the queue, and the queue is saved
                    // last so it refers to a stored workflow.
                    queue.RoutingEditable = true;

                    Logger.Log(Level.INFO, "Saving Queue");
                    queue.Save();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, ex);
                }
            }
        }


        /// <summary>
        /// Returns null for a null collection and loads an empty one before use. Each bridge's
        /// agent group members are then swapped into the group's Members list and into its
        /// dirtied-member list. The stopwatch times the whole block under the given label.
        /// </summary>
        private static List<AgentEmployeeBridge> GetAgentEmployeeBridgeList(EmployeeCollection empCollection, AgentGroup agtGrp)
        {
            using (new DebugStopWatch("Agent group member loading time:", Level.INFO))
            {
                if (empCollection == null) return null;
                
                if (empCollection.Count == 0)
                {
                    empCollection.Load();
                }
                List<AgentEmployeeBridge> empListAgtGrpMem=AgentBridgeListCommandHelper.GetAgentEmployeeBridgeListCommand(empCollection, agtGrp);
                foreach(AgentEmployeeBridge bridge in empListAgtGrpMem)
                {
                    foreach(AgentGroupMember member in bridge.EmployeeAgentGroupMemberListAll)
                    {
                        agtGrp.Members.Swap(member);
                        agtGrp.PagingStateHelper.MembersDirtied.Swap(member);
                    }
                }
                return empListAgtGrpMem;
            }
        }

        /// <summary>
        /// Check if agents exist for the mcc queue being associated to the agent group.
        /// If not, create the agent(s) per employee.
        /// </summary>
        /// <param name="agentGroup">AgentGroup entity being associated to the selected MCC queue</param>
        private void createAgentsForEmployees(AgentGroup agentGroup, NodeTypes mediaType)
        {
            Logger.Log(Level.INFO, "Start createAgentsForEmployees()");

            // Load all agents and collect all available employee guids
            agentGroup.LoadAllMembers();
            agentGroup.LoadAllNonMembers();

            // No members means no employees to work from, so nothing is created.
            if (agentGroup.Members == null || agentGroup.Members.Count <= 0) return;

            // "Transform agentgroupmember to employee list"
            var employeeRefIds = new AgentCollection().WhereIn(Agent.Properties.ID, agentGroup.Members.Select(m => m.AgentRefID))
                .Load()
                .Select(agent => agent.EmployeeRefId)
                .Distinct();


            // return if there are no employees associated to this agent group, if one or more employees assigned create new agents
            if (!employeeRefIds.Any()) return;
            foreach (Guid eid in employeeRefIds)

            {
                try
                {
                    Employee emp = Employee.GetByID(eid);
                    if (emp == null) continue;

                    // Check all existing agents for mediatype of current agent group
                    var agtPerEmployees = emp.LoadAssignedAgents();

                    // The two enums are cast to int and compared by numeric value, so this check
                    // depends on NodeTypes and the agent's media server type having matching
                    // numbers.
                    if (!agtPerEmployees.Any(agt => (int)mediaType == (int)agt.MediaServerType))
                    {  // If employee has unallocated MCC license, assign mcc license
                        // May use one license from the count taken when the dialog opened; an
                        // employee who gets false is skipped, and no agent is made.
                        bool hasLicense = enableEmployeeForMCC(emp);

                        if (hasLicense)
                        {
                            Logger.Log(Level.INFO, "Start working on employee -> " + emp.Name);

                            Logger.Log(Level.INFO, "Creating new agent");
                            var agent = Agent.New();
                            agent.EmployeeRefId = emp.ID;

                            agent.FirstName = emp.FirstName;
                            agent.LastName = emp.LastName;
                            agent.Reporting = emp.Reporting;

                            Logger.Log(Level.INFO, "Assigning media server to agent");

                            // Picks the first server of the matching type from the lookup; a type
                            // outside the four gives Guid.Empty.
                            agent.MediaServerRefId = mediaType == NodeTypes.OpenMediaServer ? LookUpManager.OpenMediaMediaServerOnly.FirstOrDefault().ID :
                                mediaType == NodeTypes.ChatMediaServer ? LookUpManager.ChatMediaServerOnly.FirstOrDefault().ID :
                                mediaType == NodeTypes.EmailMediaServer ? LookUpManager.EmailMediaServerOnly.FirstOrDefault().ID :
                                mediaType == NodeTypes.SMSMediaServer ? LookUpManager.SmsMediaServerOnly.FirstOrDefault().ID : Guid.Empty;

                            // Both the server and the agent are validated before the agent is
                            // saved.
                            MediaServerBase.GetByID(agent.MediaServerRefId).Validate();
                            agent.Validate();

                            Logger.Log(Level.INFO, "Saving agent -> " + agent.Name);
                            // The agent is saved before it is assigned, and the employee is saved
                            // after the assignment.
                            agent.Save();

                            Logger.Log(Level.INFO, "Assign agent to employee");
                            emp.AssignAgents(agent);

                            Logger.Log(Level.INFO, "Saving employee after agent assignemnt");
                            emp.Save();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Per-employee try: one failing employee does not stop agent creation for the
                    // others.
                    Logger.Log(Level.ERROR, ex);
                }
            }
        }

        /// <summary>
        /// Associate all existing agents for the given employee to the given agent group
        /// based on mcc queue being created
        /// </summary>
        /// <param name="agentGroup">AgentGroup entity being associated to the selected MCC queue</param>
        private static void addMCCAgentsToAgentGroup(AgentGroup agentGroup, NodeTypes mediaType)
        {
            Logger.Log(Level.INFO, "Start - addMCCAgentsToAgentGroup (");

            // Load all agents and collect all available employee guids
            agentGroup.LoadAllMembers();
            agentGroup.LoadAllNonMembers();

            if (agentGroup.Members == null || agentGroup.Members.Count <= 0) return;

            var employeeAssociatedToAgentGroup = new AgentCollection().WhereIn(Agent.Properties.ID, agentGroup.Members.Select(m => m.AgentRefID))
                .Load()
                .Select(agent => agent.EmployeeRefId)
                .Distinct();

            // If there is nobody of a correct media type
            // then exit
            if (!employeeAssociatedToAgentGroup.Any()) return;

            foreach (Guid eid in employeeAssociatedToAgentGroup)
            {
                try
                {
                    Employee emp = Employee.GetByID(eid);
                    if (emp == null) continue;

                    // Access all agents for this media type
                    var agentsForEmployee = emp.LoadAssignedAgents();
                    // Lazy query: agentIDs is run again against the loaded agents each time
                    // Contains is called below.
                    var agentIDs = agentsForEmployee.Where(agt => (int)mediaType == (int)agt.MediaServerType).Select(agt => agt.ID);

                    Logger.Log(Level.INFO, "Assign agents -> " + emp.Name + " to agentgroup -> " + agentGroup.Name);

                    // Start Associating selected existing agents with the new agent group
                    List<AgentGroupMember> associatedAgents = new List<AgentGroupMember>();
                    // Among the group's non-members, picks those whose ID is one of this
                    // employee's agents for the media type.
                    foreach (AgentGroupMember agentGroupMember in agentGroup.NonMembers.Where(agm => agentIDs.Contains(agm.ID)))
                    {
                        var agm = agentGroupMember;
                        // The member's own ID is used as the agent reference, which ties the
                        // membership row to that agent.
                        agm.AgentRefID = agm.ID;
                        agm.AgentGroupRefID = agentGroup.ID;
                        // New members start with the LoggedInReady presence.
                        agm.Presence = jaltaRen.Common.EnumAgentPresence.LoggedInReady;
                        associatedAgents.Add(agm);
                    }

                    AgentGroup agentGrp = agentGroup;
                    // Filters again by NodeType, so a candidate whose node type differs from the
                    // media type is not added.
                    var agentGroupMembers = associatedAgents.Where(agm => agm.NodeType == mediaType).Where(agm => agentIDs.Contains(agm.ID)).ToArray();
                    agentGrp.AddToGroup(agentGroupMembers);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, ex);
                }
            }

            // One save for all employees; if it fails, the additions made in memory are not
            // stored.
            try
            {
                Logger.Log(Level.INFO, "Save agent group after agent association");
                agentGroup.Save();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, ex);
            }
        }

        /// <summary>
        /// Assign license for employees for new MCC agent.
        /// </summary>
        /// <param name="employee">employee object to verify</param>
        private bool enableEmployeeForMCC(Employee employee)
        {
            // if employee already has license, return
            if (employee.IsMccUser())
            {
                // Already licensed employees do not use up a license.
                return true;
            }

            // employee has no license, check for allocatable license and assign to employee if aplicable
            if (mEmployeeMccLicenseRemaining > 0)
            {
                try
                {
                    Logger.Log(Level.INFO, "Assign MCC license to employee ->  " + employee.Name);
                    employee.HasLicenseForMCC = true;

                    Logger.Log(Level.INFO, "Saving emplyoyee after license allocation ->  " + employee.Name);
                    employee.Save();

                    // Decremented only after a successful save. With 2 licenses left and three
                    // unlicensed employees, the first two are licensed and the third gets false.
                    mEmployeeMccLicenseRemaining--;
                    Logger.Log(Level.INFO, "Remaining empoyee Mcc license -> " + mEmployeeMccLicenseRemaining.ToString());

                    return true;
                }
                catch (Exception ex)
                {
                    // On failure the count is unchanged and the method falls through and returns
                    // false.
                    Logger.Log(Level.ERROR, ex);
                }
            }

            return false;
        }
        #endregion

        #region Helper methods

        private void disableUIForExecution()
        {
            // The inner assignments show and enable the progress bar and yield true, so every
            // other control in the chain is set to !true, that is disabled.
            buttonAdvChat.Enabled = buttonAdvEmail.Enabled = buttonAdvSMS.Enabled = buttonAdvOpenMedia.Enabled = kryptonButtonCreate.Enabled = kryptonButtonCancel.Enabled = checkBoxCreateAgents.Enabled = labelReportingNumber.Enabled = integerTextBoxReporting.Enabled = !(progressBar.Enabled = progressBar.Visible = true);
        }

        #endregion

        #region Windows.Forms code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, then defers
            // to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonAdvChat = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdvEmail = new Syncfusion.Windows.Forms.ButtonAdv();
            this.buttonAdvSMS = new Syncfusion.Windows.Forms.ButtonAdv();
            this.labelHeader = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.kryptonButtonCreate = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonButtonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.checkBoxCreateAgents = new System.Windows.Forms.CheckBox();
            this.checkBoxCreateReportingQueueGroup = new System.Windows.Forms.CheckBox();
            this.labelReportingNumber = new System.Windows.Forms.Label();
            this.integerTextBoxReporting = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.buttonAdvOpenMedia = new Syncfusion.Windows.Forms.ButtonAdv();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextBoxReporting)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAdvChat
            // 
            this.buttonAdvChat.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.buttonAdvChat.Image = global::YourSiteExplorer.Properties.Resources.message32x32;
            this.buttonAdvChat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdvChat.KeepFocusRectangle = false;
            this.buttonAdvChat.Location = new System.Drawing.Point(40, 50);
            this.buttonAdvChat.Name = "buttonAdvChat";
            this.buttonAdvChat.PushButton = true;
            this.buttonAdvChat.ResetStateOnLostFocus = false;
            this.buttonAdvChat.Size = new System.Drawing.Size(67, 52);
            this.buttonAdvChat.TabIndex = 8;
            this.buttonAdvChat.Tag = "chat";
            this.buttonAdvChat.UseVisualStyle = true;
            this.buttonAdvChat.UseVisualStyleBackColor = true;
            this.buttonAdvChat.Click += new System.EventHandler(this.buttonAdvChat_Click);
            // 
            // buttonAdvEmail
            // 
            this.buttonAdvEmail.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.buttonAdvEmail.Image = global::YourSiteExplorer.Properties.Resources.mail32x32;
            this.buttonAdvEmail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdvEmail.KeepFocusRectangle = false;
            this.buttonAdvEmail.Location = new System.Drawing.Point(120, 50);
            this.buttonAdvEmail.Name = "buttonAdvEmail";
            this.buttonAdvEmail.PushButton = true;
            this.buttonAdvEmail.ResetStateOnLostFocus = false;
            this.buttonAdvEmail.Size = new System.Drawing.Size(67, 52);
            this.buttonAdvEmail.TabIndex = 12;
            this.buttonAdvEmail.Tag = "email";
            this.buttonAdvEmail.UseVisualStyle = true;
            this.buttonAdvEmail.UseVisualStyleBackColor = true;
            this.buttonAdvEmail.Click += new System.EventHandler(this.buttonAdvEmail_Click);
            // 
            // buttonAdvSMS
            // 
            this.buttonAdvSMS.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.buttonAdvSMS.Image = global::YourSiteExplorer.Properties.Resources.pda_write32x32;
            this.buttonAdvSMS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdvSMS.KeepFocusRectangle = false;
            this.buttonAdvSMS.Location = new System.Drawing.Point(200, 50);
            this.buttonAdvSMS.Name = "buttonAdvSMS";
            this.buttonAdvSMS.PushButton = true;
            this.buttonAdvSMS.ResetStateOnLostFocus = false;
            this.buttonAdvSMS.Size = new System.Drawing.Size(67, 52);
            this.buttonAdvSMS.TabIndex = 9;
            this.buttonAdvSMS.Tag = "sms";
            this.buttonAdvSMS.UseVisualStyle = true;
            this.buttonAdvSMS.UseVisualStyleBackColor = true;
            this.buttonAdvSMS.Click += new System.EventHandler(this.buttonAdvSMS_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.Location = new System.Drawing.Point(12, 9);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(409, 20);
            this.labelHeader.TabIndex = 14;
            this.labelHeader.Text = "Select the media type for which queue should be created";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 184);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(201, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 16;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // kryptonButtonCreate
            // 
            this.kryptonButtonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonButtonCreate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kryptonButtonCreate.Location = new System.Drawing.Point(307, 184);
            this.kryptonButtonCreate.Name = "kryptonButtonCreate";
            this.kryptonButtonCreate.Size = new System.Drawing.Size(75, 25);
            this.kryptonButtonCreate.TabIndex = 17;
            this.kryptonButtonCreate.Values.Text = "Create";
            this.kryptonButtonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // kryptonButtonCancel
            // 
            this.kryptonButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.kryptonButtonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.kryptonButtonCancel.Location = new System.Drawing.Point(388, 184);
            this.kryptonButtonCancel.Name = "kryptonButtonCancel";
            this.kryptonButtonCancel.Size = new System.Drawing.Size(76, 25);
            this.kryptonButtonCancel.TabIndex = 18;
            this.kryptonButtonCancel.Values.Text = "Cancel";
            // 
            // checkBoxCreateAgents
            // 
            this.checkBoxCreateAgents.AutoSize = true;
            this.checkBoxCreateAgents.Location = new System.Drawing.Point(39, 109);
            this.checkBoxCreateAgents.Name = "checkBoxCreateAgents";
            this.checkBoxCreateAgents.Size = new System.Drawing.Size(138, 17);
            this.checkBoxCreateAgents.TabIndex = 19;
            this.checkBoxCreateAgents.Text = "Create new mcc agents";
            this.checkBoxCreateAgents.UseVisualStyleBackColor = true;
            this.checkBoxCreateAgents.Visible = false;
            // 
            // checkBoxCreateReportingQueueGroup
            // 
            this.checkBoxCreateReportingQueueGroup.AutoSize = true;
            this.checkBoxCreateReportingQueueGroup.Location = new System.Drawing.Point(39, 132);
            this.checkBoxCreateReportingQueueGroup.Name = "checkBoxCreateReportingQueueGroup";
            this.checkBoxCreateReportingQueueGroup.Size = new System.Drawing.Size(164, 17);
            this.checkBoxCreateReportingQueueGroup.TabIndex = 20;
            this.checkBoxCreateReportingQueueGroup.Text = "Create reporting queue group";
            this.checkBoxCreateReportingQueueGroup.UseVisualStyleBackColor = true;
            this.checkBoxCreateReportingQueueGroup.CheckedChanged += new System.EventHandler(this.checkBoxCreateReportingQueueGroup_CheckedChanged);
            // 
            // labelReportingNumber
            // 
            this.labelReportingNumber.AutoSize = true;
            this.labelReportingNumber.Location = new System.Drawing.Point(220, 132);
            this.labelReportingNumber.Name = "labelReportingNumber";
            this.labelReportingNumber.Size = new System.Drawing.Size(91, 13);
            this.labelReportingNumber.TabIndex = 21;
            this.labelReportingNumber.Text = "Reporting number";
            this.labelReportingNumber.Visible = false;
            // 
            // integerTextBoxReporting
            // 
            this.integerTextBoxReporting.BackGroundColor = System.Drawing.SystemColors.Window;
            this.integerTextBoxReporting.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.integerTextBoxReporting.IntegerValue = ((long)(0));
            this.integerTextBoxReporting.Location = new System.Drawing.Point(317, 129);
            this.integerTextBoxReporting.Metrocolor = System.Drawing.Color.Empty;
            this.integerTextBoxReporting.Name = "integerTextBoxReporting";
            this.integerTextBoxReporting.NullString = "";
            this.integerTextBoxReporting.Size = new System.Drawing.Size(104, 20);
            this.integerTextBoxReporting.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.integerTextBoxReporting.TabIndex = 22;
            this.integerTextBoxReporting.Text = "0";
            this.integerTextBoxReporting.Visible = false;
            // 
            // buttonAdvOpenMedia
            // 
            this.buttonAdvOpenMedia.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Standard;
            this.buttonAdvOpenMedia.Image = global::YourSiteExplorer.Properties.Resources.OpenMedia32x32;
            this.buttonAdvOpenMedia.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdvOpenMedia.KeepFocusRectangle = false;
            this.buttonAdvOpenMedia.Location = new System.Drawing.Point(280, 50);
            this.buttonAdvOpenMedia.Name = "buttonAdvOpenMedia";
            this.buttonAdvOpenMedia.PushButton = true;
            this.buttonAdvOpenMedia.ResetStateOnLostFocus = false;
            this.buttonAdvOpenMedia.Size = new System.Drawing.Size(67, 52);
            this.buttonAdvOpenMedia.TabIndex = 23;
            this.buttonAdvOpenMedia.Tag = "sms";
            this.buttonAdvOpenMedia.UseVisualStyle = true;
            this.buttonAdvOpenMedia.UseVisualStyleBackColor = true;
            this.buttonAdvOpenMedia.Click += new System.EventHandler(this.buttonAdvOpenMedia_Click);
            // 
            // SelectQueueTypeForCreation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(476, 221);
            this.Controls.Add(this.buttonAdvOpenMedia);
            this.Controls.Add(this.integerTextBoxReporting);
            this.Controls.Add(this.labelReportingNumber);
            this.Controls.Add(this.checkBoxCreateReportingQueueGroup);
            this.Controls.Add(this.checkBoxCreateAgents);
            this.Controls.Add(this.kryptonButtonCancel);
            this.Controls.Add(this.kryptonButtonCreate);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.buttonAdvChat);
            this.Controls.Add(this.buttonAdvEmail);
            this.Controls.Add(this.buttonAdvSMS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectQueueTypeForCreation";
            this.ShowIcon = false;
            this.Text = "Create Unified Queue Group  Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.integerTextBoxReporting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
