/*
 * A property page for the carrier plan category that offers only the horizontal layout. LoadState
 * suspends binding, lets the base class load and then refreshes the header. The designer code adds
 * a toll fraud cost field, shown with two decimal places and a dollar sign, next to its label.
 */
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    public class CarrierPlanCategoryPropertiesPage : DataPageBase
    {
        #region Fields (1) 

        /// <summary>
        /// The designer container; Dispose releases it only when disposing is true and the
        /// container was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Fields 

        #region Constructors (1) 

        public CarrierPlanCategoryPropertiesPage()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// Override the layout to horizontal only
        /// </summary>
        public override YourSiteExplorer.ObjectModel.Types.DisplayLayout PageLayout
        {
            // Only the horizontal flag is returned, so this page offers no vertical layout.
            get { return YourSiteExplorer.ObjectModel.Types.DisplayLayout.Horizontal; }
        }

        #endregion Properties 

        #region Methods (3) 

        #region Data Pages (1) 

        public override void LoadState()
        {
            // suspend databinding for resetting the content
            BindingSuspended = true;

            base.LoadState();

            // Runs after base.LoadState, so the header is refreshed only once the base load has
            // finished.
            updateHeader();
        }

        #endregion Data Pages 

        #region Other Methods (2) 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarrierPlanCategoryPropertiesPage));
            this.numericUpDownTollFraudCost = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.labelTollFraud = new System.Windows.Forms.Label();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // numericUpDownTollFraudCost
            // 
            this.numericUpDownTollFraudCost.DecimalPlaces = 2;
            this.numericUpDownTollFraudCost.FormattingString = "$";
            resources.ApplyResources(this.numericUpDownTollFraudCost, "numericUpDownTollFraudCost");
            this.numericUpDownTollFraudCost.Name = "numericUpDownTollFraudCost";
            // 
            // labelTollFraud
            // 
            resources.ApplyResources(this.labelTollFraud, "labelTollFraud");
            this.labelTollFraud.BackColor = System.Drawing.Color.Transparent;
            this.labelTollFraud.Name = "labelTollFraud";
            // 
            // CarrierPlanCategoryPropertiesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownTollFraudCost);
            this.Controls.Add(this.labelTollFraud);
            this.Name = "CarrierPlanCategoryPropertiesPage";
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.Controls.SetChildIndex(this.labelTollFraud, 0);
            this.Controls.SetChildIndex(this.numericUpDownTollFraudCost, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion Other Methods 
        #endregion Methods 

        #region Protected Fields (2)

        /// <summary>
        /// Because both controls are protected, derived pages can reach them as well as the
        /// designer code above.
        /// </summary>
        protected NumericUpDownCustom numericUpDownTollFraudCost;
        protected System.Windows.Forms.Label labelTollFraud;

        #endregion Protected Fields
    }
}
