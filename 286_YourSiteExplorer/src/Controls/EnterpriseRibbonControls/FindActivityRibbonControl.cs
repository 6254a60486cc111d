/*
 * Runs a ribbon search box that asks App.WorkflowManager for the activity Guids matching the typed
 * text, then steps the selection through those hits. Pressing Enter or the Find button clears the
 * selection, disables the inputs and hands the text to a BackgroundWorker. PerformSearch runs the
 * query there, and SearchCompleted stores the result, shows the count, selects the first hit and
 * re-enables the inputs. Next and Previous find m_selected in the stored list and select its
 * neighbour. UpdateGUI must run after every change to the results or the selection.
 */
namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    using ObjectModel;
    using ObjectModel.Types;
    using Pages;
    using jaltaRen.Framework.Common;
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using SF = Syncfusion.Windows.Forms;
    using SFTools = Syncfusion.Windows.Forms.Tools;
    public class FindActivityRibbonControl : RibbonControlBase
    {
        public IEntityPage ActivePage
        {
            get
            {
                return App.ActiveTab.Page as IEntityPage;
            }
        }
        /// <summary>
        /// Finds the page a search applies to. A call-flow or workflow page is returned directly. A
        /// split layout gives its PropertyPage when that page is one of those two types. Any other
        /// page gives null.
        /// </summary>
        public DataPageBase TargetPage
        {
            get
            {
                if (ActivePage is CallflowPage)
                {
                    return ActivePage as CallflowPage;
                }
                else if (ActivePage is WorkflowBasePage)
                {
                    return ActivePage as WorkflowBasePage;
                }
                else if (ActivePage is WorkflowCategorySplitLayoutBasePage)
                {
                    if ((ActivePage as WorkflowCategorySplitLayoutBasePage).PropertyPage is CallflowPage)
                    {
                        return (ActivePage as WorkflowCategorySplitLayoutBasePage).PropertyPage as CallflowPage;
                    }
                    else if ((ActivePage as WorkflowCategorySplitLayoutBasePage).PropertyPage is WorkflowBasePage)
                    {
                        return (ActivePage as WorkflowCategorySplitLayoutBasePage).PropertyPage as WorkflowBasePage;
                    }
                }
                return null;
            }
        }
        public Activity RootActivity
        {
            get
            {
                var _ = this.TargetPage;
                return null;
            }
        }
        /// <summary>
        /// This is null until the first search completes. Item1 is the searched text and Item2
        /// holds the matching Guids in the order the search returned them.
        /// </summary>
        private Tuple<string, List<Guid>> m_SearchResults = null;
        public Tuple<string, List<Guid>> SearchResults
        {
            get { return m_SearchResults; }
        }
        /// <summary>
        /// Guid.Empty means nothing is selected; each new search resets it to that value.
        /// </summary>
        private Guid m_selected = Guid.Empty;
        public Guid Selected
        {
            get
            {
                return m_selected;
            }
        }

        private BackgroundWorker bw_SearchWorker = new BackgroundWorker();

        public FindActivityRibbonControl()
        {
            InitializeComponent();

            this.bw_SearchWorker.DoWork += new DoWorkEventHandler(this.PerformSearch);
            this.bw_SearchWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SearchCompleted);

            // Pressing Enter in the text box starts the same search as the Find button, whose
            // click handler is wired in InitializeComponent.
            this.txtSearchField.KeyDown += new KeyEventHandler(this.txtSearchField_KeyDown);

            this.btnFindNext.Click += new EventHandler(this.btnFindNext_Click);
            this.btnFindPrevious.Click += new EventHandler(this.btnFindPrevious_Click);

            this.tlpMain.Paint += this.tlpOnPaintBackground;

            this.Visible = true;
        }

        private void btnFindPrevious_Click(object sender, EventArgs e)
        {
            if (this.SearchResults == null) { return; }
            // When the selection is not in the results, IndexOf gives -1, so Previous does
            // nothing. It also does nothing at index 0, while index 2 moves the selection to the
            // hit at index 1.
            int index = this.SearchResults.Item2.IndexOf(this.m_selected);
            if (index > 0) { 
                this.SetActivitySelected(this.SearchResults.Item2[index - 1]);
            }
            this.UpdateGUI(false);
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            if (this.SearchResults == null) { return; }
            int index = this.SearchResults.Item2.IndexOf(this.m_selected);
            // An index of -1 (selection not in the list) passes this test and selects the first
            // hit. With 3 hits and the selection at index 2, nothing moves.
            if (index < this.SearchResults.Item2.Count - 1)
            {
                this.SetActivitySelected(this.SearchResults.Item2[index + 1]);
            }
            this.UpdateGUI(false);
        }

        private void txtSearchField_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnFindActivity_Click(this, e);
            }
        }

        /// <summary>
        /// This runs on the worker thread. Pairing the argument text with its hits lets the
        /// completion handler keep the text that produced them.
        /// </summary>
        private void PerformSearch(object sender, DoWorkEventArgs args)
        {
            args.Result = new Tuple<string, List<Guid>>(args.Argument.ToString(), this.SearchFor(args.Argument.ToString()));
        }

        private void SearchCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            this.m_SearchResults = args.Result as Tuple<string, List<Guid>>;
            this.glblResults.Visible = true;
            this.glblResults.Text = string.Format(Properties.Resources.FoundNumberActivities, this.SearchResults.Item2.Count);
            if(this.m_SearchResults.Item2.Count > 0)
            {
                this.SetActivitySelected(this.m_SearchResults.Item2.First());
            }
            this.UpdateGUI(false);
        }

        private List<Guid> SearchFor(string toSearchFor)
        {
            return new List<Guid>(App.WorkflowManager.Search(toSearchFor));
        }

        /// <summary>
        /// Stores the Guid locally so Next and Previous can locate it, and passes it to
        /// App.WorkflowManager.Select as a one-element array.
        /// </summary>
        private void SetActivitySelected(Guid toSelect)
        {
            this.m_selected = toSelect;
            App.WorkflowManager.Select(new Guid[] { toSelect });
        }
        
        /// <summary>
        /// With isSearching true, the short-circuit on !isSearching keeps SearchResults from being
        /// read while it may still be null. With false, the callers have already made sure results
        /// exist. Example: hits [a, b, c] with b selected enable both buttons; with c selected,
        /// only Previous is enabled.
        /// </summary>
        private void UpdateGUI(bool isSearching)
        {
            this.btnFind.Enabled = !isSearching;
            this.txtSearchField.Enabled = !isSearching;
            this.btnFindNext.Enabled = !isSearching && this.SearchResults.Item2.Count > 0 && this.m_selected != this.SearchResults.Item2.Last();
            this.btnFindPrevious.Enabled = !isSearching && this.SearchResults.Item2.Count > 0 && this.m_selected != this.SearchResults.Item2.First();
        }

        /// <summary>
        /// Disabling the Find button and the text box before RunWorkerAsync keeps a second search
        /// from starting while the worker is busy, which BackgroundWorker would reject.
        /// </summary>
        private void btnFindActivity_Click(object sender, EventArgs e)
        {
            this.m_selected = Guid.Empty;
            this.UpdateGUI(true);
            this.bw_SearchWorker.RunWorkerAsync(this.txtSearchField.Text);
        }

        /// <summary>
        /// Fills the layout panel's surface with a vertical gradient between two fixed colours,
        /// sized to this control's client rectangle. The using block disposes the brush after each
        /// paint.
        /// </summary>
        private void tlpOnPaintBackground(object sender, PaintEventArgs e)
        {
            using (Brush brush = new LinearGradientBrush(this.ClientRectangle, ColorTranslator.FromHtml("#EFF6FD"), ColorTranslator.FromHtml("#D9E5F3"), LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
        }

        private IContainer components;
        private TableLayoutPanel tlpMain;
        private SF.ButtonAdv btnFind;
        private SF.ButtonAdv btnFindPrevious;
        private SF.ButtonAdv btnFindNext;
        private TextBox txtSearchField;
        private SFTools.GradientLabel glblResults;
        private SFTools.SuperToolTip superToolTipFindActivity;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-column grid. The text box (row 0) and the results label (row 1) each
        /// span all columns, and Find, Previous and Next sit in row 2, columns 0 to 2. Texts, sizes
        /// and tooltips come from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FindActivityRibbonControl));
            SFTools.ToolTipInfo toolTipInfo1 = new SFTools.ToolTipInfo();
            SFTools.ToolTipInfo toolTipInfo2 = new SFTools.ToolTipInfo();
            SFTools.ToolTipInfo toolTipInfo3 = new SFTools.ToolTipInfo();
            SFTools.ToolTipInfo toolTipInfo4 = new SFTools.ToolTipInfo();
            this.tlpMain = new TableLayoutPanel();
            this.txtSearchField = new TextBox();
            this.btnFindNext = new SF.ButtonAdv();
            this.btnFindPrevious = new SF.ButtonAdv();
            this.btnFind = new SF.ButtonAdv();
            this.glblResults = new SFTools.GradientLabel();
            this.superToolTipFindActivity = new SFTools.SuperToolTip((Control)null);
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = Color.FromArgb(239, 246, 253);
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.txtSearchField, 0, 0);
            this.tlpMain.Controls.Add(this.btnFindNext, 2, 2);
            this.tlpMain.Controls.Add(this.btnFindPrevious, 1, 2);
            this.tlpMain.Controls.Add(this.btnFind, 0, 2);
            this.tlpMain.Controls.Add(this.glblResults, 0, 1);
            this.tlpMain.Name = "tlpMain";
            // 
            // txtSearchField
            // 
            resources.ApplyResources(this.txtSearchField, "txtSearchField");
            this.tlpMain.SetColumnSpan(this.txtSearchField, 3);
            this.txtSearchField.Name = "txtSearchField";
            toolTipInfo1.Body.Size = new Size(20, 20);
            toolTipInfo1.Body.Text = resources.GetString("resource.Text");
            toolTipInfo1.Footer.Size = new Size(20, 20);
            toolTipInfo1.Header.Size = new Size(20, 20);
            toolTipInfo1.Header.Text = resources.GetString("resource.Text1");
            this.superToolTipFindActivity.SetToolTip(this.txtSearchField, toolTipInfo1);
            // 
            // btnFindNext
            // 
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Image = Properties.Resources.find_next;
            this.btnFindNext.Name = "btnFindNext";
            toolTipInfo2.Body.Size = new Size(20, 20);
            toolTipInfo2.Footer.Size = new Size(20, 20);
            toolTipInfo2.Header.Size = new Size(20, 20);
            toolTipInfo2.Header.Text = resources.GetString("resource.Text2");
            this.superToolTipFindActivity.SetToolTip(this.btnFindNext, toolTipInfo2);
            // 
            // btnFindPrevious
            // 
            resources.ApplyResources(this.btnFindPrevious, "btnFindPrevious");
            this.btnFindPrevious.Image = Properties.Resources.find_previous;
            this.btnFindPrevious.Name = "btnFindPrevious";
            toolTipInfo3.Body.Size = new Size(20, 20);
            toolTipInfo3.Footer.Size = new Size(20, 20);
            toolTipInfo3.Header.Size = new Size(20, 20);
            toolTipInfo3.Header.Text = resources.GetString("resource.Text3");
            this.superToolTipFindActivity.SetToolTip(this.btnFindPrevious, toolTipInfo3);
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Image = Properties.Resources.find;
            this.btnFind.Name = "btnFind";
            toolTipInfo4.Body.Size = new Size(20, 20);
            toolTipInfo4.Body.Text = resources.GetString("resource.Text4");
            toolTipInfo4.Footer.Size = new Size(20, 20);
            toolTipInfo4.Header.Size = new Size(20, 20);
            toolTipInfo4.Header.Text = resources.GetString("resource.Text5");
            this.superToolTipFindActivity.SetToolTip(this.btnFind, toolTipInfo4);
            this.btnFind.Click += new EventHandler(this.btnFindActivity_Click);
            // 
            // glblResults
            // 
            this.glblResults.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.Transparent);
            this.glblResults.BorderAppearance = BorderStyle.None;
            this.glblResults.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
            this.tlpMain.SetColumnSpan(this.glblResults, 3);
            resources.ApplyResources(this.glblResults, "glblResults");
            this.glblResults.Name = "glblResults";
            // 
            // FindActivityRibbonControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tlpMain);
            this.Name = "FindActivityRibbonControl";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Wraps a new FindActivityRibbonControl as a ribbon tool strip item that fills its slot and is
    /// 10 pixels wider than the control's minimum width.
    /// </summary>
    [System.Windows.Forms.Design.ToolStripItemDesignerAvailability(System.Windows.Forms.Design.ToolStripItemDesignerAvailability.All)]
    [System.ComponentModel.Localizable(true)]
    public class FindActivityToolStripItem : RibbonToolStripItemBase
    {
        /// <summary>
        /// This cast holds because the constructor always passes a FindActivityRibbonControl to the
        /// base.
        /// </summary>
        protected FindActivityRibbonControl m_FindActivityControl
        {
            get
            {
                return (FindActivityRibbonControl)base.m_HostedControl;
            }
        }
        public FindActivityToolStripItem()
            : base(new FindActivityRibbonControl())
        {
            this.Dock = DockStyle.Fill;
            this.Control.Dock = DockStyle.Fill;
            this.Width = this.Control.MinimumSize.Width + 10;
            this.Visible = true;
        }
    }
    public class FindActivityToolStrip : RibbonToolStripBase
    {
        protected FindActivityToolStripItem m_EnterpriseToolStripItem
        {
            get
            {
                // First() throws if no FindActivityToolStripItem is left in Items; the constructor
                // supplies exactly one.
                return (this.Items.OfType<FindActivityToolStripItem>()).First();
            }
        }
        public FindActivityToolStrip()
            : base(new List<RibbonToolStripItemBase>() {new FindActivityToolStripItem()})
        {
            this.Visible = true;
        }
        /// <summary>
        /// Subscribes the base handler to call-flow selection changes. UnhookAppResponse removes
        /// that same handler, so the two calls must be paired.
        /// </summary>
        public override void HookAppResponse()
        {
            App.CallflowSelectionChanged += this.OnAppContext_Changed;
        }
        public override void UnhookAppResponse()
        {
            App.CallflowSelectionChanged -= this.OnAppContext_Changed;
        }
    }
}
