/*
 * A TreeBase bound to the device section, so only categories added for that section appear in it.
 */
using YourSiteExplorer.ObjectModel;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
	public class DeviceTree : TreeBase
	{

		public DeviceTree() : base(App.DeviceSectionIdentifier)
		{
        }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceTree));
            this.SuspendLayout();
            // 
            // DeviceTree
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DeviceTree";
            this.ResumeLayout(false);

		}
	}
}
