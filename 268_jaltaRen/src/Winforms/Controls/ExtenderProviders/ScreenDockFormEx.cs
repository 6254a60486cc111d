/*
 * Lets one Form at a time act as a screen app bar, registered and docked to a screen edge through
 * NativeMethods. SetScreenDockForm attaches the form: it saves the form's border style, hooks
 * Closing and Resize, and registers the bar. The AppBarDock setter, RefreshPosition and the Resize
 * handler all lead into updateDockedAppBarPosition, which picks the edge, switches the border
 * style and calls DockAppBar. Unregistering sets the dock style back to None and restores the
 * saved border style. The class-level fields hold the state these paths share, and m_bDocking
 * stops a docking pass from starting again while one is running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace jaltaRen.WinForms.Controls.ExtenderProviders
{
	[ProvideProperty("ScreenDockForm", typeof(System.Windows.Forms.Form))]
	public class ScreenDockFormEx : System.ComponentModel.Component, System.ComponentModel.IExtenderProvider
	{
		/// <summary>
		/// Creates the component container only; no form is attached until SetScreenDockForm is
		/// called with true.
		/// </summary>
		public ScreenDockFormEx()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
        bool isAppBarRegistered = false;
        /// <summary>
        /// Defaults to None, so the form is not docked until AppBarDock is set.
        /// </summary>
        AppBarDockStyle appBarDock;
        int appBarCallback;
        /// <summary>
        /// Holds the border style the form had when it was attached, so it can be put back when the
        /// bar is undocked or unregistered.
        /// </summary>
        FormBorderStyle m_tempborderstyle = FormBorderStyle.Sizable;
        /// <summary>
        /// Size passed to DockAppBar when docking through the AppBarDock setter or RefreshPosition;
        /// a resize uses the form's current size instead.
        /// </summary>
        Size idealSize = new Size(200, 200);
        private const int WM_EXITSIZEMOVE = 562;

		#region Component Designer generated code
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Re-entrancy guard for updateDockedAppBarPosition, since changing WindowState or
        /// FormBorderStyle there can raise Resize, which would dock again.
        /// </summary>
        private bool m_bDocking = false;
        private Form m_dockForm = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Returns at once when no form is attached or the form is already disposed.
                UnregisterAppBar(m_dockForm);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region IExtenderProvider Members

        bool System.ComponentModel.IExtenderProvider.CanExtend(object target)
        {
            // Only Form instances get the ScreenDockForm property in the designer.
            if (target is Form && !(target is ScreenDockFormEx))
                return true;

            return false;
        }
        [Browsable(false), Category("AppBar Behavior"), DefaultValue(AppBarDockStyle.ScreenTop), Description("Designates which side of the screen the AppBar will dock to.")]
        public AppBarDockStyle AppBarDock
        {
            get
            {
                return this.appBarDock;
            }
            set
            {
                // With no attached form the new value is dropped and the style stays unchanged.
                if (m_dockForm != null)
                {
                    // Coming out of the undocked state, the saved border style is put back before
                    // docking.
                    if (this.appBarDock == AppBarDockStyle.None)
                    {
                        m_dockForm.FormBorderStyle = m_tempborderstyle;
                    }
                    this.appBarDock = value;
                    this.updateDockedAppBarPosition(m_dockForm, this.appBarDock);
                }
            }
        }

        [Category("AppBar Behavior"), Description("The ideal size of the AppBar.  If docked top or bottom, width is ignored.  If docked left or right, height is ignored.")]
        public Size IdealSize
        {
            get
            {
                return this.idealSize;
            }
            set
            {
                this.idealSize = value;
            }
        }

        public bool IsAppBarRegistered()
        {
            return this.isAppBarRegistered;
        }
        public void RefreshPosition()
        {
            this.updateDockedAppBarPosition(m_dockForm, this.AppBarDock);
        }
        public bool RegisterAppBar()
        {
            return RegisterAppBar(m_dockForm);
        }
        public bool RegisterAppBar(Form form)
        {
            // Both RegisterAppBar overloads end here, so calling the parameterless one before a
            // form is attached throws.
            if (form == null)
                throw new ArgumentNullException("Form is null. You must call SetActAsScreenDockForm");

            bool result = NativeMethods.RegisterAppBar(form.Handle, this.appBarCallback);
            // The flag follows the native result, so a failed registration is retried on the next
            // docking pass.
            this.isAppBarRegistered = result;
            return result;
        }
        public void UnregisterAppBar()
        {
            UnregisterAppBar(m_dockForm);
        }
        public void UnregisterAppBar(Form form)
        {
            if (form == null || form.IsDisposed)
                return;
            // Any later docking has to set AppBarDock again, because the style is reset here.
            this.appBarDock = AppBarDockStyle.None;
            NativeMethods.UnregisterAppBar(form.Handle);
            this.isAppBarRegistered = false;
            form.FormBorderStyle = m_tempborderstyle;
        }

        public bool GetScreenDockForm(Form form)
        {
            // True only for the single form currently attached; every other form reads false.
            if (m_dockForm != null && m_dockForm == form)
                return true;
            return false;
        }
        public void SetScreenDockForm(Form form, bool value)
        {
            if (value == false)
            {
                // Setting false for a form that is not the attached one does nothing.
                if (m_dockForm != null && m_dockForm == form)
                {
                    DetachDockForm();
                    m_dockForm = null;
                }
            }
            else
            {
                // Only one form is tracked, so the previous form is unregistered and its handlers
                // removed before the new one takes its place.
                if (m_dockForm != null)
                {
                    DetachDockForm();
                }
                m_dockForm = form;
                m_tempborderstyle = this.m_dockForm.FormBorderStyle;
                m_dockForm.Closing += new CancelEventHandler(frm_Closing);
                m_dockForm.Resize += new EventHandler(frm_Resize);
                // The form is registered but not yet docked; docking starts when AppBarDock is set
                // to an edge.
                RegisterAppBar(form);

            }
        }

        private void DetachDockForm()
        {
            UnregisterAppBar(m_dockForm);
            // Removing handlers with new delegate instances works because delegates compare equal
            // by target and method.
            m_dockForm.Closing -= new CancelEventHandler(frm_Closing);
            m_dockForm.Resize -= new EventHandler(frm_Resize);
        }

        private void frm_Closing(object sender, CancelEventArgs e)
        {
            UnregisterAppBar(this.m_dockForm as Form);
        }
        private void frm_Resize(object sender, EventArgs e)
        {
            if (this.appBarDock != AppBarDockStyle.None)
            {
                // Example: with ScreenTop set and the user resizing the form to 800x120, the bar
                // is docked again at 800x120, not at IdealSize.
                updateDockedAppBarPosition(this.m_dockForm, this.appBarDock, this.m_dockForm.Size);
            }
        }
        private void updateDockedAppBarPosition(Form form, AppBarDockStyle dockStyle)
        {
            updateDockedAppBarPosition(form, dockStyle, this.IdealSize);
        }
        private void updateDockedAppBarPosition(Form form, AppBarDockStyle dockStyle, Size appbarsize)
        {
            // If a docking pass is already running, the call returns without doing anything; the
            // finally block clears the flag even when a step throws.
            if (!m_bDocking)
            {
                m_bDocking = true;
                try
                {

                // Registers on demand, for example after UnregisterAppBar has cleared the flag.
                if (!isAppBarRegistered)
                {
                    this.RegisterAppBar(form);
                }

                // A maximized form is restored first, since the docked bounds cannot apply while
                // the window is maximized.
                if (form.WindowState == FormWindowState.Maximized)
                {
                    form.WindowState = FormWindowState.Normal;
                }

                int appBarEdge = 0;
                switch (dockStyle)
                {
                    // Undocking unregisters the bar and exits with appBarEdge still 0, so the
                    // check below skips DockAppBar.
                    case AppBarDockStyle.None:
                        form.FormBorderStyle = m_tempborderstyle;
                        UnregisterAppBar(form);
                        break;
                    case AppBarDockStyle.ScreenLeft:
                        appBarEdge = NativeMethods.ABE_LEFT;
                        form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                        break;
                    case AppBarDockStyle.ScreenTop:
                        appBarEdge = NativeMethods.ABE_TOP;
                        form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                        break;
                    case AppBarDockStyle.ScreenRight:
                        appBarEdge = NativeMethods.ABE_RIGHT;
                        form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                        break;
                    // ScreenBottom and any value not matched above all dock to the bottom edge.
                    default:
                        appBarEdge = NativeMethods.ABE_BOTTOM;
                        form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                        break;
                }

                if (dockStyle != AppBarDockStyle.None)
                {
                    // Docks on the screen that currently shows the form, so on several monitors
                    // the bar stays on that monitor.
                    Screen screen = Screen.FromControl(form as Control);
                    NativeMethods.DockAppBar(form.Handle, appBarEdge, appbarsize, screen);
                }
                }
                finally
                {
                    m_bDocking = false;
                }
            }
        }

        #endregion
    }

}
