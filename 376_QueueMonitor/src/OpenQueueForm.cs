using System;
using System.Collections.Generic;
using System.Windows.Forms;

using jaltaRen.CallControl.Toolkit;

namespace QueueMonitor
{
    /// <summary>
    /// Written from Main's Open Queue action: the configured queues to choose from, and whether the
    /// chosen ones are opened by their reporting number or by their dialable number.
    /// </summary>
    public class OpenQueueForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelQueues;
        private System.Windows.Forms.ListBox listBoxQueues;
        private System.Windows.Forms.Label labelLookupUsing;
        private System.Windows.Forms.ComboBox comboBoxLookupUsing;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public List<Device> SelectedQueues
        {
            get
            {
                List<Device> selected = new List<Device>();
                foreach (Device device in listBoxQueues.SelectedItems)
                {
                    selected.Add(device);
                }
                return selected;
            }
        }

        public string LookupUsing
        {
            get { return comboBoxLookupUsing.Text; }
        }

        public OpenQueueForm(List<Device> queues)
        {
            InitializeComponent();

            listBoxQueues.Format += new ListControlConvertEventHandler(listBoxQueues_Format);
            listBoxQueues.Items.AddRange(queues.ToArray());
            comboBoxLookupUsing.SelectedIndex = 0;
        }

        private void listBoxQueues_Format(object sender, ListControlConvertEventArgs e)
        {
            Device device = e.ListItem as Device;
            e.Value = String.Format("{0} ({1}, {2}) {3}", device.DeviceID, device.Dialable, device.PBXIPAddress, device.Name);
        }

        private void InitializeComponent()
        {
            this.labelQueues = new System.Windows.Forms.Label();
            this.listBoxQueues = new System.Windows.Forms.ListBox();
            this.labelLookupUsing = new System.Windows.Forms.Label();
            this.comboBoxLookupUsing = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelQueues.AutoSize = true;
            this.labelQueues.Location = new System.Drawing.Point(12, 9);
            this.labelQueues.Name = "labelQueues";
            this.labelQueues.Text = "Configured queues";
            this.listBoxQueues.Location = new System.Drawing.Point(12, 27);
            this.listBoxQueues.Name = "listBoxQueues";
            this.listBoxQueues.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxQueues.Size = new System.Drawing.Size(300, 199);
            this.listBoxQueues.TabIndex = 0;
            this.labelLookupUsing.AutoSize = true;
            this.labelLookupUsing.Location = new System.Drawing.Point(12, 238);
            this.labelLookupUsing.Name = "labelLookupUsing";
            this.labelLookupUsing.Text = "Lookup using";
            this.comboBoxLookupUsing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLookupUsing.Items.AddRange(new object[] { "Reporting Number", "Dialable Number" });
            this.comboBoxLookupUsing.Location = new System.Drawing.Point(102, 235);
            this.comboBoxLookupUsing.Name = "comboBoxLookupUsing";
            this.comboBoxLookupUsing.Size = new System.Drawing.Size(210, 21);
            this.comboBoxLookupUsing.TabIndex = 1;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(156, 268);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 268);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 303);
            this.Controls.Add(this.labelQueues);
            this.Controls.Add(this.listBoxQueues);
            this.Controls.Add(this.labelLookupUsing);
            this.Controls.Add(this.comboBoxLookupUsing);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenQueueForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Queue";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
