using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.CustomControls.WizardControl
{
    /// <summary>
    /// One page of a Wizard, a panel of its own controls. The wizard raises CloseFromNext/CloseFromBack as it
    /// leaves the page (the handler may pick the page to go to) and ShowFromNext/ShowFromBack as it arrives.
    /// IsFinishPage makes Next finish the wizard on this page.
    /// </summary>
    [Designer(typeof(WizardPageDesigner))]
    public class WizardPage : Panel
    {
        public event PageEventHandler CloseFromNext;
        public event PageEventHandler CloseFromBack;
        public event EventHandler ShowFromNext;
        public event EventHandler ShowFromBack;

        public bool IsFinishPage { get; set; }

        internal void OnCloseFromNext(PageEventArgs e) => CloseFromNext?.Invoke(this, e);
        internal void OnCloseFromBack(PageEventArgs e) => CloseFromBack?.Invoke(this, e);
        internal void OnShowFromNext(EventArgs e) => ShowFromNext?.Invoke(this, e);
        internal void OnShowFromBack(EventArgs e) => ShowFromBack?.Invoke(this, e);
    }

    /// <summary>
    /// A welcome or completion page: its picture on the left, its title and text beside it.
    /// </summary>
    public class InfoPage : WizardPage
    {
        private readonly InfoContainer m_container = new InfoContainer { Dock = DockStyle.Fill };
        private readonly Label m_text = new Label { AutoSize = false };

        public InfoPage()
        {
            Controls.Add(m_container);
            m_container.Controls.Add(m_text);
            m_container.Resize += delegate { m_text.Bounds = new Rectangle(m_container.TextLeft, 60, System.Math.Max(0, m_container.Width - m_container.TextLeft - 8), System.Math.Max(0, m_container.Height - 68)); };
        }

        public Image Image
        {
            get { return m_container.Image; }
            set { m_container.Image = value; }
        }

        public string PageTitle
        {
            get { return m_container.PageTitle; }
            set { m_container.PageTitle = value; }
        }

        public string PageText
        {
            get { return m_text.Text; }
            set { m_text.Text = value; }
        }
    }
}
