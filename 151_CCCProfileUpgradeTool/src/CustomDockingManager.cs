/*
 * Extends the Syncfusion docking manager so that it saves and loads its layout under one fixed
 * key, and so that outside code can reach the host form's tab control for each of the four edges.
 */
using Syncfusion.Windows.Forms.Tools;

namespace CCCProfileUpgradeTool
{
    public class CustomDockingManager : Syncfusion.Windows.Forms.Tools.DockingManager
    {
        public CustomDockingManager(System.ComponentModel.IContainer container)
            :
            base(container) { }

        /// <summary>
        /// Returns a constant string, so every instance uses the same key when the base class
        /// persists its dock state.
        /// </summary>
        protected override string PersistKey
        {
            get
            {
                return "jaltaRen.WinForm_Applications.ClientShell.SolnoVanFormDockStateInfo";
            }
        }

        /// <summary>
        /// Asks the host form for its tab control on the left edge; the other three properties do
        /// the same for the right, bottom and top edges.
        /// </summary>
        public AHTabControl AutoHiddenTabControlLeft
        {
            get
            {
                return dcHostForm.GetAHTabControl(DockingStyle.Left);
            }
        }

        public AHTabControl AutoHiddenTabControlRight
        {
            get
            {
                return dcHostForm.GetAHTabControl(DockingStyle.Right);
            }
        }

        public AHTabControl AutoHiddenTabControlBottom
        {
            get
            {
                return dcHostForm.GetAHTabControl(DockingStyle.Bottom);
            }
        }

        public AHTabControl AutoHiddenTabControlTop
        {
            get
            {
                return dcHostForm.GetAHTabControl(DockingStyle.Top);
            }
        }
    }
}
