using System.Windows.Forms;

namespace DraleLio.Installer.Core.UserControls
{
    /// <summary>
    /// Shows the object in DebugObject (the licence information the installer read) in a property
    /// grid; for LicenseControl's DisplayLicenseInformation command. Written from its caller: the
    /// form was in no file.
    /// </summary>
    public class LicenseInformationDebugForm : Form
    {
        private readonly PropertyGrid mGrid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false };

        public LicenseInformationDebugForm()
        {
            Text = "License Information";
            Width = 480;
            Height = 600;
            Controls.Add(mGrid);
        }

        public object DebugObject
        {
            get { return mGrid.SelectedObject; }
            set { mGrid.SelectedObject = value; }
        }
    }
}
