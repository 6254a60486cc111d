// Stand-in for Syncfusion.Tools.Windows: the wizard control. Its pages are shown one at a time in
// the page container (the designer's own, under the banner unless the page is FullPage), with the
// buttons in a row below; each page's Back/Next/Finish/Cancel/Help Enabled and Visible drive the
// buttons while it is shown. Next asks BeforeNext and the page's ValidatePage, raises its NextClick,
// then follows its NextPage (or the page order); Back raises BeforeBack and BackClick and follows
// PreviousPage. A page shown raises AfterPageSelect, then its PageLoad (the first page's when the
// wizard is created); Finish raises the page's FinishClick and Finish, Help its HelpClick.
using System;
using System.ComponentModel;
using System.Drawing;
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
        WizardContainer container;
        GradientPanel bannerPanel;

        public WizardControl()
        {
            Size = new System.Drawing.Size(400, 300);
            WizardPageContainer = new WizardContainer();
            Controls.AddRange(new Control[] { BackButton, NextButton, FinishButton, CancelButton, HelpButton });
            BackButton.Text = "< Back"; NextButton.Text = "Next >"; FinishButton.Text = "Finish"; CancelButton.Text = "Cancel"; HelpButton.Text = "Help";
            BackButton.Click += (s, e) => GoBack();
            NextButton.Click += (s, e) => GoNext();
            FinishButton.Click += (s, e) => { selected?.OnFinishClick(); Finish?.Invoke(this, EventArgs.Empty); };
            CancelButton.Click += (s, e) => Cancel?.Invoke(this, EventArgs.Empty);
            HelpButton.Click += (s, e) => selected?.OnHelpClick();
        }

        public ButtonAdv BackButton { get; } = new ButtonAdv();
        public ButtonAdv NextButton { get; } = new ButtonAdv();
        public ButtonAdv FinishButton { get; } = new ButtonAdv();
        public ButtonAdv CancelButton { get; } = new ButtonAdv();
        public ButtonAdv HelpButton { get; } = new ButtonAdv();
        public GridBagLayout GridBagLayout { get; } = new GridBagLayout();
        public Control Title { get; set; }
        public Control Description { get; set; }

        /// <summary>The page container (the designer's replaces the wizard's own), below the banner.</summary>
        public WizardContainer WizardPageContainer
        {
            get { return container; }
            set
            {
                if (container != null && container != value) Controls.Remove(container);
                container = value;
                if (value == null) return;
                if (value.Parent != this) Controls.Add(value);
                foreach (var p in pages) value.Controls.Add(p);
                PerformLayout();
            }
        }

        /// <summary>The header above the pages: shown for the pages that are not FullPage.</summary>
        public GradientPanel BannerPanel
        {
            get { return bannerPanel; }
            set
            {
                bannerPanel = value;
                if (value != null && value.Parent != this) Controls.Add(value);
                PerformLayout();
            }
        }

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
                {
                    p.Wizard = this;
                    p.Dock = DockStyle.Fill;
                    if (p.Parent != container) container?.Controls.Add(p);
                }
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
                if (value != null)
                {
                    ShowPage(value);
                    if (Title != null && value.Title != null) Title.Text = value.Title;
                    if (Description != null && value.Description != null) Description.Text = value.Description;
                }
                AfterPageSelect?.Invoke(this, new WizardPageSelectEventArgs(old, value));
                if (value != null && Created) value.OnPageLoad();
            }
        }

        /// <summary>Sets the buttons and the banner as the page shown asks.</summary>
        internal void ShowPage(WizardControlPage page)
        {
            if (page != selected) return;
            if (bannerPanel != null) bannerPanel.Visible = !page.FullPage;
            BackButton.Visible = page.BackVisible; BackButton.Enabled = page.BackEnabled;
            NextButton.Visible = page.NextVisible; NextButton.Enabled = page.NextEnabled;
            FinishButton.Visible = page.FinishVisible; FinishButton.Enabled = page.FinishEnabled;
            CancelButton.Visible = page.CancelVisible; CancelButton.Enabled = page.CancelEnabled;
            HelpButton.Visible = page.HelpVisible; HelpButton.Enabled = page.HelpEnabled;
            PerformLayout();
        }

        public WizardControlPage SelectedPage { get { return SelectedWizardPage; } set { SelectedWizardPage = value; } }

        public void GoNext()
        {
            var e = new CancelEventArgs();
            BeforeNext?.Invoke(this, e);
            if (e.Cancel || selected == null) return;
            selected.OnValidatePage(e);
            if (e.Cancel) return;
            selected.OnNextClick();
            var next = selected.NextPage ?? pages.SkipWhile(p => p != selected).Skip(1).FirstOrDefault();
            if (next != null) SelectedWizardPage = next;
        }

        public void GoBack()
        {
            var e = new CancelEventArgs();
            BeforeBack?.Invoke(this, e);
            if (e.Cancel || selected == null) return;
            selected.OnBackClick();
            var prev = selected.PreviousPage ?? pages.TakeWhile(p => p != selected).LastOrDefault();
            if (prev != null) SelectedWizardPage = prev;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
            selected?.OnPageLoad();
        }

        /// <summary>Banner on top, the buttons shown in a row at the bottom right, the container between.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var area = ClientSize;
            int bar = BackButton.Height + 18, x = area.Width - 10, top = 0;
            foreach (var b in new Control[] { HelpButton, CancelButton, FinishButton, NextButton, BackButton }.Where(b => b.Visible))
            {
                x -= b.Width;
                b.Location = new Point(x, area.Height - bar + 9);
                x -= 6;
            }
            if (bannerPanel != null && selected != null && !selected.FullPage)
            {
                bannerPanel.SetBounds(0, 0, area.Width, bannerPanel.Height);
                top = bannerPanel.Height;
            }
            container?.SetBounds(0, top, area.Width, Math.Max(0, area.Height - bar - top));
        }

        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); if (Visible) PerformLayout(); }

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

        internal WizardControl Wizard;
        bool fullPage, backEnabled = true, backVisible = true, nextEnabled = true, nextVisible = true, finishEnabled = true,
            finishVisible = true, cancelEnabled = true, cancelVisible = true, helpEnabled = true, helpVisible = true;

        /// <summary>A page's own state: the wizard shows it at once while the page is the one shown.</summary>
        void Set(ref bool field, bool value) { field = value; Wizard?.ShowPage(this); }
        public bool FullPage { get { return fullPage; } set { Set(ref fullPage, value); } }
        public bool BackEnabled { get { return backEnabled; } set { Set(ref backEnabled, value); } }
        public bool BackVisible { get { return backVisible; } set { Set(ref backVisible, value); } }
        public bool NextEnabled { get { return nextEnabled; } set { Set(ref nextEnabled, value); } }
        public bool NextVisible { get { return nextVisible; } set { Set(ref nextVisible, value); } }
        public bool FinishEnabled { get { return finishEnabled; } set { Set(ref finishEnabled, value); } }
        public bool FinishVisible { get { return finishVisible; } set { Set(ref finishVisible, value); } }
        public bool CancelEnabled { get { return cancelEnabled; } set { Set(ref cancelEnabled, value); } }
        public bool CancelVisible { get { return cancelVisible; } set { Set(ref cancelVisible, value); } }
        public bool HelpEnabled { get { return helpEnabled; } set { Set(ref helpEnabled, value); } }
        public bool HelpVisible { get { return helpVisible; } set { Set(ref helpVisible, value); } }

        internal void OnPageLoad() => PageLoad?.Invoke(this, EventArgs.Empty);
        internal void OnValidatePage(CancelEventArgs e) => ValidatePage?.Invoke(this, e);
        internal void OnNextClick() => NextClick?.Invoke(this, EventArgs.Empty);
        internal void OnBackClick() => BackClick?.Invoke(this, EventArgs.Empty);
        internal void OnFinishClick() => FinishClick?.Invoke(this, EventArgs.Empty);
        internal void OnHelpClick() => HelpClick?.Invoke(this, EventArgs.Empty);
    }
}
