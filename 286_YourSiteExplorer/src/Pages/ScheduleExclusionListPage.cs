/*
 * A page for choosing, creating, editing, saving and deleting a named list of excluded calendar
 * days, bound to the ScheduleExclusionDaysList in the base page's data source container. LoadState
 * binds the name box, fills the combo box from LookUpManager's cached lists and binds the list box
 * to the list's assigned days. A user's combo box choice swaps the container for the chosen list
 * and reloads the page. The edit-mode flag drives updateUI, which turns the calendar, day list and
 * Save on while hiding the combo box and browse buttons, or the reverse. BindingSuspended is
 * raised around code-driven changes so the combo box selection handler ignores them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.ObjectModel.Messages;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects;
using ComponentFactory.Krypton.Toolkit;
using System.Globalization;
using System.Threading;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class ScheduleExclusionListPage : DataPageBase
    {
        /// <summary>
        /// Read by updateUI; handlers that assign it directly call updateUI afterwards, while the
        /// IsInEditMode setter does so itself.
        /// </summary>
        private bool m_isInEditMode = false;

        public ScheduleExclusionListPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets the calendar to the invariant culture;
            // this replaces it with the UI thread's culture.
            monthCalendarAdv.Culture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Null when the base data source is not a ScheduleExclusionDaysList, because of the as
        /// cast.
        /// </summary>
        public ScheduleExclusionDaysList DataSource
        {
            get { return base.DataSource as ScheduleExclusionDaysList; }
        }

        public bool IsInEditMode
        {
            get { return m_isInEditMode; }
            set { m_isInEditMode = value; updateUI(); }
        }
       
        /// <summary>
        /// Must be set before Save is clicked, since buttonSave_Click reads its exclusion list
        /// reference without a null check.
        /// </summary>
        public BusinessSchedule AssociatedSchedule { get; set; }
        

        #region DataPageBase Members

        public override void FocusFirstControl()
        {
            textBoxName.Focus();
        }

        public override void LoadState()
        {
            // Raised first so the SelectedValue assignment below is ignored by
            // comboBoxScheduleExclusionList_SelectedIndexChanged.
            BindingSuspended = true;                   

            // An unsaved list opens in edit mode; an existing one opens in browse mode.
            m_isInEditMode = DataSource.IsNew;

            AddBoundControl(new BindingInfo(textBoxName, "Name", false, true, lblName));

            // ValueMember is set before DataSource, and the selection is made by ID only after the
            // lookup list's binding is suspended.
            comboBoxScheduleExclusionList.ValueMember = "ID";
            comboBoxScheduleExclusionList.DataSource = LookUpManager.ScheduleExclusionDaysLists;  
            comboBoxScheduleExclusionList.DisplayMember = "Name";
            comboBoxScheduleExclusionList.BindingContext[LookUpManager.ScheduleExclusionDaysLists].SuspendBinding();
            comboBoxScheduleExclusionList.SelectedValue = DataSource.ID;

            // The assigned days must be loaded before the list box binds to that collection.
            DataSource.LoadAssignedScheduleExclusionDays();  

            listBoxExclusionList.ValueMember = "ExcludeDay";
            listBoxExclusionList.DataSource = DataSource.AssignedScheduleExclusionDays;   
            listBoxExclusionList.DisplayMember = "ExcludeDayFormattedString";
            // Clears the selection the list box gets once it is bound to a collection.
            listBoxExclusionList.SelectedIndex = -1;
                        
            updateUI();
            base.LoadState();

            // Runs last, once controls are bound, so ActiveEntity_ValidationErrorNotify can set
            // Save from IsValid.
            DataSource.Validate();
        }

        public override void ResetState()
        {
            base.ResetState();
            // Detaches the combo box from the cached lookup lists; LoadState binds it again.
            comboBoxScheduleExclusionList.DataSource = null;
        }

        protected override void hookEvents()
        {
            base.hookEvents();

            // Mirrors unhookEvents, so the handler is attached exactly once per hook and unhook
            // cycle.
            comboBoxScheduleExclusionList.SelectedIndexChanged += comboBoxScheduleExclusionList_SelectedIndexChanged;
           
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();

            comboBoxScheduleExclusionList.SelectedIndexChanged -= comboBoxScheduleExclusionList_SelectedIndexChanged;
        }

        protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            base.ActiveEntity_ValidationErrorNotify(sender, e);
            // Overrides the edit-mode value that updateUI gave Save, keeping Save enabled only
            // while the entity is valid.
            buttonSave.Enabled = DataSource.IsValid;
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            if (e.ChangedPropertyName != null)
            {
                // Assigning and unassigning days both refresh the list box's currency manager so
                // it redraws the changed collection. Remove and Clear stay enabled only while at
                // least one day is assigned.
                if ((e.ChangedPropertyName.Equals("AssignedScheduleExclusionDays")) ||
                    (e.ChangedPropertyName.Equals("UnassignedScheduleExclusionDays")))
                {
                    (listBoxExclusionList.BindingContext[DataSource.AssignedScheduleExclusionDays] as CurrencyManager).Refresh();
                    buttonRemove.Enabled = buttonClear.Enabled = (DataSource.AssignedScheduleExclusionDays.Count > 0);
                }
            }
        }

        #endregion

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // Unassigns all selected days in one call; with nothing selected, an empty array is
            // passed.
            DataSource.UnassignScheduleExclusionDay((from item in listBoxExclusionList.SelectedItems.Cast<ScheduleExclusionDay>() select item).ToArray());

            DataSource.Validate();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // The copy keeps the array being passed apart from the collection that the unassign
            // call changes.
            List<ScheduleExclusionDay> items = new List<ScheduleExclusionDay>(DataSource.AssignedScheduleExclusionDays);
            DataSource.UnassignScheduleExclusionDay(items.ToArray());
            
            DataSource.Validate();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            m_isInEditMode = true;
            updateUI();

            DataSource.Validate();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Save runs only when BeforeSave reports neither broken rules nor errors. Otherwise no
            // save happens, but the steps after the error check still run.
            BeforeSaveResponse beforeSaveResponse = DataSourceContainer.BeforeSave();
            SaveResponse saveResponse = new SaveResponse();

            if (!beforeSaveResponse.HasBrokenRules)
            {
                if (!beforeSaveResponse.HasErrors)
                {
                    try
                    {
                        saveResponse = DataSourceContainer.Save();
                    }
                    catch (UniqueConstraintException uniqueException)
                    {
                        saveResponse.HasErrors = true;
                        StringBuilder sb = new StringBuilder();
                        // The message is built as the base text, a space, then each constraint's
                        // resource string followed by ", ".
                        sb.Append((uniqueException.UseFriendlyErrorMessageOverride) ? uniqueException.GetFriendlyErrorMessage() : Resources.ErrorUniqueConstraint);
                        sb.Append(" ");
                        bool append = false;
                        if (uniqueException.Constraints != null)
                        {
                            foreach (string constraint in uniqueException.Constraints.Keys)
                            {
                                // When a constraint key has no resource, GetString returns null
                                // and Append(null) adds nothing, leaving only the separator.
                                sb.Append(Resources.ResourceManager.GetString(constraint));
                                sb.Append(", ");
                                append = true;
                            }
                        }

                        if (append)
                        {
                            // The count of 1 removes only the comma of the last separator, so "Msg
                            // Name, " becomes "Msg Name ".
                            sb = sb.Remove(sb.Length - ", ".Length, ", ".Length - 1);
                        }

                        saveResponse.Error = SaveExceptionHandlers.FromException(uniqueException, sb.ToString());
                    }
                    catch (Exception ex)
                    {
                        saveResponse.HasErrors = true;
                        saveResponse.Error = SaveExceptionHandlers.FromException(ex, Resources.ErrorUnknown);
                    }
                }
            }

            if (saveResponse.HasErrors)
            {
                MessageBox.Show(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm, saveResponse.Error.Message, Resources.ErrorSaveFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Edit mode ends whether or not the save succeeded.
            m_isInEditMode = false;
            updateUI();

            // Drops the cached lookup so the rebinding below shows new or renamed lists.
            LookUpManager.ResetScheduleExclusionDaysLists();

            // Points the associated schedule at the saved object when it already references this
            // list's ID.
            if (AssociatedSchedule.ScheduleExclusionDaysListRefId.Equals(DataSource.ID))
            {
                AssociatedSchedule.SetScheduleExclusionDaysList(DataSource);
            }           
          
            try
            {
                // The finally clause sets the flag to false even if rebinding throws, rather than
                // restoring its earlier value.
                BindingSuspended = true;
                comboBoxScheduleExclusionList.DataSource = null;
                // Nulling DataSource first forces the combo box to rebind to the freshly reset
                // lookup collection.
                comboBoxScheduleExclusionList.ValueMember = "ID";
                comboBoxScheduleExclusionList.DataSource = LookUpManager.ScheduleExclusionDaysLists;              
                comboBoxScheduleExclusionList.DisplayMember = "Name";
                comboBoxScheduleExclusionList.BindingContext[LookUpManager.ScheduleExclusionDaysLists].SuspendBinding();
                comboBoxScheduleExclusionList.SelectedValue = DataSource.ID;
            }
            finally
            {
                BindingSuspended = false;
            }       
        }        

        private void comboBoxScheduleExclusionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only on user changes. It disposes this page's container, resets the page, and
            // loads the selected list by ID, falling back to a new list when GetByID returns null.
            if (!BindingSuspended)
            {
                ScheduleExclusionDaysList selected = (ScheduleExclusionDaysList)comboBoxScheduleExclusionList.SelectedItem;
                DataSourceContainer.Dispose(this);
                ResetState();
                DataSourceContainer = new BusinessObjectContainer(ScheduleExclusionDaysList.GetByID(selected.ID) ?? ScheduleExclusionDaysList.New());
                LookUpManager.ResetScheduleExclusionDaysLists();
                LoadState();
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Closes the hosting form with an OK result.
            this.ParentForm.DialogResult = DialogResult.OK;
            this.ParentForm.Close();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Deletes by ID through the lookup collection, then reloads the page on a new, empty
            // list.
            LookUpManager.ScheduleExclusionDaysLists.Delete(DataSource.ID);
            LookUpManager.ResetScheduleExclusionDaysLists();
            ResetState();
            DataSourceContainer = new BusinessObjectContainer(ScheduleExclusionDaysList.New());
            LoadState();
            // These lines override what updateUI set during LoadState: the name box is hidden and
            // Save is disabled, while the combo box and browse buttons are shown. The edit-mode
            // flag itself is left unchanged.
            textBoxName.Visible = buttonSave.Enabled =  false;
            comboBoxScheduleExclusionList.Visible = buttonAdd.Enabled = buttonEdit.Enabled = buttonApply.Enabled = true;
            DataSource.Validate();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Reset must come before the container is replaced, matching the order used by the
            // combo box handler.
            ResetState();

            DataSourceContainer = new BusinessObjectContainer(ScheduleExclusionDaysList.New());
            LoadState();

            DataSource.Validate();
        }

        private void monthCalendarAdv_DateSelected(object sender, EventArgs e)
        {
            List<ScheduleExclusionDay> addList = new
                List<ScheduleExclusionDay>();

            // Distinct drops repeated dates; the designer, for example, seeds SelectedDates with
            // the same day twice. Each remaining date becomes a new day tied to this list's ID.
            foreach (DateTime dt in monthCalendarAdv.SelectedDates.AsEnumerable().Distinct())
            {
                ScheduleExclusionDay newExlusionDays = ScheduleExclusionDay.New();
                newExlusionDays.ScheduleExclusionDaysListRefId = DataSource.ID;
                newExlusionDays.ExcludeDay = dt;
                addList.Add(newExlusionDays);
            }

            try
            {
                // Suspends the combo box handler while the data source raises change notifications
                // for the added days.
                BindingSuspended = true;
                DataSource.AssignScheduleExclusionDay(addList.ToArray());
            }
            finally
            {
                BindingSuspended = false;
            }
        }

        private void updateUI()
        {
            // Editing controls follow the edit-mode flag, and the browse controls below take its
            // opposite.
            monthCalendarAdv.Enabled = listBoxExclusionList.Enabled = buttonRemove.Enabled = buttonClear.Enabled = buttonSave.Enabled = m_isInEditMode;

            textBoxName.Visible = m_isInEditMode;           
            buttonApply.Enabled = !m_isInEditMode;
            buttonEdit.Enabled = buttonAdd.Enabled = buttonDelete.Enabled = comboBoxScheduleExclusionList.Visible = !m_isInEditMode;

            if(m_isInEditMode)
            {
                // In edit mode, Remove and Clear also require at least one assigned day.
                buttonRemove.Enabled = buttonClear.Enabled = DataSource.AssignedScheduleExclusionDays.Count > 0;
            }

            // Leaves no day selected, so Remove starts from an empty selection.
            listBoxExclusionList.SelectedIndex = -1;
        }
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees designer components only during explicit disposal, never from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScheduleExclusionListPage));
        this.monthCalendarAdv = new Syncfusion.Windows.Forms.Tools.MonthCalendarAdv();
        this.listBoxExclusionList = new System.Windows.Forms.ListBox();
        this.lblInstructions = new System.Windows.Forms.Label();
        this.lblName = new System.Windows.Forms.Label();
        this.textBoxName = new System.Windows.Forms.TextBox();
        this.buttonRemove = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.buttonClear = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.buttonSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.buttonApply = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.buttonDelete = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.buttonAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.buttonEdit = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.comboBoxScheduleExclusionList = new System.Windows.Forms.ComboBox();
        this.mCrudButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.mCommitPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.panelContentContainer.SuspendLayout();
        this.mCrudButtonPanel.SuspendLayout();
        this.mCommitPanel.SuspendLayout();
        this.SuspendLayout();
        // kryptonHeader
        resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
        this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
        this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
        this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.kryptonHeader.Values.Image = null;
        // informationBarControl
        resources.ApplyResources(this.informationBarControl, "informationBarControl");
        // panelContentContainer
        this.panelContentContainer.Controls.Add(this.mCommitPanel);
        this.panelContentContainer.Controls.Add(this.mCrudButtonPanel);
        this.panelContentContainer.Controls.Add(this.buttonClear);
        this.panelContentContainer.Controls.Add(this.buttonRemove);
        this.panelContentContainer.Controls.Add(this.textBoxName);
        this.panelContentContainer.Controls.Add(this.lblName);
        this.panelContentContainer.Controls.Add(this.lblInstructions);
        this.panelContentContainer.Controls.Add(this.listBoxExclusionList);
        this.panelContentContainer.Controls.Add(this.monthCalendarAdv);
        this.panelContentContainer.Controls.Add(this.comboBoxScheduleExclusionList);
        resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
        // monthCalendarAdv
        this.monthCalendarAdv.Culture = System.Globalization.CultureInfo.InvariantCulture;
        this.monthCalendarAdv.DaysFont = new System.Drawing.Font("Verdana", 8F);
        this.monthCalendarAdv.DaysHeaderInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
        this.monthCalendarAdv.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
        this.monthCalendarAdv.HeaderEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
        this.monthCalendarAdv.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.monthCalendarAdv.HeaderHeight = 20;
        this.monthCalendarAdv.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252)))));
        this.monthCalendarAdv.HeadForeColor = System.Drawing.SystemColors.ControlText;
        this.monthCalendarAdv.HeadGradient = true;
        resources.ApplyResources(this.monthCalendarAdv, "monthCalendarAdv");
        this.monthCalendarAdv.Name = "monthCalendarAdv";
        this.monthCalendarAdv.ScrollButtonSize = new System.Drawing.Size(24, 24);
        this.monthCalendarAdv.SelectedDates = new System.DateTime[] {
            new System.DateTime(2010, 12, 14, 0, 0, 0, 0),
            new System.DateTime(2010, 12, 14, 0, 0, 0, 0)};
        this.monthCalendarAdv.Style = Syncfusion.Windows.Forms.VisualStyle.Office2010;
        this.monthCalendarAdv.ThemedEnabledGrid = true;
        this.monthCalendarAdv.WeekFont = new System.Drawing.Font("Verdana", 8F);
        this.monthCalendarAdv.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
        this.monthCalendarAdv.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
        this.monthCalendarAdv.NoneButton.Location = ((System.Drawing.Point)(resources.GetObject("monthCalendarAdv.NoneButton.Location")));
        this.monthCalendarAdv.NoneButton.Size = ((System.Drawing.Size)(resources.GetObject("monthCalendarAdv.NoneButton.Size")));
        this.monthCalendarAdv.NoneButton.Text = resources.GetString("monthCalendarAdv.NoneButton.Text");
        this.monthCalendarAdv.NoneButton.UseVisualStyle = true;
        this.monthCalendarAdv.NoneButton.Visible = ((bool)(resources.GetObject("monthCalendarAdv.NoneButton.Visible")));
        this.monthCalendarAdv.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
        this.monthCalendarAdv.TodayButton.Location = ((System.Drawing.Point)(resources.GetObject("monthCalendarAdv.TodayButton.Location")));
        this.monthCalendarAdv.TodayButton.Size = ((System.Drawing.Size)(resources.GetObject("monthCalendarAdv.TodayButton.Size")));
        this.monthCalendarAdv.TodayButton.Text = resources.GetString("monthCalendarAdv.TodayButton.Text");
        this.monthCalendarAdv.TodayButton.UseVisualStyle = true;
        this.monthCalendarAdv.TodayButton.Visible = ((bool)(resources.GetObject("monthCalendarAdv.TodayButton.Visible")));
        this.monthCalendarAdv.DateSelected += new System.EventHandler(this.monthCalendarAdv_DateSelected);
        // listBoxExclusionList
        this.listBoxExclusionList.FormattingEnabled = true;
        resources.ApplyResources(this.listBoxExclusionList, "listBoxExclusionList");
        this.listBoxExclusionList.Name = "listBoxExclusionList";
        // lblInstructions
        resources.ApplyResources(this.lblInstructions, "lblInstructions");
        this.lblInstructions.Name = "lblInstructions";
        // lblName
        resources.ApplyResources(this.lblName, "lblName");
        this.lblName.Name = "lblName";
        // textBoxName
        resources.ApplyResources(this.textBoxName, "textBoxName");
        this.textBoxName.Name = "textBoxName";
        // buttonRemove
        resources.ApplyResources(this.buttonRemove, "buttonRemove");
        this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonRemove.Name = "buttonRemove";
        this.buttonRemove.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.buttonRemove.Values.Image = null;
        this.buttonRemove.Values.ImageStates.ImageCheckedNormal = null;
        this.buttonRemove.Values.ImageStates.ImageCheckedPressed = null;
        this.buttonRemove.Values.ImageStates.ImageCheckedTracking = null;
        this.buttonRemove.Values.Text = resources.GetString("buttonRemove.Values.Text");
        this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
        // buttonClear
        resources.ApplyResources(this.buttonClear, "buttonClear");
        this.buttonClear.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonClear.Name = "buttonClear";
        this.buttonClear.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.buttonClear.Values.Image = null;
        this.buttonClear.Values.ImageStates.ImageCheckedNormal = null;
        this.buttonClear.Values.ImageStates.ImageCheckedPressed = null;
        this.buttonClear.Values.ImageStates.ImageCheckedTracking = null;
        this.buttonClear.Values.Text = resources.GetString("buttonClear.Values.Text");
        this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
        // buttonSave
        resources.ApplyResources(this.buttonSave, "buttonSave");
        this.buttonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonSave.Name = "buttonSave";
        this.buttonSave.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.buttonSave.Values.Image = null;
        this.buttonSave.Values.ImageStates.ImageCheckedNormal = null;
        this.buttonSave.Values.ImageStates.ImageCheckedPressed = null;
        this.buttonSave.Values.ImageStates.ImageCheckedTracking = null;
        this.buttonSave.Values.Text = resources.GetString("buttonSave.Values.Text");
        this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
        // buttonApply
        resources.ApplyResources(this.buttonApply, "buttonApply");
        this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonApply.Name = "buttonApply";
        this.buttonApply.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.buttonApply.Values.Image = null;
        this.buttonApply.Values.ImageStates.ImageCheckedNormal = null;
        this.buttonApply.Values.ImageStates.ImageCheckedPressed = null;
        this.buttonApply.Values.ImageStates.ImageCheckedTracking = null;
        this.buttonApply.Values.Text = resources.GetString("buttonApply.Values.Text");
        this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
        // buttonDelete
        resources.ApplyResources(this.buttonDelete, "buttonDelete");
        this.buttonDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.buttonDelete.Values.Image = null;
        this.buttonDelete.Values.ImageStates.ImageCheckedNormal = null;
        this.buttonDelete.Values.ImageStates.ImageCheckedPressed = null;
        this.buttonDelete.Values.ImageStates.ImageCheckedTracking = null;
        this.buttonDelete.Values.Text = resources.GetString("buttonDelete.Values.Text");
        this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
        // buttonAdd
        resources.ApplyResources(this.buttonAdd, "buttonAdd");
        this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonAdd.Name = "buttonAdd";
        this.buttonAdd.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.buttonAdd.Values.Image = null;
        this.buttonAdd.Values.ImageStates.ImageCheckedNormal = null;
        this.buttonAdd.Values.ImageStates.ImageCheckedPressed = null;
        this.buttonAdd.Values.ImageStates.ImageCheckedTracking = null;
        this.buttonAdd.Values.Text = resources.GetString("buttonAdd.Values.Text");
        this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
        // buttonEdit
        resources.ApplyResources(this.buttonEdit, "buttonEdit");
        this.buttonEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.Values.ExtraText = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
        this.buttonEdit.Values.Image = null;
        this.buttonEdit.Values.ImageStates.ImageCheckedNormal = null;
        this.buttonEdit.Values.ImageStates.ImageCheckedPressed = null;
        this.buttonEdit.Values.ImageStates.ImageCheckedTracking = null;
        this.buttonEdit.Values.Text = resources.GetString("buttonEdit.Values.Text");
        this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
        // comboBoxScheduleExclusionList
        this.comboBoxScheduleExclusionList.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxScheduleExclusionList, "comboBoxScheduleExclusionList");
        this.comboBoxScheduleExclusionList.Name = "comboBoxScheduleExclusionList";
        // mCrudButtonPanel
        this.mCrudButtonPanel.Controls.Add(this.buttonDelete);
        this.mCrudButtonPanel.Controls.Add(this.buttonAdd);
        this.mCrudButtonPanel.Controls.Add(this.buttonEdit);
        resources.ApplyResources(this.mCrudButtonPanel, "mCrudButtonPanel");
        this.mCrudButtonPanel.Name = "mCrudButtonPanel";
        // mCommitPanel
        this.mCommitPanel.Controls.Add(this.buttonApply);
        this.mCommitPanel.Controls.Add(this.buttonSave);
        resources.ApplyResources(this.mCommitPanel, "mCommitPanel");
        this.mCommitPanel.Name = "mCommitPanel";
        // ScheduleExclusionListPage
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Name = "ScheduleExclusionListPage";
        this.panelContentContainer.ResumeLayout(false);
        this.panelContentContainer.PerformLayout();
        this.mCrudButtonPanel.ResumeLayout(false);
        this.mCrudButtonPanel.PerformLayout();
        this.mCommitPanel.ResumeLayout(false);
        this.mCommitPanel.PerformLayout();
        this.ResumeLayout(false);

        }
        #endregion

        #region Components
        /// <summary>
        /// Its DateSelected event is wired to monthCalendarAdv_DateSelected in InitializeComponent.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.MonthCalendarAdv monthCalendarAdv;
        private ListBox listBoxExclusionList;
        private Label lblInstructions;
        private Label lblName;
        private TextBox textBoxName;
        private IContainer components;
        private KryptonButton buttonRemove;
        private KryptonButton buttonClear;
        private KryptonButton buttonSave;
        private KryptonButton buttonApply;
        private KryptonButton buttonDelete;
        private KryptonButton buttonAdd;
        private KryptonButton buttonEdit;
        private ComboBox comboBoxScheduleExclusionList;
        /// <summary>
        /// These flow panels hold Apply and Save, and Delete, Add and Edit, respectively.
        /// </summary>
        private FlowLayoutPanel mCommitPanel;
        private FlowLayoutPanel mCrudButtonPanel;
        #endregion
    }
}
