using YourSiteExplorer.Controls;
namespace YourSiteExplorer.Pages
{
    partial class ContactPhoneNumberPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblCityName;
        private System.Windows.Forms.Label lblContactNumber;
        private System.Windows.Forms.Label lblAreaCode;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox txtContactNumber;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.TextBox txtContactName;
        private System.Windows.Forms.Label lblAreaCodePrefix;
        private System.Windows.Forms.CheckBox chkHideInReports;  
        private EntityCollectionControl mSelectCountryControl;
        private EntityCollectionControl mSelectAreaControl;
        private EntityCollectionControl mSelectCityControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblHideInReports;
    }
}
