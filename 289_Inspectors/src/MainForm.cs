/*
 * Builds the main window with one tab each for the SMDR and ACD inspectors. It passes the debug
 * flag to both inspector controls, then removes each tab the current principal cannot access.
 */
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using System.Windows.Forms;

namespace Inspectors
{
    /// <summary>
    /// Main.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Creates a new instance of <seealso cref="MainForm"/>.
        /// </summary>
        /// <param name="aActivateDebug"></param>
        public MainForm(bool aActivateDebug)
        {
            Application.EnableVisualStyles();
            InitializeComponent();
            control_ACDInspector1.ActivateDebug = aActivateDebug;
            control_SMDRInspector1.ActivateDebug = aActivateDebug;
            // Both callers shown create this form only after a successful login status, so the
            // principal read here is the one for that login.
            ExtendedPrincipal extendedPrincipal = Authentication.Instance.CurrentPrincipal;
            // If both checks fail, both pages are removed and the tab control is left empty.
            if (!extendedPrincipal.CanAccessSmdrInspector())
            {
                mTabControl.TabPages.Remove(mSmdrInspectorTab);
            }
            if (!extendedPrincipal.CanAccessAcdInspector())
            {
                mTabControl.TabPages.Remove(mAcdInspectorTab);
            }
        }
    } // of class MainForm
} // of namespace Inspectors
