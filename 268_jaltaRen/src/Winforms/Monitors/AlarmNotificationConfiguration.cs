/*
 * A dialog that edits one NotificationAction: display duration, stay-open-on-mouse-over, and a
 * message built in a ctrlMsgEditor. The constructor sets the editor's variable type first. It then
 * fills the controls from the given action, or creates a new action with a 5000 ms duration. Save
 * checks the editor's message before anything is written. It converts the seconds shown in the
 * dialog to milliseconds and stores everything in the same action object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Monitors
{
    public class AlarmNotificationConfiguration : System.Windows.Forms.Form
    {
        private NotificationAction m_notificationAction;
		private Label label3;
		private NumericUpDown NotificationDuration;
		private Label label2;
		private Label label1;
		private CheckBox NotificationStayOpenOnMouseOver;
		private Button ButtonSave;
		private Button ButtonCancel;
        private jaltaRen.WinForms.Controls.MessageConfiguration.ctrlMsgEditor NotificationText;
        private Container components;
        public NotificationAction NotificationAction
        {
            get { return m_notificationAction; }
            set {m_notificationAction = value; }
        }

        public AlarmNotificationConfiguration(Form owner, NotificationAction notificationAction, jaltaRen.BAL.MessageDefinition.eVARIABLE_TYPE variableType, Guid deviceID, jaltaRen.BAL.MessageDefinition.VariableValueMappings variableMappings)
        {
            InitializeComponent();
            this.NotificationText.SetDeviceTypeSelection(variableType);
            if (notificationAction != null)
            {
                m_notificationAction = notificationAction;
                // The action stores milliseconds and the control shows seconds, so 7000 becomes 7.
                // The control's range is 0 to 60, so stored values must lie between 0 and 60000
                // ms.
                this.NotificationDuration.Value = (decimal)m_notificationAction.NotificationDuration / 1000;
                this.NotificationStayOpenOnMouseOver.Checked = m_notificationAction.NotificationStayOpenOnMouseOver;
                this.NotificationText.LoadMessage(m_notificationAction.NotificationMessage);
            }
            else
            {   // create a new NotificationAction
                // 5000 ms matches the control's default of 5 seconds.
                m_notificationAction = new NotificationAction(owner, null, 5000, false, deviceID, variableMappings);
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmNotificationConfiguration));
            this.label3 = new System.Windows.Forms.Label();
            this.NotificationDuration = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.NotificationStayOpenOnMouseOver = new System.Windows.Forms.CheckBox();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.NotificationText = new jaltaRen.WinForms.Controls.MessageConfiguration.ctrlMsgEditor();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // NotificationDuration
            // 
            resources.ApplyResources(this.NotificationDuration, "NotificationDuration");
            this.NotificationDuration.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.NotificationDuration.Name = "NotificationDuration";
            this.NotificationDuration.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // NotificationStayOpenOnMouseOver
            // 
            resources.ApplyResources(this.NotificationStayOpenOnMouseOver, "NotificationStayOpenOnMouseOver");
            this.NotificationStayOpenOnMouseOver.Name = "NotificationStayOpenOnMouseOver";
            // 
            // ButtonSave
            // 
            resources.ApplyResources(this.ButtonSave, "ButtonSave");
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.Name = "ButtonCancel";
            // 
            // NotificationText
            // 
            resources.ApplyResources(this.NotificationText, "NotificationText");
            this.NotificationText.Name = "NotificationText";
            this.NotificationText.ShowEffects = false;
            this.NotificationText.VariableAlarms = ((System.Collections.Hashtable)(resources.GetObject("NotificationText.VariableAlarms")));
            this.NotificationText.WordWrap = false;
            // 
            // AlarmNotificationConfiguration
            // 
            this.AcceptButton = this.ButtonSave;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ButtonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.NotificationText);
            this.Controls.Add(this.ButtonSave);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.NotificationStayOpenOnMouseOver);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NotificationDuration);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AlarmNotificationConfiguration";
            ((System.ComponentModel.ISupportInitialize)(this.NotificationDuration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private void ButtonSave_Click(object sender, EventArgs e)
        {
			bool canSave = true;
			jaltaRen.WinForms.Controls.MessageConfiguration.MessageDefinition message = this.NotificationText.GetMessage();
			// A null message is reported as a syntax error with the Hand icon. A message with no
			// text segments gets an exclamation warning. Either way the action is left unchanged
			// and the dialog stays open.
			if (message != null)
			{
				if (message.TextSegments.Count <= 0)
				{
					string str = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.EmptyNotificationErrorMessage;
					MessageBox.Show(str, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					canSave = false;
				}
			}
			else
			{
				string str2 = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.NotificationSyntaxErrorMessage;
				MessageBox.Show(str2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				canSave = false;
			}
			if (canSave)
			{
				// Seconds back to milliseconds, so 12 becomes 12000.
				m_notificationAction.NotificationDuration = (int)(NotificationDuration.Value * 1000);
				m_notificationAction.NotificationStayOpenOnMouseOver = NotificationStayOpenOnMouseOver.Checked;
				m_notificationAction.NotificationMessage = NotificationText.GetMessage();
				DialogResult = DialogResult.OK;
				Close();
			}
        }
    }
}
