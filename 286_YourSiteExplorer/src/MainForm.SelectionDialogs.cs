/*
 * Opens the modal pickers and editors that the rest of the application asks for through global
 * events, plus a few main-window helpers for ribbon borders, padding and status messages. Each
 * dialog handler reads its input from the event's Data, shows a dialog modally and writes the
 * result back into the same Data, so the raiser reads the answer once the handler returns. Browse
 * handlers share one sequence: build the dialog, set a template entity and collection, turn off
 * multi-select, show it, then cast the selected record. Editing handlers clone or reuse the object
 * passed in and return it only when the user confirms. The prompt-file handler also persists the
 * new prompt through SaveAll.
 */
using Csla;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Syncfusion.Windows.Forms.Tools;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.Properties;
using Elderix.Routing.Workflow.Activities.Inbound;
using Elderix.Routing.Workflow.Activities.Outbound;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Common;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using PromptRecording = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptRecording;
using jaltaRen.Framework.Common;

namespace YourSiteExplorer
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class MainForm : RibbonForm, IProgressViewer
    {
        public DockingManager DockingManager { get { return dockingManager; } }
        /// <summary>
        /// True while the background save worker is still running, so callers can tell whether a
        /// save is in progress.
        /// </summary>
        public bool IsSaving { get { return saveWorker.IsBusy; } }
        /// <summary>
        /// Attaches the same border painter to all eight ribbon tab panels, so each repaint draws
        /// the border again.
        /// </summary>
        private void HookRibbonPanelPaintEventsToDrawBorder()
        {
            tabHome.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
            tabView.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
            toolStripToolsItem.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
            toolStripTabCAItem.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
            toolStripTabYourSiteItem.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
            toolStripTabQueueItem.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
            toolStripTabSyncPBX.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
            mActiveDirectoryToolStripTab.Panel.Paint += RibbonPanelOnPaintDrawBorderAroundPanel;
        }
        /// <summary>
        /// The left, top and right sides get width 0 and the bottom side gets width 1, so only a
        /// single bottom line in the given HTML color is drawn.
        /// </summary>
        private static void RibbonPanelOnPaintDrawBorderAroundPanel(object sender,
            PaintEventArgs paintEventArgs)
        {
            // The pattern match skips painting when the sender is not a RibbonPanel, so the
            // handler can be attached anywhere without throwing.
            if (sender is RibbonPanel ribbonPanel)
            {
                ControlPaint.DrawBorder(paintEventArgs.Graphics, ribbonPanel.ClientRectangle,
                    Color.DimGray, 0, ButtonBorderStyle.Solid,
                    Color.DimGray, 0, ButtonBorderStyle.Solid,
                    Color.DimGray, 0, ButtonBorderStyle.Solid,
                    System.Drawing.ColorTranslator.FromHtml("#859EBF"), 1, ButtonBorderStyle.Solid);
            }
        }
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // A maximized window gets 4 pixels of padding on the left and right and none on the
            // top or bottom; any other state clears the padding.
            Padding = WindowState == FormWindowState.Maximized ? new Padding(4, 0, 4, 0) : new Padding(0);
        }

        #region IProgressViewer
        public void SetTitle(string text)
        {
        } 
        public void SetMessage(string text)
        {
            // Progress messages go to the application's status display, with this form as the
            // owner.
            ObjectModel.App.ShowStatusMessage(this, text);
        }
        #endregion

        /// <summary>
        /// Runs the picker button's click handlers as though the user had clicked it, so the same
        /// code path is reused.
        /// </summary>
        public void LaunchPickAdUser()
        {
            mAdEmployeePickerButton.PerformClick();
        }
        
        public void OpenCallbackPlanSelectionDialog(object sender, GlobalEventEventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick one database connection by name. On OK, Data becomes the selection
        /// cast to DatabaseProvider, or null if the record is of another type. On cancel, Data
        /// keeps its incoming value.
        /// </summary>
        public void OpenDbProviderSelectionDialog(object sender, GlobalEventEventArgs e)
        {
            using (BrowseEntityCollectionDialog browseEntityDialog = new BrowseEntityCollectionDialog(Resources.SelectConnectionTitle, 
                       new string[] { DatabaseProvider.Properties.Name.FieldName }, true, false, false, null, new DatabaseMenuAddControl(), false, null))
            {
                // A new MSSQLDatabase is paired with a DatabaseCollection to form the dialog's
                // data source.
                MSSQLDatabase dbConnection = MSSQLDatabase.New();
                browseEntityDialog.SetDataSource(dbConnection, new DatabaseCollection());

                // Single selection keeps GetSelectedRecord to one record.
                browseEntityDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (browseEntityDialog.ShowDialog() == DialogResult.OK)
                {
                    e.Data = browseEntityDialog.GetSelectedRecord() as DatabaseProvider;
                }
            }
        }

        public void OpenQueueOrVariableSelectionDialog(object sender, GlobalEventEventArgs e)
        {
            // Data must be non-null here, because ToString is called on it before anything else.
            string displayTextData = e.Data.ToString();
            // Text that is not a GUID becomes Guid.Empty. For example, an empty display text
            // passes Guid.Empty to the dialog as the current id.
            Guid id = jaltaRen.Framework.Common.Utils.Helper.IsGuid(displayTextData) ? new Guid(displayTextData) : Guid.Empty;

            // Captions are listed in the same order as the collections added to the dictionary
            // below: extensions, queues, queue groups, call variables.
            string[] displayText = {
                Resources.Extensions,
                Resources.Queue,
                Resources.QueueGroup,
                Resources.CallVariable
            };

            // Each entry pairs a pre-filtered collection with its display columns, entity type and
            // a template instance. Extensions are limited to real-time ones. Queues are limited to
            // voice queues that are both real-time and active. Queue groups must be virtual and
            // unified. Call variables are filtered to six variable types.
            Dictionary<jaltaRen.Configuration.BusinessObjects.IEntityCollection, BrowseDualEntityCollectionDialogMember> members = new Dictionary<IEntityCollection,BrowseDualEntityCollectionDialogMember>()
            {
                { new ExtensionCollection().WhereIsRealTime(), new BrowseDualEntityCollectionDialogMember(new string[] { Extension.Properties.Name.Name, Extension.Properties.Reporting.Name, Extension.Properties.MediaServerRefId.Name }, typeof(Extension), Extension.New()) },
                { new QueueCollection().WhereVoiceQueuesOnly().WhereIsRealTime().WhereIsActive(), new BrowseDualEntityCollectionDialogMember(new string[] { QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name, QueueBase.Properties.MediaServerRefId.Name }, typeof(VoiceQueue), VoiceQueue.New()) },
                { new QueueGroupCollection().WhereIsVirtualQueue().WhereIsUnifiedQueueGroup(), new BrowseDualEntityCollectionDialogMember(new string[] { QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name }, typeof(QueueGroup), QueueGroup.New()) },
                { new CallVariableCollection(), new BrowseDualEntityCollectionDialogMember(new string[] { CallVariable.Properties.DisplayName.Name }, typeof(CallVariable), CallVariable.New(), true,
                    new Filter(()=> new List<VariableType>
                    {
                        VariableType.Integer, VariableType.String, VariableType.Boolean,
                        VariableType.Time, VariableType.DateTime, VariableType.Nil
                    })
                ) },
            };

            // On OK, Data is replaced by the chosen record; otherwise it becomes null, so the
            // incoming id text is never passed back.
            using (BrowseDualEntityCollectionDialog browseDualEntityDialog = new BrowseDualEntityCollectionDialog(Resources.SelectDeviceTitle, displayText, members, id))
            {
                e.Data = browseDualEntityDialog.ShowDialog() == DialogResult.OK ? browseDualEntityDialog.GetSelectedRecord() : null;
            }
        }

        /// <summary>
        /// Same flow as the queue-or-variable picker but across five kinds. Queue groups are not
        /// filtered here, and extensions are taken without the real-time restriction. Agents are
        /// added as a fifth kind.
        /// </summary>
        public void OpenMultipleDeviceSelectionDialog(object sender, GlobalEventEventArgs e)
        {
            string displayTextData = e.Data.ToString();
            Guid id = jaltaRen.Framework.Common.Utils.Helper.IsGuid(displayTextData) ? new Guid(displayTextData) : Guid.Empty;

            // Caption order matches the dictionary entries below: queues, queue groups, call
            // variables, extensions, agents.
            string[] displayText = 
            {
                Resources.Queue,
                Resources.QueueGroup,
                Resources.CallVariable,
                Resources.Extensions,
                Resources.Agent
            };

            // The queue-group filter always returns true, so every group in the collection is
            // offered.
            Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> members = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>()
            {
                { new QueueCollection().WhereVoiceQueuesOnly().WhereIsRealTime().WhereIsActive(), new BrowseDualEntityCollectionDialogMember(new string[] { QueueBase.Properties.Reporting.Name, QueueBase.Properties.Name.Name }, typeof(VoiceQueue), VoiceQueue.New()) },
                { new QueueGroupCollection().WhereIsVirtualQueue().WhereIsUnifiedQueueGroup(), new BrowseDualEntityCollectionDialogMember(new string[] { QueueGroup.Properties.Reporting.Name, QueueGroup.Properties.Name.Name }, typeof(QueueGroup), QueueGroup.New(), true,
                    new Filter(()=> true)) //to show all Queue(hunt) groups
                },
                { new CallVariableCollection(), new BrowseDualEntityCollectionDialogMember(new string[] { CallVariable.Properties.DisplayName.Name }, typeof(CallVariable), CallVariable.New()) },
                { new ExtensionCollection(), new BrowseDualEntityCollectionDialogMember(new string[] { Extension.Properties.Name.Name, Extension.Properties.Reporting.Name }, typeof(Extension), Extension.New()) },
                { new AgentCollection(), new BrowseDualEntityCollectionDialogMember(new string[] { Agent.Properties.Name.Name, Agent.Properties.Reporting.Name}, typeof(Agent), Agent.New()) },
            };

            using (BrowseDualEntityCollectionDialog browseDualEntityDialog = new BrowseDualEntityCollectionDialog(Resources.SelectDeviceTitle, displayText, members, id))
            {
                e.Data = browseDualEntityDialog.ShowDialog() == DialogResult.OK ? browseDualEntityDialog.GetSelectedRecord() : null;
            }
        }

        /// <summary>
        /// Prompt picker that hides system and management prompts. On cancel, Data is left
        /// unchanged.
        /// </summary>
        public void OpenNonSystemPromptSelectionDialog(object sender, GlobalEventEventArgs e)
        {
            using (BrowseEntityCollectionDialog browseEntityDialog = new BrowseEntityCollectionDialog(Resources.SelectPromptTitle,
                       new string[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName }, true, true, new PromptPage()))
            {
                // The two NotEqual criteria are chained, so a prompt is excluded if its category
                // equals either resource text.
                browseEntityDialog.SetDataSource(Prompt.New(), new PromptCollection().Where(Prompt.Properties.Category, Resources.SystemText, CriteriaOperator.NotEqual).Where(Prompt.Properties.Category, Resources.ManagementText, CriteriaOperator.NotEqual));
                // Columns size themselves to fit the name, category and description text.
                browseEntityDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                browseEntityDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (browseEntityDialog.ShowDialog() == DialogResult.OK)
                {
                    e.Data = browseEntityDialog.GetSelectedRecord() as Prompt;
                }
            }
        }

        /// <summary>
        /// SMTP server picker showing the name, sender name and sender address. On OK, Data becomes
        /// the selected server, or null if the record is not an SMTPServer.
        /// </summary>
        public void OpenSmtpServerSelectionDialog(object sender, GlobalEventEventArgs e)
        {
            using (BrowseEntityCollectionDialog browseEntityDialog = new BrowseEntityCollectionDialog(Resources.SelectSmtpServerDialogTitle,
                       new string[] { SMTPServer.Properties.Name.Name, SMTPServer.Properties.FromName.Name, SMTPServer.Properties.FromEmailAddress.Name }, true, true, new SMTPServerPage()))
            {
                browseEntityDialog.SetDataSource(Entity<SMTPServer>.New(), new SMTPServerCollection());
                browseEntityDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                browseEntityDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (browseEntityDialog.ShowDialog() == DialogResult.OK)
                {
                    e.Data = browseEntityDialog.GetSelectedRecord() as SMTPServer;
                }
            }
        }
        
        /// <summary>
        /// The dialog edits a clone, so the original condition held by the caller stays untouched
        /// unless the edit is accepted. Data must implement ICloneable, or the cast throws.
        /// </summary>
        public void OpenQueueConditionDialog(object sender, GlobalEventEventArgs e)
        {
            ConditionQueue condition = ((ICloneable)e.Data).Clone() as ConditionQueue;
            ConditionEditorDialog conditionDialog = new ConditionEditorDialog(null, condition);
            // ConditionEditorDialog.ShowDialog is compared with true, so a false or null result
            // both set Data to null.
            e.Data = conditionDialog.ShowDialog() == true ? condition : null;
        }

        public void OpenSetVariableDialog(object sender, GlobalEventEventArgs e)
        {
            // A Data value that is not a SetVariableContainer becomes null here and is passed to
            // the dialog as null.
            SetVariableContainer variableContainer = e.Data as SetVariableContainer;
            using (SetVariableDialog setVariableDialog = new SetVariableDialog(variableContainer))
            {
                // LoadState runs before ShowDialog so the dialog is filled from the container when
                // it opens.
                setVariableDialog.LoadState();
                // On OK, the same container instance is handed back; on cancel, Data becomes null.
                e.Data = setVariableDialog.ShowDialog() == DialogResult.OK ? variableContainer : null;
            }
        }

        public void OpenVariableCompareDialog(object sender, GlobalEventEventArgs e)
        {
            // Data must be a ConditionVariableCompare, or the direct cast throws. The clone is
            // what the dialog edits and what is returned on confirmation.
            object variableCompare = ((ConditionVariableCompare)e.Data).Clone();
            ConditionEditorDialog conditionDialog = new ConditionEditorDialog(null, variableCompare);
            e.Data = conditionDialog.ShowDialog() == true ? variableCompare : null;
        }

        public void OpenScheduleConditionDialog(object sender, GlobalEventEventArgs e)
        {
            // No clone is taken here, so the editor works on the instance the caller passed in.
            // The as-cast yields null for other types.
            ConditionSchedule condition = e.Data as ConditionSchedule;
            ConditionEditorDialog conditionDialog = new ConditionEditorDialog(null, condition);
            e.Data = conditionDialog.ShowDialog() == true ? condition : null;
        }

        public void OpenPromptFileDialog(object sender, GlobalEventEventArgs e)
        {
            // Defaults to American English, then switches to the language of the first known site,
            // if there is one.
            Languages prompLanguage = Languages.AmericanEnglish;
            Sites defaultSite = LookUpManager.Sites.FirstOrDefault();
            if(defaultSite != null)
            {
                prompLanguage = defaultSite.LanguageRefId;
            }

            // The false argument and the chosen language are passed to the wave-file import that
            // produces the recordings.
            List<PromptRecording> promptRecordings = PromptPage.GeneratePromptRecordingsFromWaveFiles(false, prompLanguage);
            // If no recordings are produced, nothing is created and Data keeps its incoming value.
            if (promptRecordings == null || promptRecordings.Count == 0)
            {
                return;
            }

            Prompt prompt = Entity<Prompt>.New();
            // The prompt takes its name from the first recording; for example, three imported
            // files give a prompt named after the first of them.
            prompt.Name = promptRecordings[0].Name;
            // Recordings are both grouped under the prompt and added to its custom recording
            // collection.
            prompt.AddToGroup(promptRecordings.ToArray<IEntity>());
            prompt.GetCustomRecordingCollection().AddRange(promptRecordings);

            using (PropertyForm tempPropertyForm = new PropertyForm(Resources.Prompt, new PromptPage(), prompt))
            {
                if (tempPropertyForm.ShowDialog() == DialogResult.OK)
                {
                    // Data is set from the property control before SaveAll is called, so the
                    // caller gets the object even while the save is underway.
                    e.Data = tempPropertyForm.PropertyControl.DataSource;
                    SaveAll(new BusinessObjectContainer(prompt));
                }
            }
        }

        /// <summary>
        /// Creates a brand-new prompt in a property form. Data is set only on OK and otherwise
        /// keeps its value.
        /// </summary>
        public void PromptAddNew(object sender, GlobalEventEventArgs e)
        {
            using (PropertyForm dialog = new PropertyForm(Resources.Prompt, new PromptPage(), Prompt.New()))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    e.Data = dialog.PropertyControl.DataSource;
                }
            }
        }

        /// <summary>
        /// Unlike the non-system picker, this lists every prompt with no category filter.
        /// </summary>
        public void ExistingPromptDialog(object sender, GlobalEventEventArgs e)
        {
            using (BrowseEntityCollectionDialog browseEntityDialog = new BrowseEntityCollectionDialog(Resources.SelectPromptTitle, new string[] { Prompt.Properties.Name.FieldName, Prompt.Properties.Category.FieldName, Prompt.Properties.Description.FieldName }, true, true, new PromptPage()))
            {
                // The generic overload takes the collection type as a type argument rather than as
                // an instance.
                browseEntityDialog.SetDataSource<PromptCollection, Prompt>(Prompt.New());
                browseEntityDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                browseEntityDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (browseEntityDialog.ShowDialog() == DialogResult.OK)
                {
                    e.Data = browseEntityDialog.GetSelectedRecord() as Prompt;
                }
            }
        }

       /// <summary>
       /// Data carries a Type. Only Prompt and CallVariable open a form. Any other type, or
       /// cancelling, sets Data to null.
       /// </summary>
       public void ShowPropertyPage(object sender, GlobalEventEventArgs e)
       {
            Type type = e.Data as Type;
            PropertyForm propertyForm = null;
            if (type == typeof(Prompt))
            {
                propertyForm = new PropertyForm(Resources.Prompt, new PromptPage(), Prompt.New());
            }
            else if (type == typeof(CallVariable))
            {
                // Offers six types: three numeric types, plus string, date-time and array.
                var variables = new List<VariableType>() {  VariableType.Float, VariableType.Double, VariableType.Decimal, 
                                                            VariableType.String, VariableType.DateTime, VariableType.Array };
                propertyForm = new PropertyForm("Variable", new CallVariablePage(variables), CallVariable.New());
            }
            if (propertyForm != null && propertyForm.ShowDialog() == DialogResult.OK)
            {
                e.Data = propertyForm.PropertyControl.DataSource;
            }
            else
            {
                e.Data = null;
            }
            // Disposal uses the null-conditional call because no form exists when the type was not
            // matched.
            propertyForm?.Dispose();
        }
    }
}
