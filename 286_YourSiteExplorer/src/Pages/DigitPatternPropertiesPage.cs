/*
 * Edits one DigitPattern: its pattern text (or, for a call direction, a read-only name), its
 * toll-fraud flag, and its rate and call type, with a breadcrumb strip of its ancestors above the
 * form. LoadState decides which controls show and registers the bindings, and the base class
 * routes each edit to ControlChanged. ControlChanged intercepts some edits before they reach the
 * bound object. On a pattern with children, a toll-fraud, rate or call-type change asks for
 * confirmation and can be copied down the whole subtree. A new pattern text is rejected if a
 * sibling already has that name or if it fails the application's pattern regex. Breadcrumb clicks
 * raise an event carrying the clicked pattern's ID.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Windows.Forms.Controls;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

#endregion

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class DigitPatternPropertiesPage : DataPageBase
    {
        /// <summary>
        /// Set to true only while this page writes textBoxDigitPattern.Text itself, so that
        /// ControlChanged returns at once instead of validating its own reset as a user edit.
        /// </summary>
        private bool m_avoidControlChange;
        private IContainer components;
        private CheckBox checkBoxIsTollFraud;
        private Label lblCallType;
        private Label lblCallRate;
        private Label lblTollFraud;
        private Label lblDigitPattern;
        private ToolStrip toolStripBreadCrumbs;
        private EntityCollectionControl ucCallRateSelector;
        private EntityCollectionControl ucCallTypeSelector;
        private TableLayoutPanel mLayoutPanel;
        private Label labelDigitPattern;
        private TextBox textBoxDigitPattern;
        private FlowLayoutPanel mPatternPanel;

        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal; }
        }

        /// <summary>
        /// The base data source cast to DigitPattern; null when the base data source is null or of
        /// another type.
        /// </summary>
        public DigitPattern DataSource
        {
            get { return base.DataSource as DigitPattern; }
        }

        public bool LabelDigitPatternVisibilty
        {
            get { return labelDigitPattern.Visible; }
            set { labelDigitPattern.Visible = value; }
        }

        public DigitPatternPropertiesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the strip from scratch: first the current pattern in bold, then each ancestor
        /// from GetParent inserted at index 0. For a pattern C with parent P and grandparent G, the
        /// items end up as G, P, C. Each button's Tag holds its pattern's ID, which
        /// digitPatternButton_Click reads.
        /// </summary>
        private void buildBreadCrumbs()
        {
            toolStripBreadCrumbs.Items.Clear();

            // Font and colour come from the global Krypton palette for the header's content style,
            // so the crumbs match the header text. Only the font family is reused, and the size is
            // taken from each button's own font.
            var boldFont = KryptonManager.CurrentGlobalPalette.GetContentShortTextFont(kryptonHeader.StateCommon.ContentStyle, PaletteState.Normal);
            var boldColor = KryptonManager.CurrentGlobalPalette.GetContentShortTextColor1(kryptonHeader.StateCommon.ContentStyle, PaletteState.Normal);

            var current = App.GetDigitPatternName(DataSource);

            ToolStripItem button = new ToolStripButton(current);
            button.Font = new Font(boldFont.FontFamily, button.Font.Size, FontStyle.Bold);
            button.ForeColor = boldColor;
            button.Tag = DataSource.ID;
            button.Click += digitPatternButton_Click;

            toolStripBreadCrumbs.Items.Insert(0, button);

            // The walk stops when GetParent returns null, that is, after the root has been added.
            var current1 = DataSource.GetParent();
            while (current1 != null)
            {
                var parent = App.GetDigitPatternName(current1);

                ToolStripItem another = new ToolStripButton(parent);
                another.Font = new Font(boldFont.FontFamily, another.Font.Size, FontStyle.Regular);
                another.ForeColor = boldColor;
                another.Tag = current1.ID;
                another.Click += digitPatternButton_Click;

                toolStripBreadCrumbs.Items.Insert(0, another);

                current1 = current1.GetParent();
            }
        }

        /// <summary>
        /// Raised with the ID of the clicked crumb. The page does not navigate itself, so whoever
        /// subscribes must select the matching pattern.
        /// </summary>
        public event EventHandler<DigitPatternBreadCrumbButtonClickEventArgs> DigitPatternBreadCrumbButtonClick;

        protected virtual void OnDigitPatternBreadCrumbButtonClick(object sender, DigitPatternBreadCrumbButtonClickEventArgs e)
        {
            DigitPatternBreadCrumbButtonClick.Fire(sender, e);
        }

        /// <summary>
        /// The breadcrumb and header text are derived from the pattern, so both are rebuilt only
        /// when the changed property is Pattern. The name is compared ignoring case.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            if ((e.ChangedPropertyName != null) && (e.ChangedPropertyName.Equals("Pattern", StringComparison.InvariantCultureIgnoreCase)))
            {
                base.updateHeader();
                buildBreadCrumbs();
            }
        }

        private void digitPatternButton_Click(object sender, EventArgs e)
        {
            var button = sender as ToolStripItem;

            // Only items whose Tag is a Guid raise the event, which covers every button
            // buildBreadCrumbs creates.
            if ((button != null) && (button.Tag != null) && (button.Tag is Guid) && (button.Tag != null))
            {
                var id = (Guid) button.Tag;

                var args = new DigitPatternBreadCrumbButtonClickEventArgs(id);
                OnDigitPatternBreadCrumbButtonClick(sender, args);
            }
        }

        /// <summary>
        /// Keep this in step with unhookEvents. Each handler added here must be removed there, or a
        /// reloaded page would open the dialog twice.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();

            ucCallRateSelector.LaunchSelectionDialog += ucCallRateSelector_LaunchSelectionDialog;
            ucCallTypeSelector.LaunchSelectionDialog += ucCallTypeSelector_LaunchSelectionDialog;
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();

            ucCallRateSelector.LaunchSelectionDialog -= ucCallRateSelector_LaunchSelectionDialog;
            ucCallTypeSelector.LaunchSelectionDialog -= ucCallTypeSelector_LaunchSelectionDialog;
        }

        /// <summary>
        /// Binding stays suspended while the controls are set up. A call direction shows its name
        /// in labelDigitPattern and gets no Pattern binding. Any other pattern gets the editable,
        /// bound textbox. base.LoadState runs last, after every binding is registered and the
        /// header and crumbs are built.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            if (App.IsCallDirection(DataSource))
            {
                labelDigitPattern.Text = App.GetDigitPatternName(DataSource);

                textBoxDigitPattern.Visible = false;
                labelDigitPattern.Visible = true;
            }
            else
            {
                labelDigitPattern.Visible = false;
                textBoxDigitPattern.Visible = true;
                textBoxDigitPattern.Focus();

                AddBoundControl(new BindingInfo(textBoxDigitPattern, "Pattern"));
            }

            // This check runs after the call-direction check and overrides its label visibility.
            // On the internal root, both the caption and the value label are hidden. Otherwise the
            // value label shows only for call directions.
            if (App.IsInternalRootPattern(DataSource))
            {
                lblDigitPattern.Visible = false;
                labelDigitPattern.Visible = false;
            }
            else
            {
                lblDigitPattern.Visible = true;
                labelDigitPattern.Visible = App.IsCallDirection(DataSource);
            }

            checkBoxIsTollFraud.Visible = true;
            AddBoundControl(new BindingInfo(checkBoxIsTollFraud, "IsTollFraud"));

            // Initialize certain controls.
            InitializeControls();

            // Initialize ucCallRateSelector and ucCallTypeSelector
            ucCallRateSelector.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(id);
            // DisplayMemberFunc turns the stored ID into a name through the lookup list, while the
            // binding itself carries the RateRefId value. The call-type selector below works the
            // same way.
            AddBoundControl(new BindingInfo(ucCallRateSelector, DigitPattern.Properties.RateRefId.Name));

            ucCallTypeSelector.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(id);
            AddBoundControl(new BindingInfo(ucCallTypeSelector, DigitPattern.Properties.CallTypeRefId.Name));

            // Without the clear button the user can replace a rate or call type but cannot blank
            // it from this page.
            ucCallRateSelector.ShowClearButton = false;
            ucCallTypeSelector.ShowClearButton = false;

            SetTitleTextandValue();
            base.updateHeader();
            buildBreadCrumbs();
            base.LoadState();
        }

        /// <summary>
        /// The disabled panel is hidden first, then shown again only for a pattern with neither
        /// call type nor rate whose owning tab holds a SubscriberPlan or SubscriberPlanCollection.
        /// In that case an information message is shown, and InformationBarMessageLinkClicked later
        /// removes both the message and the panel.
        /// </summary>
        public override void Activate()
        {
            HideDisabledPanel();

            if ((DataSource != null) && (DataSource.GetCallType() == null) && (DataSource.GetRate() == null))
            {
                var owningTab = App.Tabs.FindTabForPage(this);

                if (owningTab != null)
                {
                    if ((owningTab.BusinessObjectContainer.GetDataSourceType() == typeof (SubscriberPlanCollection)) ||
                        (owningTab.BusinessObjectContainer.GetDataSourceType() == typeof (SubscriberPlan)))
                    {
                        ShowDisabledPanel();
                        panelBaseHeader.Visible = true;
                        HeaderVisible = false;
                        informationBarControl.ShowInformationMessage(Resources.InfoSubscriberPlanBasicToAdvanced);
                    }
                }
            }

            base.Activate();
        }

        public void InitializeControls()
        {
        }

        public override void ResetState()
        {
            base.ResetState();
        }

        /// <summary>
        /// Call directions get the call-direction caption, and their name is also copied into
        /// textBoxDigitPattern, which LoadState has hidden and left unbound for them. Other
        /// patterns get the digit-pattern caption only.
        /// </summary>
        private void SetTitleTextandValue()
        {
            if (App.IsCallDirection(DataSource))
            {
                lblDigitPattern.Text = Resources.CallDirection;
                textBoxDigitPattern.Text = App.GetDigitPatternName(DataSource);
            }
            else
            {
                lblDigitPattern.Text = Resources.DigitPattern;
            }
        }

        /// <summary>
        /// Pre-order and depth-first: each pattern is set before its children, and a null Children
        /// list ends that branch. Recursion depth equals the depth of the subtree. The two methods
        /// below walk the tree the same way.
        /// </summary>
        public void ApplyCallTypeToThisAndAllChildren(DigitPattern digitPattern, CallType callType)
        {
            // Set the Call Type on this
            digitPattern.SetCallType(callType);

            // Recurse all the Children
            if (digitPattern.Children != null)
            {
                foreach (var child in digitPattern.Children)
                {
                    // Recurse a child
                    ApplyCallTypeToThisAndAllChildren(child, callType);
                }
            }
        }

        /// <summary>
        /// Same walk as ApplyCallTypeToThisAndAllChildren, but it calls SetRate on every node of
        /// the subtree.
        /// </summary>
        public void ApplyRateToThisAndAllChildren(DigitPattern digitPattern, Rate rate)
        {
            // Set the Rate on this
            digitPattern.SetRate(rate);

            // Recurse all the Children
            if (digitPattern.Children != null)
            {
                foreach (var child in digitPattern.Children)
                {
                    // Recurse a child
                    ApplyRateToThisAndAllChildren(child, rate);
                }
            }
        }

        /// <summary>
        /// Same walk, but it assigns IsTollFraud directly on each node.
        /// </summary>
        public void ApplyTollFraudToThisAndAllChildren(DigitPattern digitPattern, bool isTollFraud)
        {
            // Set the Toll Fraud
            digitPattern.IsTollFraud = isTollFraud;

            // Recurse all the Children
            if (digitPattern.Children != null)
            {
                foreach (var child in digitPattern.Children)
                {
                    // Recurse a child
                    ApplyTollFraudToThisAndAllChildren(child, isTollFraud);
                }
            }
        }


        /// <summary>
        /// Every bound edit passes through here, and only a call to base.ControlChanged writes it
        /// to the data source. Any early return therefore leaves the data source unchanged.
        /// </summary>
        protected override void ControlChanged(object sender, EventArgs e)
        {
            // Guards against the TextChanged that this method causes when it restores the textbox
            // text below.
            if (m_avoidControlChange)
            {
                return;
            }

            var control = sender as Control;

            if (control == null)
            {
                return;
            }

            var bindingInfo = GetBindingInfo(control);

            // A control with no binding info or no property name is ignored and never written.
            if ((bindingInfo == null) || (bindingInfo.PropertyName == null) || (bindingInfo.PropertyName == string.Empty))
            {
                return;
            }

            // See if they have changed the Toll Fraud, Rate, Call Type or Hide In Reports
            if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.IsTollFraud.Name) ||
                bindingInfo.PropertyName.Equals(DigitPattern.Properties.RateRefId.Name) ||
                bindingInfo.PropertyName.Equals(DigitPattern.Properties.CallTypeRefId.Name) ||
                bindingInfo.PropertyName.Equals(PhoneNumber.Properties.HideInReports.Name))
            {
                // Only do this if there are children.
                if ((DataSource != null) && (DataSource.Children != null) && (DataSource.Children.Count > 0))
                {
                    // The prompt describes the value the user just chose: the checkbox state, or
                    // the text shown in the matching selector.
                    var userMessage = string.Empty;

                    if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.IsTollFraud.Name))
                    {
                        userMessage = ((CheckBox) control).Checked ? Resources.SetTollFraud : Resources.UnsetTollFraud;
                    }
                    else if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.RateRefId.Name))
                    {
                        userMessage = string.Format(Resources.SetRateTo, ucCallRateSelector.TextName.Text);
                    }
                    else if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.CallTypeRefId.Name))
                    {
                        userMessage = string.Format(Resources.SetCallTypeTo, ucCallTypeSelector.TextName.Text);
                    }
                    else if (bindingInfo.PropertyName.Equals(PhoneNumber.Properties.HideInReports.Name))
                    {
                        userMessage = ((CheckBox) control).Checked ? Resources.SetHideInReports : Resources.UnsetHideInReports;
                    }

                    // The dialog returns both the button pressed and whether the change should
                    // apply to all child patterns.
                    var dialog = new ConfirmDigitPatternChangesDialog();
                    var response = dialog.Show(App.ApplicationContext.MainForm, userMessage);

                    // Check the result
                    if (response.DialogResult == DialogResult.OK)
                    {
                        // With binding suspended, the recursive helpers write the whole subtree,
                        // including DataSource itself, and base.ControlChanged is not called. The
                        // rate and call type are read back from DataSource, not from the
                        // selectors. The selection-dialog handlers below have already set them on
                        // each DigitPattern in the container.
                        if (response.ApplyToAll)
                        {
                            // Avoid further updates
                            BindingSuspended = true;

                            // recurse and update the entire hierarchy
                            if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.IsTollFraud.Name))
                            {
                                // Toll fraud is the one value taken from the control, since the
                                // checkbox is what the user toggled.
                                ApplyTollFraudToThisAndAllChildren(DataSource, checkBoxIsTollFraud.Checked);
                            }
                            else if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.RateRefId.Name))
                            {
                                ApplyRateToThisAndAllChildren(DataSource, DataSource.GetRate());
                            }
                            else if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.CallTypeRefId.Name))
                            {
                                ApplyCallTypeToThisAndAllChildren(DataSource, DataSource.GetCallType());
                            }

                            // Apply again
                            BindingSuspended = false;
                        }
                        else
                        {
                            // Allow binding to take effect
                            base.ControlChanged(sender, e);

                            // If there is an active Subscriber Plan ... perform a Validate call on it..
                            var subscriberPlanEntity = App.GetPlanForDigitPattern(DataSource);
                            if (subscriberPlanEntity != null)
                            {
                                subscriberPlanEntity.Validate();
                            }
                        }
                    }
                    else
                    {
                        // they cancelled.  reload the controls.
                        BindingSuspended = true;
                        // Cancel reloads the control while binding is suspended, so the reload is
                        // not written back as another edit.
                        LoadControlData(control);
                        BindingSuspended = false;
                    }

                    // Patterns without children skip the prompt and reach the general path below.
                    return;
                }
            }

            // See if they have updated the Digit pattern and not the call direction
            if (bindingInfo.PropertyName.Equals(DigitPattern.Properties.Pattern.Name) && (!App.IsCallDirection(DataSource)))
            {
                // Applies only to ordinary patterns, because call directions have no editable
                // textbox.
                try
                {
                    // See if this value already exists..

                    // Get their update
                    var newDigitPattern = textBoxDigitPattern.Text;

                    // Get the parent's children
                    var childrenPatterns = DataSource.GetParent().Children;

                    // See if they match (they shouldn't if they changed anything)
                    foreach (var child in childrenPatterns)
                    {
                        // The textbox forces upper case, so the comparison sees upper-case text
                        // against each sibling's Name, case-sensitively. On a match the text is
                        // put back to the pattern's current Name and a warning is shown.
                        if (child.Name.Equals(newDigitPattern))
                        {
                            // They do match.

                            // Have to update the UI to show it matches same pattern as child..
                            BindingSuspended = true;
                            // Both flags are needed here. BindingSuspended stops the reset from
                            // reaching the data source, and m_avoidControlChange stops it from
                            // re-entering this method.
                            m_avoidControlChange = true;
                            textBoxDigitPattern.Text = DataSource.Name;
                            m_avoidControlChange = false;
                            BindingSuspended = false;

                            MessageBox.Show(Resources.DuplicationDigitPatternCaption,
                                            Resources.DuplicationDigitPatternTitle,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;
                        }
                    }

                    // Validate the pattern
                    var validationRegex = new Regex(App.DIGIT_PATTERN_REGEX, RegexOptions.IgnoreCase);

                    // The regex is built from App.DIGIT_PATTERN_REGEX on each edit, ignoring case.
                    // Failing text is replaced with the stored Pattern and an error is shown. This
                    // path sets only m_avoidControlChange.
                    if (!validationRegex.IsMatch(textBoxDigitPattern.Text))
                    {
                        // Load up the old data
                        m_avoidControlChange = true;
                        textBoxDigitPattern.Text = DataSource.Pattern;
                        m_avoidControlChange = false;
                        MessageBox.Show(Resources.ErrorDigitPatternValidationRule,
                                        Resources.InvalidDigitPattern,
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    // Allow binding to take effect
                    base.ControlChanged(sender, e);
                }
                catch (ArgumentException ex)
                {
                    // Regex throws ArgumentException for an invalid expression. It is logged and
                    // rethrown with "throw;", so the original stack trace is kept.
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Syntax error in the regular expression. {0}", ex);
                    throw;
                }
            }
            else
            {
                // Allow binding to take effect
                base.ControlChanged(sender, e);

                // If there is an active Subscriber Plan ... perform a Validate call on it..
                var subscriberPlanEntity = App.GetPlanForDigitPattern(DataSource);
                // Reached by call-direction edits, by edits to other bound properties, and by the
                // four confirmable properties on childless patterns. After the write, the
                // subscriber plan containing this pattern, if any, is validated.
                if (subscriberPlanEntity != null)
                {
                    subscriberPlanEntity.Validate();
                }
            }
        }

        /// <summary>
        /// The header title is the pattern's display name, as also used for the breadcrumbs, with
        /// an empty description.
        /// </summary>
        protected override void updateHeader()
        {
            updateHeader(false, App.GetDigitPatternName(DataSource), string.Empty);
        }

        protected override void InformationBarMessageLinkClicked(object sender, InformationBarMessageLinkClickedEventArgs e)
        {
            // Undoes what Activate shows for a pattern in a subscriber plan that has no rate or
            // call type.
            informationBarControl.Hide();
            HideDisabledPanel();
        }


        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            base.App_BeforeSave(sender, e);
        }

        /// <summary>
        /// The current rate, if any, is pre-checked and sorted to the top, and only one row can be
        /// chosen. On OK the choice is set on every DigitPattern in the container's data source,
        /// not only on DataSource. A selected record that is not a Rate becomes null and is passed
        /// to SetRate as null.
        /// </summary>
        private void ucCallRateSelector_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Resources.SelectRateTitle, new[] {Rate.Properties.Name.FieldName}, true, true, new RatePage()))
            {
                if (DataSource.GetRate() != null)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(DataSource.GetRate().ID);
                    dialog.GroupingFilteredpagedList.SortBySelected = true;
                }

                dialog.SetDataSource<RateCollection, Rate>(Rate.New());

                // Configure the list.
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var rate = dialog.GetSelectedRecord() as Rate;

                    foreach (var digitPattern in DataSourceContainer.DataSource.OfType<DigitPattern>())
                    {
                        digitPattern.SetRate(rate);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the rate dialog, but for CallType: the current call type is pre-checked,
        /// and on OK SetCallType is applied to every DigitPattern in the container.
        /// </summary>
        private void ucCallTypeSelector_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Resources.SelectCallTypeTitle, new[] {CallType.Properties.Name.FieldName}, true, true, new CallTypePage()))
            {
                if (DataSource.GetCallType() != null)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(DataSource.GetCallType().ID);
                    dialog.GroupingFilteredpagedList.SortBySelected = true;
                }

                dialog.SetDataSource<CallTypeCollection, CallType>(CallType.New());

                // Configure the list.
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var callType = dialog.GetSelectedRecord() as CallType;
                    foreach (var digitPattern in DataSourceContainer.DataSource.OfType<DigitPattern>())
                    {
                        digitPattern.SetCallType(callType);
                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (DigitPatternPropertiesPage));
            this.checkBoxIsTollFraud = new System.Windows.Forms.CheckBox();
            this.lblCallType = new System.Windows.Forms.Label();
            this.lblCallRate = new System.Windows.Forms.Label();
            this.lblTollFraud = new System.Windows.Forms.Label();
            this.lblDigitPattern = new System.Windows.Forms.Label();
            this.toolStripBreadCrumbs = new System.Windows.Forms.ToolStrip();
            this.ucCallRateSelector = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucCallTypeSelector = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mPatternPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.labelDigitPattern = new System.Windows.Forms.Label();
            this.textBoxDigitPattern = new System.Windows.Forms.TextBox();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mLayoutPanel.SuspendLayout();
            this.mPatternPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (180)))), ((int) (((byte) (209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((Image) (resources.GetObject("kryptonHeader.Values.Image")));
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.mLayoutPanel);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // checkBoxIsTollFraud
            // 
            resources.ApplyResources(this.checkBoxIsTollFraud, "checkBoxIsTollFraud");
            this.checkBoxIsTollFraud.Name = "checkBoxIsTollFraud";
            this.checkBoxIsTollFraud.UseVisualStyleBackColor = true;
            // 
            // lblCallType
            // 
            resources.ApplyResources(this.lblCallType, "lblCallType");
            this.lblCallType.Name = "lblCallType";
            // 
            // lblCallRate
            // 
            resources.ApplyResources(this.lblCallRate, "lblCallRate");
            this.lblCallRate.Name = "lblCallRate";
            // 
            // lblTollFraud
            // 
            resources.ApplyResources(this.lblTollFraud, "lblTollFraud");
            this.lblTollFraud.Name = "lblTollFraud";
            // 
            // lblDigitPattern
            // 
            resources.ApplyResources(this.lblDigitPattern, "lblDigitPattern");
            this.lblDigitPattern.Name = "lblDigitPattern";
            // 
            // toolStripBreadCrumbs
            // 
            resources.ApplyResources(this.toolStripBreadCrumbs, "toolStripBreadCrumbs");
            this.toolStripBreadCrumbs.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripBreadCrumbs.Name = "toolStripBreadCrumbs";
            // 
            // ucCallRateSelector
            // 
            resources.ApplyResources(this.ucCallRateSelector, "ucCallRateSelector");
            this.ucCallRateSelector.Name = "ucCallRateSelector";
            // 
            // ucCallTypeSelector
            // 
            resources.ApplyResources(this.ucCallTypeSelector, "ucCallTypeSelector");
            this.ucCallTypeSelector.Name = "ucCallTypeSelector";
            // 
            // mLayoutPanel
            // 
            resources.ApplyResources(this.mLayoutPanel, "mLayoutPanel");
            this.mLayoutPanel.Controls.Add(this.mPatternPanel, 1, 0);
            this.mLayoutPanel.Controls.Add(this.lblDigitPattern, 0, 0);
            this.mLayoutPanel.Controls.Add(this.checkBoxIsTollFraud, 1, 3);
            this.mLayoutPanel.Controls.Add(this.lblTollFraud, 0, 3);
            this.mLayoutPanel.Controls.Add(this.ucCallRateSelector, 1, 2);
            this.mLayoutPanel.Controls.Add(this.ucCallTypeSelector, 1, 1);
            this.mLayoutPanel.Controls.Add(this.lblCallRate, 0, 2);
            this.mLayoutPanel.Controls.Add(this.lblCallType, 0, 1);
            this.mLayoutPanel.Name = "mLayoutPanel";
            // 
            // mPatternPanel
            // 
            this.mPatternPanel.Controls.Add(this.labelDigitPattern);
            this.mPatternPanel.Controls.Add(this.textBoxDigitPattern);
            resources.ApplyResources(this.mPatternPanel, "mPatternPanel");
            this.mPatternPanel.Name = "mPatternPanel";
            // 
            // labelDigitPattern
            // 
            resources.ApplyResources(this.labelDigitPattern, "labelDigitPattern");
            this.labelDigitPattern.Name = "labelDigitPattern";
            // 
            // textBoxDigitPattern
            // 
            this.textBoxDigitPattern.CharacterCasing = CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxDigitPattern, "textBoxDigitPattern");
            this.textBoxDigitPattern.Name = "textBoxDigitPattern";
            // 
            // DigitPatternPropertiesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStripBreadCrumbs);
            this.HeaderVisible = false;
            this.Name = "DigitPatternPropertiesPage";
            this.Controls.SetChildIndex(this.toolStripBreadCrumbs, 0);
            this.Controls.SetChildIndex(this.panelBaseHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mLayoutPanel.ResumeLayout(false);
            this.mLayoutPanel.PerformLayout();
            this.mPatternPanel.ResumeLayout(false);
            this.mPatternPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
