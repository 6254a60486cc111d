/*
 * A modal Yes/No dialog that shows a caption, icon and message, and grows from its default size to
 * fit long or tall text. The constructor measures the message with the form's graphics before the
 * text is assigned and sets the form size from the result. The buttons set DialogResult and close
 * the form, so a caller using ShowDialog reads Yes or No. Choosing Yes with "Do not ask again"
 * checked stores the given preference as "False" both in the local configuration table and through
 * the remote data access manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
namespace jaltaRen.CCS.Client.CustomControls
{
    public class DoNotAskAgainMessageBox : Form
    {
        #region CONSTANTS
        private const int MINIMUM_MESSAGE_WIDTH = 318;
        private const int MAXIMUM_MESSAGE_WIDTH = 718;
        /// <summary>
        /// Added to the measured text width to get the form width; the height difference plays the
        /// same role for height.
        /// </summary>
        private const int MESSAGE_DIALOG_WIDTH_DIFFERENCE = 82;
        private const int MINIMUM_MESSAGE_HEIGHT = 32;
        private const int MAXIMUM_MESSAGE_HEIGHT = 516;
        private const int MESSAGE_DIALOG_HEIGHT_DIFFERENCE = 89;
        #endregion
        /// <summary>
        /// Identifies which preference row the check box turns off; the constructor stores it and
        /// the Yes handler reads it.
        /// </summary>
        private Preference m_preferenceForCheck;

        private System.ComponentModel.IContainer components = null;
        private Label messageText;
        private PictureBox iconPictureBox;
        private Button yesButton;
        private Button noButton;
        private CheckBox doNotAskAgainCheckBox;

        public DoNotAskAgainMessageBox
            (Bitmap messageIcon, string caption, string message,
            Preference preferenceForCheck)
        {
            InitializeComponent();
            Text = caption;
            m_preferenceForCheck = preferenceForCheck;
            this.iconPictureBox.Image = messageIcon;

            // This default size is kept when the message fits in the label, no wider than 318
            // pixels and no taller than the label.
            Size formSize = new Size(400, 121);
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                SizeF textSize = g.MeasureString(message, this.messageText.Font);
                if (textSize.Width > MINIMUM_MESSAGE_WIDTH || textSize.Height > this.messageText.Height)
                {
                    // Text wider than one minimum-width line, or taller than the label, is re-measured wrapped at 718 pixels.
                    // Its height is capped at 516. Example: text measuring 500 x 600 gives a 582 x
                    // 605 form.
                    textSize = g.MeasureString(message, this.messageText.Font, MAXIMUM_MESSAGE_WIDTH);
                    if (textSize.Height > MAXIMUM_MESSAGE_HEIGHT)
                        textSize.Height = MAXIMUM_MESSAGE_HEIGHT;
                    formSize = new Size((int)(textSize.Width + MESSAGE_DIALOG_WIDTH_DIFFERENCE), (int)(textSize.Height + MESSAGE_DIALOG_HEIGHT_DIFFERENCE));
                }
            }

            this.Size = formSize;
            this.messageText.Text = message;
        }

        /// <summary>
        /// Only Yes honours the check box. No closes without touching the preference even when it
        /// is checked.
        /// </summary>
        private void yesButton_Click(object sender, EventArgs e)
        {
            if (this.doNotAskAgainCheckBox.Checked)
            {
                ConfigurationData.tblPreferenceRow preference =
                    SchedulingData.Instance.ConfigurationData.tblPreference.
                    FindByPreferenceID((short)m_preferenceForCheck);
                
                // false.ToString() gives "False", which is written to the local row first and then
                // sent remotely with the same ID and value.
                preference.Value = false.ToString();

                RemoteDataAccessManager.UpdateEmployeePreference(preference.
                    PreferenceID, preference.Value);
            }
            this.DialogResult = DialogResult.Yes;
            Close();
        }

        private void noButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is anchored on all four sides, so it stretches with the form size set in the
        /// constructor, while the buttons and check box stay pinned to the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageText = new Label();
            this.iconPictureBox = new PictureBox();
            this.yesButton = new Button();
            this.noButton = new Button();
            this.doNotAskAgainCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // messageText
            // 
            this.messageText.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.messageText.Location = new Point(62, 12);
            this.messageText.Name = "messageText";
            this.messageText.Size = new Size(MINIMUM_MESSAGE_WIDTH, 53);
            this.messageText.TabIndex = 0;
            this.messageText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Anchor = AnchorStyles.Left;
            this.iconPictureBox.Location = new Point(12, 22);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new Size(MINIMUM_MESSAGE_HEIGHT, MINIMUM_MESSAGE_HEIGHT);
            this.iconPictureBox.TabIndex = 1;
            this.iconPictureBox.TabStop = false;
            // 
            // yesButton
            // 
            this.yesButton.Anchor = AnchorStyles.Bottom;
            this.yesButton.Location = new Point(122, 77);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new Size(75, 23);
            this.yesButton.TabIndex = 2;
            this.yesButton.Text = "Yes";
            this.yesButton.UseVisualStyleBackColor = true;
            this.yesButton.Click += new EventHandler(this.yesButton_Click);
            // 
            // noButton
            // 
            this.noButton.Anchor = AnchorStyles.Bottom;
            this.noButton.Location = new Point(203, 77);
            this.noButton.Name = "noButton";
            this.noButton.Size = new Size(75, 23);
            this.noButton.TabIndex = 3;
            this.noButton.Text = "No";
            this.noButton.UseVisualStyleBackColor = true;
            this.noButton.Click += new EventHandler(this.noButton_Click);
            // 
            // doNotAskAgainCheckBox
            // 
            this.doNotAskAgainCheckBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.doNotAskAgainCheckBox.AutoSize = true;
            this.doNotAskAgainCheckBox.Location = new Point(12, 81);
            this.doNotAskAgainCheckBox.Name = "doNotAskAgainCheckBox";
            this.doNotAskAgainCheckBox.Size = new Size(107, 17);
            this.doNotAskAgainCheckBox.TabIndex = 4;
            this.doNotAskAgainCheckBox.Text = "Do not ask again";
            this.doNotAskAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // DoNotAskAgainMessageBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 110);
            this.ControlBox = false;
            this.Controls.Add(this.doNotAskAgainCheckBox);
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.messageText);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimumSize = new Size(400, 116);
            this.Name = "DoNotAskAgainMessageBox";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Text";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
