using System;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Edits the adherence parameters (tblAdherenceParameter: how many minutes before and after a
    /// scheduled start and end an agent still counts as adhering), as StateGroupDialog edits the
    /// state groups: on a copy of the configuration, sent as an AdherenceConfiguration update on
    /// OK, the update cancelled otherwise.
    /// </summary>
    public class AdherenceParameterDialog : Form
    {
        private readonly ConfigurationData m_localConfigurationCopy;
        private readonly NumericUpDown[] m_minutes = new NumericUpDown[4];
        private static readonly string[] s_columns = { "BeforeStart", "AfterStart", "BeforeEnd", "AfterEnd" };
        private static readonly string[] s_labels = { "Minutes before start", "Minutes after start", "Minutes before end", "Minutes after end" };

        public AdherenceParameterDialog()
        {
            Text = "Adherence";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 170);

            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.AdherenceConfiguration);
            m_localConfigurationCopy = SchedulingData.Instance.ConfigurationData.Copy() as ConfigurationData;
            ConfigurationData.tblAdherenceParameterRow row = Parameter;

            for (int i = 0; i < s_columns.Length; i++)
            {
                Controls.Add(new Label { Text = s_labels[i], Location = new Point(12, 14 + i * 28), Size = new Size(170, 20) });
                m_minutes[i] = new NumericUpDown { Location = new Point(190, 12 + i * 28), Size = new Size(90, 20), Maximum = 1440 };
                if (row != null && !row.IsNull(s_columns[i]))
                    m_minutes[i].Value = (decimal)System.Math.Min(1440, ((TimeSpan)row[s_columns[i]]).TotalMinutes);
                Controls.Add(m_minutes[i]);
            }

            Button ok = new Button { Text = "OK", Location = new Point(124, 132) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 132) };
            ok.Click += okButton_Click;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The configuration's adherence parameter row (the first; a new one when there is none).</summary>
        private ConfigurationData.tblAdherenceParameterRow Parameter =>
            m_localConfigurationCopy.tblAdherenceParameter.Rows.Count > 0 ? (ConfigurationData.tblAdherenceParameterRow)m_localConfigurationCopy.tblAdherenceParameter.Rows[0] : null;

        private void okButton_Click(object sender, EventArgs e)
        {
            ConfigurationData.tblAdherenceParameterRow row = Parameter;
            if (row == null)
            {
                row = (ConfigurationData.tblAdherenceParameterRow)m_localConfigurationCopy.tblAdherenceParameter.NewRow();
                row.AdherenceParameterID = Guid.NewGuid();
                m_localConfigurationCopy.tblAdherenceParameter.Rows.Add(row);
            }
            for (int i = 0; i < s_columns.Length; i++)
            {
                TimeSpan value = TimeSpan.FromMinutes((double)m_minutes[i].Value);
                if (row.IsNull(s_columns[i]) || (TimeSpan)row[s_columns[i]] != value)
                    row[s_columns[i]] = value;
            }
            SchedulingData.Instance.SendConfigurationData(DataUpdateType.AdherenceConfiguration, m_localConfigurationCopy.GetChanges() as ConfigurationData);
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                ServerUpdateManager.CancelServerUpdate(false);
            base.OnFormClosed(e);
        }
    }
}
