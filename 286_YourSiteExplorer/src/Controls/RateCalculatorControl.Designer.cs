using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    partial class RateCalculatorControl
    {
        private System.ComponentModel.IContainer components = null;
        private DateTimePicker mStartPicker;
        private TextBox mCostTextBox;
        private Label mDurationLabel;
        private TextBox mDurationTextBox;
        private Label mTotalLabel;
        private Label mRateNameLabel;
        private ErrorProvider mBadTimeSpanErrorProvider;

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RateCalculatorControl));
            this.mStartPicker = new System.Windows.Forms.DateTimePicker();
            this.mCostTextBox = new System.Windows.Forms.TextBox();
            this.mDurationLabel = new System.Windows.Forms.Label();
            this.mDurationTextBox = new System.Windows.Forms.TextBox();
            this.mTotalLabel = new System.Windows.Forms.Label();
            this.mRateNameLabel = new System.Windows.Forms.Label();
            this.mBadTimeSpanErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            // 
            // mStartPicker
            // 
            resources.ApplyResources(this.mStartPicker, "mStartPicker");
            this.mStartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.mStartPicker.Name = "mStartPicker";
            // 
            // mCostTextBox
            // 
            resources.ApplyResources(this.mCostTextBox, "mCostTextBox");
            this.mCostTextBox.Name = "mCostTextBox";
            this.mCostTextBox.ReadOnly = true;
            // 
            // mDurationLabel
            // 
            resources.ApplyResources(this.mDurationLabel, "mDurationLabel");
            this.mDurationLabel.Name = "mDurationLabel";
            // 
            // mDurationTextBox
            // 
            resources.ApplyResources(this.mDurationTextBox, "mDurationTextBox");
            this.mDurationTextBox.Name = "mDurationTextBox";
            // 
            // mTotalLabel
            // 
            resources.ApplyResources(this.mTotalLabel, "mTotalLabel");
            this.mTotalLabel.Name = "mTotalLabel";
            // 
            // mRateNameLabel
            // 
            resources.ApplyResources(this.mRateNameLabel, "mRateNameLabel");
            this.mRateNameLabel.Name = "mRateNameLabel";
            // 
            // mBadTimeSpanErrorProvider
            // 
            this.mBadTimeSpanErrorProvider.ContainerControl = this;
            // 
            // RateCalculatorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mRateNameLabel);
            this.Controls.Add(this.mTotalLabel);
            this.Controls.Add(this.mStartPicker);
            this.Controls.Add(this.mDurationLabel);
            this.Controls.Add(this.mDurationTextBox);
            this.Controls.Add(this.mCostTextBox);
            this.Name = "RateCalculatorControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
