/*
 * Exposes a configuration dialog's ConfigurationData, its skill, job, shift and break selection
 * controls, and a few operations, so other code can work with the dialog through this interface
 * alone.
 */
using System.Data;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Data;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public interface IScheduleConfigurationDialog
    {
        ConfigurationData LocalConfigurationData { get; }
        ListBoxSelector ListBoxSelectorSkills { get; }
        ListBox ListBoxSelectJobs { get; }
        NumericUpDown NumericUpDownSkillLevel { get; }
        DataGridView GridViewSelectShifts { get; }
        GridViewSelector GridViewSelectBreaks { get; }
        GridViewSelector GridViewSelectJobs { get; }

        ConfigurationData.tblJobTypeRow GetListBoxSelectedItem();
        void RemoveJobRow(ConfigurationData.tblJobTypeRow row);
        /// <summary>
        /// Both checks take an untyped DataRow and return a bool, unlike the typed-row association
        /// delegates.
        /// </summary>
        bool ValidateFixedBreakAssociation(DataRow embeddedRow);
        bool ValidateFixedJobAssociation(DataRow embeddedRow);
        void ShowMessageBox(string message, string caption);
    }
}
