namespace YourSiteExplorer.Pages
{
    partial class SubscriberQuickSetupPage : QuickSetupBasePage
    {
        private System.ComponentModel.IContainer components;

        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;
        private System.Windows.Forms.Label lblSubscriberPlan;
        private System.Windows.Forms.ComboBox cmbSubscriberPlan;
    }
}
