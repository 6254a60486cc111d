/*
 * Tree control that hands its TreeBase base the call accounting section identifier from App; its
 * designer setup only applies resources and sets the name.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.ObjectModel;
using jaltaRen.Common;
using Syncfusion.Windows.Shared;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class CATree : TreeBase
    {
        public CATree()
            : base(App.CallAccountingSectionIdentifier)
        {
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CATree));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "CATree";
            this.ResumeLayout(false);

        }
    }
}
