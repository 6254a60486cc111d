/*
 * Runs a step-by-step dialog: pages from an ordered list are shown one at a time above a bottom
 * panel of Back, Next and Cancel buttons. A click calls move, which lets the current page pick the
 * target through PageEventArgs, sets Page, and then notifies the page it enters. The Page setter
 * hides the other pages and refreshes the buttons. The shown page is one field shared by that
 * setter, move and PageCollection.Remove.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.CustomControls.WizardControl
{
    public delegate void PageEventHandler(object sender, PageEventArgs e);
    /// <summary>
    /// The page a wizard moves to; a page's CloseFromNext/CloseFromBack handler may set another.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(WizardPage page)
        {
            Page = page;
        }

        public WizardPage Page { get; set; }
    }

    /// <summary>
    /// A wizard: its pages (in Pages order) fill the control above a row of Back, Next/Finish and Cancel buttons.
    /// Next and Back ask the current page where to go (CloseFromNext/CloseFromBack) and tell the new page it
    /// shows (ShowFromNext/ShowFromBack); Finish and Cancel close the form that holds the wizard with OK or Cancel.
    /// </summary>
    public class Wizard : UserControl
    {
        private readonly Button m_back = new Button { Text = "< Back", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button m_next = new Button { Text = "Next >", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button m_cancel = new Button { Text = "Cancel", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private WizardPage m_page;

        public Wizard()
        {
            Pages = new PageCollection(this);
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            buttons.Controls.AddRange(new Control[] { m_back, m_next, m_cancel });
            // Places the buttons right to left on each resize: Cancel 8 pixels from the right
            // edge, Next 8 pixels left of Cancel, and Back touching Next with no gap, all 8 pixels
            // from the top of the panel.
            buttons.Resize += delegate
            {
                m_cancel.Location = new System.Drawing.Point(buttons.Width - m_cancel.Width - 8, 8);
                m_next.Location = new System.Drawing.Point(m_cancel.Left - m_next.Width - 8, 8);
                m_back.Location = new System.Drawing.Point(m_next.Left - m_back.Width, 8);
            };
            Controls.Add(buttons);
            m_back.Click += delegate { move(false); };
            m_next.Click += delegate { move(true); };
            m_cancel.Click += delegate { close(DialogResult.Cancel); };
        }

        public PageCollection Pages { get; }

        /// <summary>The page shown; setting it shows that page alone.</summary>
        public WizardPage Page
        {
            get { return m_page; }
            set
            {
                m_page = value;
                foreach (WizardPage page in Pages)
                {
                    page.Visible = page == value;
                }
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    // WinForms docks the control at the front of the z-order last, so the
                    // fill-docked page takes only the space left above the button panel.
                    value.BringToFront();
                }
                // Runs on every page change and overwrites any BackEnabled value set earlier;
                // NextEnabled is left as it is.
                updateButtons();
            }
        }

        public bool NextEnabled
        {
            get { return m_next.Enabled; }
            set { m_next.Enabled = value; }
        }

        public bool BackEnabled
        {
            get { return m_back.Enabled; }
            set { m_back.Enabled = value; }
        }

        private bool isLastPage
        {
            // With three pages, index 2 of Count 3 counts as last, and so does any page marked
            // IsFinishPage.
            get { return m_page != null && (m_page.IsFinishPage || Pages.IndexOf(m_page) == Pages.Count - 1); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_page == null && Pages.Count > 0)
            {
                Page = Pages[0];
            }
        }

        private void move(bool forward)
        {
            if (forward && isLastPage)
            {
                close(DialogResult.OK);
                return;
            }
            // From index 1 of three pages, Next proposes index 2. Back from index 0 gives -1, so
            // the proposed page is null.
            int index = Pages.IndexOf(m_page) + (forward ? 1 : -1);
            PageEventArgs args = new PageEventArgs(index >= 0 && index < Pages.Count ? Pages[index] : null);
            // The old page's close handler runs before any switch and may replace args.Page to
            // jump somewhere else.
            if (forward)
                m_page.OnCloseFromNext(args);
            else
                m_page.OnCloseFromBack(args);
            // A null or unchanged target keeps the current page, which lets a close handler cancel
            // the move.
            if (args.Page == null || args.Page == m_page)
            {
                return;
            }
            Page = args.Page;
            // m_page now holds the new page, so the show notice reaches the page being entered.
            if (forward)
                m_page.OnShowFromNext(EventArgs.Empty);
            else
                m_page.OnShowFromBack(EventArgs.Empty);
        }

        private void updateButtons()
        {
            m_back.Enabled = m_page != null && Pages.IndexOf(m_page) > 0;
            m_next.Text = isLastPage ? "Finish" : "Next >";
        }

        private void close(DialogResult result)
        {
            // If no form hosts the wizard, the click does nothing.
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = result;
                form.Close();
            }
        }

        /// <summary>The wizard's pages in the order they are walked.</summary>
        public class PageCollection : List<WizardPage>
        {
            private readonly Wizard m_wizard;

            internal PageCollection(Wizard wizard)
            {
                m_wizard = wizard;
            }

            /// <summary>
            /// Because new hides List.Remove, this runs only through a PageCollection-typed
            /// reference. Removing the shown page moves to the first remaining page, or to no page
            /// if the list is empty.
            /// </summary>
            public new void Remove(WizardPage page)
            {
                base.Remove(page);
                if (m_wizard.m_page == page)
                {
                    m_wizard.Page = Count > 0 ? this[0] : null;
                }
            }
        }
    }
}
