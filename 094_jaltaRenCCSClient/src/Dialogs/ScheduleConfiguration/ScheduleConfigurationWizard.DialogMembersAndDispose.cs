/*
 * Exposes the wizard's shift grid, break and job selectors, skill selector, job list box and
 * skill-level spinner, plus its local configuration data, through read-only properties. It also
 * shows message boxes and turns the job list's selection into a job type row. Designer components
 * are released when the form is disposed.
 */
using System.Windows.Forms;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Client.CustomControls;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationWizard : Form, IScheduleConfigurationDialog
    {
        public void ShowMessageBox(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        public ConfigurationData LocalConfigurationData
        {
            get { return localConfigurationData; }
        }

        public DataGridView GridViewSelectShifts
        {
            get { return this.dataGridViewSelectShifts; }
        }

        public GridViewSelector GridViewSelectBreaks
        {
            get { return this.gridViewSelectorBreaks; }
        }

        public GridViewSelector GridViewSelectJobs
        {
            get { return this.gridViewSelectorJobs; }
        }

        public ListBoxSelector ListBoxSelectorSkills
        {
            get { return listBoxSelectorSkills; }
        }

        public ListBox ListBoxSelectJobs
        {
            get { return listBoxSelectJobs; }
        }

        public NumericUpDown NumericUpDownSkillLevel
        {
            get { return this.numericUpDownSkillLevel; }
        }

        public ConfigurationData.tblJobTypeRow GetListBoxSelectedItem()
        {
            // The selection may be a JobRowWizardAdded wrapper or a bare row, so the wrapper is
            // tried first and its JobRow returned.
            JobRowWizardAdded wizardAdded = listBoxSelectJobs.SelectedItem as JobRowWizardAdded;
            if (wizardAdded != null)
            {
                return wizardAdded.JobRow;
            }
            // Yields null when nothing is selected or the item is neither type.
            return listBoxSelectJobs.SelectedItem as ConfigurationData.tblJobTypeRow;
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, and only if a components
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the form's own cleanup always happens.
            base.Dispose(disposing);
        }

        #endregion
    }
}
