// Stand-in for Syncfusion.Tools.Windows: the wizard control. Its pages are shown one at a time in
// the page container; Back/Next follow each page's PreviousPage/NextPage (or the page order), ask
// BeforeNext first and raise AfterPageSelect; Finish and Cancel raise their events.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.Wizard;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class WizardPageSelectEventArgs : EventArgs
    {
        public WizardPageSelectEventArgs(WizardControlPage oldPage, WizardControlPage newPage) { OldPage = oldPage; NewPage = newPage; }
        public WizardControlPage OldPage { get; }
        public WizardControlPage NewPage { get; }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class WizardControl : Control, ISupportInitialize
    {
        WizardControlPage[] pages = new WizardControlPage[0];
        WizardControlPage selected;

        public WizardControl()
        {
            Size = new System.Drawing.Size(400, 300);
            WizardPageContainer = new WizardContainer { Dock = DockStyle.Fill };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            foreach (var b in new[] { HelpButton, CancelButton, FinishButton, NextButton, BackButton }) bar.Controls.Add(b);
            Controls.Add(WizardPageContainer);
            Controls.Add(bar);
            BackButton.Text = "< Back"; NextButton.Text = "Next >"; FinishButton.Text = "Finish"; CancelButton.Text = "Cancel"; HelpButton.Text = "Help";
            BackButton.Click += (s, e) => GoBack();
            NextButton.Click += (s, e) => GoNext();
            FinishButton.Click += (s, e) => Finish?.Invoke(this, EventArgs.Empty);
            CancelButton.Click += (s, e) => Cancel?.Invoke(this, EventArgs.Empty);
        }

        public ButtonAdv BackButton { get; } = new ButtonAdv();
        public ButtonAdv NextButton { get; } = new ButtonAdv();
        public ButtonAdv FinishButton { get; } = new ButtonAdv();
        public ButtonAdv CancelButton { get; } = new ButtonAdv();
        public ButtonAdv HelpButton { get; } = new ButtonAdv();
        public GridBagLayout GridBagLayout { get; } = new GridBagLayout();
        public WizardContainer WizardPageContainer { get; set; }

        public event CancelEventHandler BeforeNext;
        public event CancelEventHandler BeforeBack;
        public event WizardPageSelectEventHandler AfterPageSelect;
        public event EventHandler Finish;
        public event EventHandler Cancel;
        public event EventHandler Load;

        public bool BackEnabled { get { return BackButton.Enabled; } set { BackButton.Enabled = value; } }
        public bool NextEnabled { get { return NextButton.Enabled; } set { NextButton.Enabled = value; } }
        public bool FinishEnabled { get { return FinishButton.Enabled; } set { FinishButton.Enabled = value; } }
        public bool CancelEnabled { get { return CancelButton.Enabled; } set { CancelButton.Enabled = value; } }
        public bool HelpEnabled { get { return HelpButton.Enabled; } set { HelpButton.Enabled = value; } }
        public bool HelpVisible { get { return HelpButton.Visible; } set { HelpButton.Visible = value; } }

        public WizardControlPage[] WizardPages
        {
            get { return pages; }
            set
            {
                pages = value ?? new WizardControlPage[0];
                foreach (var p in pages)
                    if (p.Parent == null) { p.Dock = DockStyle.Fill; WizardPageContainer.Controls.Add(p); }
                SelectedWizardPage = pages.FirstOrDefault();
            }
        }

        public WizardControlPage SelectedWizardPage
        {
            get { return selected; }
            set
            {
                var old = selected;
                selected = value;
                foreach (var p in pages) p.Visible = p == value;
                AfterPageSelect?.Invoke(this, new WizardPageSelectEventArgs(old, value));
            }
        }

        public WizardControlPage SelectedPage { get { return SelectedWizardPage; } set { SelectedWizardPage = value; } }

        public void GoNext()
        {
            var e = new CancelEventArgs();
            BeforeNext?.Invoke(this, e);
            if (e.Cancel || selected == null) return;
            var next = selected.NextPage ?? pages.SkipWhile(p => p != selected).Skip(1).FirstOrDefault();
            if (next != null) SelectedWizardPage = next;
        }

        public void GoBack()
        {
            var e = new CancelEventArgs();
            BeforeBack?.Invoke(this, e);
            if (e.Cancel || selected == null) return;
            var prev = selected.PreviousPage ?? pages.TakeWhile(p => p != selected).LastOrDefault();
            if (prev != null) SelectedWizardPage = prev;
        }

        protected override void OnCreateControl() { base.OnCreateControl(); Load?.Invoke(this, EventArgs.Empty); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class WizardContainer : Panel
    {
    }

    public partial class WizardControlPage : Panel, ISupportInitialize
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public WizardControlPage NextPage { get; set; }
        public WizardControlPage PreviousPage { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
