/*
 * Horizontal-layout variant of the overtime page. Its constructor runs InitializeComponent, which
 * applies localized resources to the inherited group boxes, radio buttons, day check boxes,
 * header, information bar and content container. It also reports a fixed recommended size.
 */
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace YourSiteExplorer.Pages
{
    public class OvertimePageHorizontalLayout : OvertimePageBase
    {
        private System.ComponentModel.IContainer components;

        #region Constructor 
        public OvertimePageHorizontalLayout()
        {
            InitializeComponent();
        }

        #endregion
        #region IPageBase Members

        public override int RecommendedSize
        {
            // Fixed size hint reported to the page host. It is 100 less than the vertical layout's
            // 425.
            get { return 325; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (OvertimePageHorizontalLayout));
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            // 
            // overtimeColorPicker
            // 
            overtimeColorPicker.BackColor = System.Drawing.SystemColors.Window;
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            // 
            // daysWorkedConditionRadioButton
            // 
            resources.ApplyResources(daysWorkedConditionRadioButton, "daysWorkedConditionRadioButton");
            // 
            // mondayCheckBox
            // 
            resources.ApplyResources(mondayCheckBox, "mondayCheckBox");
            // 
            // holdiayComboBox
            // 
            resources.ApplyResources(holdiayComboBox, "holdiayComboBox");
            // 
            // holidayWorkedRadioButton
            // 
            resources.ApplyResources(holidayWorkedRadioButton, "holidayWorkedRadioButton");
            // 
            // dayOfYearDateTimePicker
            // 
            resources.ApplyResources(dayOfYearDateTimePicker, "dayOfYearDateTimePicker");
            // 
            // dayOfYearWorkedRadioButton
            // 
            resources.ApplyResources(dayOfYearWorkedRadioButton, "dayOfYearWorkedRadioButton");
            // 
            // sundayCheckBox
            // 
            resources.ApplyResources(sundayCheckBox, "sundayCheckBox");
            // 
            // saturdayCheckBox
            // 
            resources.ApplyResources(saturdayCheckBox, "saturdayCheckBox");
            // 
            // fridayCheckBox
            // 
            resources.ApplyResources(fridayCheckBox, "fridayCheckBox");
            // 
            // thursdayCheckBox
            // 
            resources.ApplyResources(thursdayCheckBox, "thursdayCheckBox");
            // 
            // wednesdayCheckBox
            // 
            resources.ApplyResources(wednesdayCheckBox, "wednesdayCheckBox");
            // 
            // tuesdayCheckBox
            // 
            resources.ApplyResources(tuesdayCheckBox, "tuesdayCheckBox");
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
            // OvertimePageHorizontalLayout
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "OvertimePageHorizontalLayout";
            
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
