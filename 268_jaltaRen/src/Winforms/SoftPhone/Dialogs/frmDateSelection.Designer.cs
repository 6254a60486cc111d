using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    public partial class frmDateSelection : Form
    {
        private List<DateTime> m_selectedList;

        public frmDateSelection()
        {
            m_selectedList = new List<DateTime>();
            InitializeComponent();
        }

        public List<DateTime> SelectedDates
        {
            get { return m_selectedList; }
        }

        private void frmDateSelection_Load(object sender, EventArgs e)
        {
            for (int scam = 0; scam < m_selectedList.Count; scam++)
                selectedDatesList.Items.Add(string.Format("{0:M}", m_selectedList[scam]));
        }

        private void dateChooser_DateSelected(object sender, DateRangeEventArgs e)
        {
            DateTime selectedDate = new DateTime(e.Start.Year, e.Start.Month, e.Start.Day);
            if (!m_selectedList.Contains(selectedDate))
            {
                m_selectedList.Add(selectedDate);
                selectedDatesList.Items.Add(string.Format("{0:M}", selectedDate));
            }
        }

        private void datesListMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = (selectedDatesList.SelectedIndices.Count <= 0);
        }

        private void deleteSelectedDatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(lblConfirmDelete.Text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                for (int index = selectedDatesList.SelectedIndices.Count - 1; index >= 0; index--)
                {
                    m_selectedList.RemoveAt(selectedDatesList.SelectedIndices[index]);
                    selectedDatesList.Items.RemoveAt(selectedDatesList.SelectedIndices[index]);
                }
            }
        }

        private void selectedDatesList_KeyUp(object sender, KeyEventArgs e)
        {
            if (selectedDatesList.SelectedIndices.Count > 0 && e.KeyData == Keys.Delete)
            {
                e.Handled = true;
                deleteSelectedDatesToolStripMenuItem_Click(null, EventArgs.Empty);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // stop the close, if there are no dates selected
            if (m_selectedList.Count <= 0)
            {
                MessageBox.Show(RulesResources.DateSelectionInvalidMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
            }
        }
    }
}
