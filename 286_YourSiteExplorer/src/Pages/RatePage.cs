/*
 * Edits one Rate: a name, a per-call surcharge, boundary duration and surcharge settings and a
 * rounding flag are bound through the base page, while an embedded ChargeBandCategoryPage shows
 * the rate's charge bands in a grid. Lifecycle calls, dirty state and closing state are passed on
 * to that child page, so both halves act as a single page. Before a save, the grid's open cell
 * edit is committed. After a save, the dirty flags are rebuilt from the business objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;


namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class RatePage : DataPageBase
    {
        #region fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelSurchargePerCall;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlMain;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mChargeBandsTab;
        private System.Windows.Forms.Label mBoundaryCrossingPercentageSurchargeLabel;
        private System.Windows.Forms.Label mBoundaryCrossingSurchargeLabel;
        private System.Windows.Forms.Label mBoundarySecondsLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private YourSiteExplorer.Controls.NumericUpDownCurrencyControl numericUpDownSurchargePerCall;
        private YourSiteExplorer.Controls.NumericUpDownCurrencyControl numericUpDownBoundaryCrossingSurcharge;
        private YourSiteExplorer.Controls.NumericUpDownPercentControl numericUpDownBoundaryMarkupPercent;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mBoundaryDurationPicker;
        /// <summary>
        /// Child page holding the charge band grid. It receives the parent rate and its charge
        /// bands in LoadState and is kept in step by every lifecycle override below.
        /// </summary>
        private ChargeBandCategoryPage mChargeBandSubPage;
        private System.Windows.Forms.CheckBox mRoundToCostIntervalCheckBox;

        #endregion fields

        #region constructor
		
        public RatePage()
		{
		    InitializeComponent();
		}

        #endregion constructor

        #region properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rate DataSource
        {
            get
            {
                return base.DataSource as Rate;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool PageIsDirty
        {
            get
            {
                // The page counts as dirty when either its own fields or the charge band grid has
                // unsaved changes. Setting the flag sets it on both this page and the charge band grid.
                return (base.PageIsDirty || this.mChargeBandSubPage.PageIsDirty);
            }
            set
            {
                base.PageIsDirty = value;
                this.mChargeBandSubPage.PageIsDirty = value;
            }
        }

        /// <summary>
        /// Setting closing state also sets it on the child page, so the grid sees the same closing
        /// state as this page.
        /// </summary>
        public override bool IsClosing
        {
            get
            {
                return base.IsClosing;
            }
            set
            {
                base.IsClosing = value;
                this.mChargeBandSubPage.IsClosing = value;
            }
        }
        #endregion properties

        #region base event handler methods

        /// <summary>
        /// Clears every bound control to its blank value. The rounding checkbox goes back to
        /// checked, the same default the designer gives it. The child page is then reset as well.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            this.textBoxName.Text = string.Empty;            
            this.numericUpDownSurchargePerCall.CurrencyTextBox.DecimalValue = 0;
            this.mBoundaryDurationPicker.Value = TimeSpan.Zero;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.DoubleValue = 0;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.DecimalValue = 0;
            this.mRoundToCostIntervalCheckBox.Checked = true;
            this.mChargeBandSubPage.ResetState();
        }

        /// <summary>
        /// Puts the cursor in the first text box on the form.
        /// </summary>
        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void LoadState()
        {
            // Binding is suspended while the controls are registered with the base page.
            this.BindingSuspended = true;

            // Bind the text boxes
            base.AddBoundControl(new BindingInfo(this.textBoxName, false, true, this.labelName));

            base.AddBoundControl(new BindingInfo(this.numericUpDownSurchargePerCall));
            base.AddBoundControl(new BindingInfo(this.mBoundaryDurationPicker));
            base.AddBoundControl(new BindingInfo(this.numericUpDownBoundaryMarkupPercent));
            base.AddBoundControl(new BindingInfo(this.numericUpDownBoundaryCrossingSurcharge));
            base.AddBoundControl(new BindingInfo(this.mRoundToCostIntervalCheckBox));

            // The charge band page is set up only after the base load has run, since it reads
            // this.DataSource.
            base.LoadState();

            // With no Rate bound, the child page gets no parent rate or container, but it is still
            // loaded and its grid mode is still set.
            if (this.DataSource != null)
            {
                this.mChargeBandSubPage.SetParentRate(this.DataSource);
                this.mChargeBandSubPage.DataSourceContainer = new BusinessObjectContainer(
                    this.DataSource.GetChargeBands(),
                    true);
            }
            this.mChargeBandSubPage.LoadState();
            this.SetChargeBandGridMode();

            // When saving is turned off, the whole charge band page is disabled so its grid cannot
            // take edits.
            if (!App.SaveButtonEnabled)
            {
                this.mChargeBandSubPage.Enabled = false;
            }
        }

        /// <summary>
        /// After a refresh, the child's dirty flag is cleared here; the base handler deals with
        /// this page's own state.
        /// </summary>
        protected override void businessObjectContainer_Refreshed(object sender, YourSiteExplorer.ObjectModel.Types.RefreshEventArgs e)
        {
            base.businessObjectContainer_Refreshed(sender, e);
            this.mChargeBandSubPage.PageIsDirty = false;
        }

        /// <summary>
        /// The child page is activated before the base page.
        /// </summary>
        public override void Activate()
        {
            this.mChargeBandSubPage.Activate();
            base.Activate();
        }

        public override void PageLoad()
        {
            base.PageLoad();
            this.mChargeBandSubPage.PageLoad();
        }

        public override void PageShown()
        {
            base.PageShown();
            this.mChargeBandSubPage.PageShown();
        }

        /// <summary>
        /// The child refreshes first and its grid layout is set again, because the refresh can
        /// rebuild the grid; the base refresh then runs last.
        /// </summary>
        public override void Refresh()
        {
            this.mChargeBandSubPage.Refresh();
            this.SetChargeBandGridMode();

            base.Refresh();
        }

        #endregion base event handler methods

        /// <summary>
        /// Puts the charge band grid into the Extended layout, attaches the column sizing helper to
        /// the current grid and shows the Extended columns. LoadState and Refresh both call this.
        /// </summary>
        private void SetChargeBandGridMode()
        {
            this.mChargeBandSubPage.SetGridToMode(DisplayLayout.Extended);
            this.mChargeBandSubPage.ColumnSizeHelper.WireGrid(this.mChargeBandSubPage.GroupingFilteredList.Grid);
            this.mChargeBandSubPage.DisplayColumns(DisplayLayout.Extended);
        }

        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            base.App_BeforeSave(sender, e);

            // A value the user is still typing in a grid cell is not yet in the charge band. The
            // current cell's changes are confirmed and its edit ended, and the table edit is
            // closed too, so the save includes that value. The cell is locked while this happens
            // and then unlocked.
            if (((GridControlBase)this.mChargeBandSubPage.GroupingFilteredList.Grid.TableControl).CurrentCell != null)
            {
                GridCurrentCell curCell = ((GridControlBase)this.mChargeBandSubPage.GroupingFilteredList.Grid.TableControl).CurrentCell;
                curCell.ConfirmChanges();
                curCell.Lock();
                curCell.EndEdit();

                if (this.mChargeBandSubPage.GroupingFilteredList.Grid.TableControl.Table != null)
                {
                    this.mChargeBandSubPage.GroupingFilteredList.Grid.TableControl.Table.EndEdit();
                }

                curCell.Unlock();
            }
        }

        /// <summary>
        /// The dirty flags are not simply cleared here. Each is read back from its business object,
        /// so if the save left the rate or its charge bands dirty, the page stays dirty. With no
        /// Rate bound, nothing changes.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            if (this.DataSource == null)
            {
                return;
            }
            this.mChargeBandSubPage.PageIsDirty = this.DataSource.GetChargeBands().IsDirty;
            base.PageIsDirty = this.DataSource.IsDirty;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the name box gets focus when the page first
        /// loads.
        /// </summary>
        private void RatePage_Load(object sender, EventArgs e)
        {
            this.FocusFirstControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The currency boxes start at decimal 0 with scale 4 (0.0000) and step by 1 with scale 2,
        /// which is 0.01. The boundary duration picker accepts at most one day.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RatePage));
            this.labelSurchargePerCall = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.tabControlMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.mChargeBandsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mChargeBandSubPage = new ChargeBandCategoryPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.mBoundaryDurationPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.numericUpDownBoundaryMarkupPercent = new YourSiteExplorer.Controls.NumericUpDownPercentControl();
            this.numericUpDownBoundaryCrossingSurcharge = new YourSiteExplorer.Controls.NumericUpDownCurrencyControl();
            this.mBoundarySecondsLabel = new System.Windows.Forms.Label();
            this.mBoundaryCrossingPercentageSurchargeLabel = new System.Windows.Forms.Label();
            this.mBoundaryCrossingSurchargeLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mRoundToCostIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.numericUpDownSurchargePerCall = new YourSiteExplorer.Controls.NumericUpDownCurrencyControl();
            this.panelContentContainer.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.mChargeBandsTab.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.groupBox4);
            this.panelContentContainer.Controls.Add(this.groupBox1);
            this.panelContentContainer.Controls.Add(this.tabControlMain);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // labelSurchargePerCall
            // 
            resources.ApplyResources(this.labelSurchargePerCall, "labelSurchargePerCall");
            this.labelSurchargePerCall.BackColor = System.Drawing.Color.Transparent;
            this.labelSurchargePerCall.Name = "labelSurchargePerCall";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Tag = "Name";
            // 
            // tabControlMain
            // 
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.Add(this.mChargeBandsTab);
            this.tabControlMain.FocusOnTabClick = false;
            this.tabControlMain.HotTrack = true;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.TabPanelBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabControlMain.TabStop = false;
            this.tabControlMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // mChargeBandsTab
            // 
            this.mChargeBandsTab.Controls.Add(this.mChargeBandSubPage);
            resources.ApplyResources(this.mChargeBandsTab, "mChargeBandsTab");
            this.mChargeBandsTab.Name = "mChargeBandsTab";
            this.mChargeBandsTab.ThemesEnabled = false;
            // 
            // mChargeBandSubPage
            // 
            resources.ApplyResources(this.mChargeBandSubPage, "mChargeBandSubPage");
            this.mChargeBandSubPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mChargeBandSubPage.BackColor = System.Drawing.Color.White;
            this.mChargeBandSubPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mChargeBandSubPage.FillLastColumn = true;
            this.mChargeBandSubPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.mChargeBandSubPage.Name = "mChargeBandSubPage";
            this.mChargeBandSubPage.StandardColumns = (List<string>)resources.GetObject("mChargeBandSubPage.StandardColumns");
            this.mChargeBandSubPage.UsePagingControl = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.mBoundaryDurationPicker);
            this.groupBox4.Controls.Add(this.numericUpDownBoundaryMarkupPercent);
            this.groupBox4.Controls.Add(this.numericUpDownBoundaryCrossingSurcharge);
            this.groupBox4.Controls.Add(this.mBoundarySecondsLabel);
            this.groupBox4.Controls.Add(this.mBoundaryCrossingPercentageSurchargeLabel);
            this.groupBox4.Controls.Add(this.mBoundaryCrossingSurchargeLabel);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // mBoundaryDurationPicker
            // 
            this.mBoundaryDurationPicker.BackColor = System.Drawing.Color.White;
            this.mBoundaryDurationPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mBoundaryDurationPicker.ChangeSecondsManually = true;
            this.mBoundaryDurationPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mBoundaryDurationPicker, "mBoundaryDurationPicker");
            this.mBoundaryDurationPicker.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mBoundaryDurationPicker.Name = "mBoundaryDurationPicker";
            this.mBoundaryDurationPicker.Tag = "CostBoundaryDuration";
            this.mBoundaryDurationPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // numericUpDownBoundaryMarkupPercent
            // 
            this.numericUpDownBoundaryMarkupPercent.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.numericUpDownBoundaryMarkupPercent, "numericUpDownBoundaryMarkupPercent");
            this.numericUpDownBoundaryMarkupPercent.MinimumSize = new System.Drawing.Size(0, 20);
            this.numericUpDownBoundaryMarkupPercent.Name = "numericUpDownBoundaryMarkupPercent";
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.DoubleValue = 0D;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.IncrementPercentValue = true;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.Location = (System.Drawing.Point)resources.GetObject("numericUpDownBoundaryMarkupPercent.PercentTextBox.Location");
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.MaxValue = 7.92281625142643E+28D;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.MinValue = 0D;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.Name = "percentTextBox";
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.NegativeInputPendingOnSelectAll = false;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.NullString = "0 %";
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.OverflowIndicatorToolTipText = null;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.Size = (System.Drawing.Size)resources.GetObject("numericUpDownBoundaryMarkupPercent.PercentTextBox.Size");
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.TabIndex = (int)resources.GetObject("numericUpDownBoundaryMarkupPercent.PercentTextBox.TabIndex");
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.TextAlign = (System.Windows.Forms.HorizontalAlignment)resources.GetObject("numericUpDownBoundaryMarkupPercent.PercentTextBox.TextAlign");
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.ThemesEnabled = false;
            this.numericUpDownBoundaryMarkupPercent.PercentTextBox.WordWrap = (bool)resources.GetObject("numericUpDownBoundaryMarkupPercent.PercentTextBox.WordWrap");
            this.numericUpDownBoundaryMarkupPercent.Tag = "CostBoundaryPercentSurcharge";
            this.numericUpDownBoundaryMarkupPercent.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
            // 
            // numericUpDownBoundaryCrossingSurcharge
            // 
            this.numericUpDownBoundaryCrossingSurcharge.BackColor = System.Drawing.Color.Transparent;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.BorderColor = System.Drawing.Color.Transparent;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.CurrencyDecimalDigits = (int)resources.GetObject("numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.CurrencyDecimalDigits");
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.DecimalValue = new decimal(new int[] { 0, 0, 0, 262144 });
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.Location = (System.Drawing.Point)resources.GetObject("numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.Location");
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.Name = "currencyTextBox";
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.NegativeInputPendingOnSelectAll = false;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.NullString = "0";
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.OverflowIndicatorToolTipText = null;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.Size = (System.Drawing.Size)resources.GetObject("numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.Size");
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InstalledCulture;
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.TabIndex = (int)resources.GetObject("numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.TabIndex");
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.TextAlign = (System.Windows.Forms.HorizontalAlignment)resources.GetObject("numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.TextAlign");
            this.numericUpDownBoundaryCrossingSurcharge.CurrencyTextBox.ThemesEnabled = false;
            this.numericUpDownBoundaryCrossingSurcharge.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownBoundaryCrossingSurcharge, "numericUpDownBoundaryCrossingSurcharge");
            this.numericUpDownBoundaryCrossingSurcharge.MinimumSize = new System.Drawing.Size(0, 20);
            this.numericUpDownBoundaryCrossingSurcharge.Name = "numericUpDownBoundaryCrossingSurcharge";
            this.numericUpDownBoundaryCrossingSurcharge.Tag = "CostBoundaryCostSurcharge";
            this.numericUpDownBoundaryCrossingSurcharge.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
            // 
            // mBoundarySecondsLabel
            // 
            resources.ApplyResources(this.mBoundarySecondsLabel, "mBoundarySecondsLabel");
            this.mBoundarySecondsLabel.BackColor = System.Drawing.Color.Transparent;
            this.mBoundarySecondsLabel.Name = "mBoundarySecondsLabel";
            // 
            // mBoundaryCrossingPercentageSurchargeLabel
            // 
            resources.ApplyResources(this.mBoundaryCrossingPercentageSurchargeLabel, "mBoundaryCrossingPercentageSurchargeLabel");
            this.mBoundaryCrossingPercentageSurchargeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mBoundaryCrossingPercentageSurchargeLabel.Name = "mBoundaryCrossingPercentageSurchargeLabel";
            // 
            // mBoundaryCrossingSurchargeLabel
            // 
            resources.ApplyResources(this.mBoundaryCrossingSurchargeLabel, "mBoundaryCrossingSurchargeLabel");
            this.mBoundaryCrossingSurchargeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mBoundaryCrossingSurchargeLabel.Name = "mBoundaryCrossingSurchargeLabel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mRoundToCostIntervalCheckBox);
            this.groupBox1.Controls.Add(this.numericUpDownSurchargePerCall);
            this.groupBox1.Controls.Add(this.labelName);
            this.groupBox1.Controls.Add(this.labelSurchargePerCall);
            this.groupBox1.Controls.Add(this.textBoxName);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mRoundToCostIntervalCheckBox
            // 
            resources.ApplyResources(this.mRoundToCostIntervalCheckBox, "mRoundToCostIntervalCheckBox");
            this.mRoundToCostIntervalCheckBox.Checked = true;
            this.mRoundToCostIntervalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mRoundToCostIntervalCheckBox.Name = "mRoundToCostIntervalCheckBox";
            this.mRoundToCostIntervalCheckBox.Tag = "RoundToCostInterval";
            this.mRoundToCostIntervalCheckBox.UseVisualStyleBackColor = true;
            // 
            // numericUpDownSurchargePerCall
            // 
            this.numericUpDownSurchargePerCall.BackColor = System.Drawing.Color.Transparent;
            this.numericUpDownSurchargePerCall.CurrencyTextBox.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.numericUpDownSurchargePerCall.CurrencyTextBox.BorderColor = System.Drawing.Color.Transparent;
            this.numericUpDownSurchargePerCall.CurrencyTextBox.BorderSides = System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Bottom;
            this.numericUpDownSurchargePerCall.CurrencyTextBox.CurrencyDecimalDigits = (int)resources.GetObject("numericUpDownSurchargePerCall.CurrencyTextBox.CurrencyDecimalDigits");
            this.numericUpDownSurchargePerCall.CurrencyTextBox.DecimalValue = new decimal(new int[] { 0, 0, 0, 262144 });
            this.numericUpDownSurchargePerCall.CurrencyTextBox.Location = (System.Drawing.Point)resources.GetObject("numericUpDownSurchargePerCall.CurrencyTextBox.Location");
            this.numericUpDownSurchargePerCall.CurrencyTextBox.Name = "currencyTextBox";
            this.numericUpDownSurchargePerCall.CurrencyTextBox.NegativeInputPendingOnSelectAll = false;
            this.numericUpDownSurchargePerCall.CurrencyTextBox.NullString = "0";
            this.numericUpDownSurchargePerCall.CurrencyTextBox.OverflowIndicatorToolTipText = null;
            this.numericUpDownSurchargePerCall.CurrencyTextBox.Size = (System.Drawing.Size)resources.GetObject("numericUpDownSurchargePerCall.CurrencyTextBox.Size");
            this.numericUpDownSurchargePerCall.CurrencyTextBox.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.InstalledCulture;
            this.numericUpDownSurchargePerCall.CurrencyTextBox.TabIndex = (int)resources.GetObject("numericUpDownSurchargePerCall.CurrencyTextBox.TabIndex");
            this.numericUpDownSurchargePerCall.CurrencyTextBox.TextAlign = (System.Windows.Forms.HorizontalAlignment)resources.GetObject("numericUpDownSurchargePerCall.CurrencyTextBox.TextAlign");
            this.numericUpDownSurchargePerCall.CurrencyTextBox.ThemesEnabled = false;
            this.numericUpDownSurchargePerCall.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDownSurchargePerCall, "numericUpDownSurchargePerCall");
            this.numericUpDownSurchargePerCall.MinimumSize = new System.Drawing.Size(0, 20);
            this.numericUpDownSurchargePerCall.Name = "numericUpDownSurchargePerCall";
            this.numericUpDownSurchargePerCall.Tag = "SurchargePerCall";
            this.numericUpDownSurchargePerCall.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
            // 
            // RatePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RatePage";
            this.Load += new System.EventHandler(this.RatePage_Load);
            this.panelContentContainer.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.mChargeBandsTab.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
