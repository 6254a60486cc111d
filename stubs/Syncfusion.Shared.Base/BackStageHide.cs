// Stand-in for Syncfusion.Shared.Base: the ribbon's back stage view can hide its back stage
// (286's MainForm does so after a back stage command).
namespace Syncfusion.Windows.Forms
{
    public partial class BackStageView
    {
        /// <summary>Hides the back stage that the view shows over its form.</summary>
        public void HideBackStage()
        {
            if (BackStage != null) BackStage.Visible = false;
        }
    }
}
