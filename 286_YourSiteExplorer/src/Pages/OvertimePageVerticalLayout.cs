/*
 * Vertical-layout variant of the overtime page. Unlike the horizontal variant, its
 * InitializeComponent applies resources only to the header, information bar, content container and
 * the page itself. The group boxes and day check boxes keep the layout they get from the inherited
 * base.
 */
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace YourSiteExplorer.Pages
{
    public class OvertimePageVerticalLayout : OvertimePageBase
    {
        #region Fields (2) 

        private System.ComponentModel.IContainer components;
        #endregion Fields 

        #region Constructor 

        public OvertimePageVerticalLayout()
        {
            InitializeComponent();
        }

        #endregion

        #region IPageBase Members

        public override int RecommendedSize
        {
            // Fixed size hint for the page host. It is taller than the horizontal variant's 325
            // because the groups stack vertically here.
            get { return 425; }
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }         
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (OvertimePageVerticalLayout));
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            // 
            // overtimeColorPicker
            // 
            overtimeColorPicker.BackColor = System.Drawing.SystemColors.Window;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (180)))),
                                                                   ((int) (((byte) (209)))));
            kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            informationBarControl.CloseVisible = false;
            resources.ApplyResources(informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            // 
            // OvertimePageVerticalLayout
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OvertimePageVerticalLayout";
            
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
       
    }
}
