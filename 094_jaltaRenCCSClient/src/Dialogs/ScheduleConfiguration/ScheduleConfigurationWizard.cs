/*
 * Holds the constants and per-instance state of a partial Windows Forms wizard that implements
 * IScheduleConfigurationDialog; these fields keep values between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using jaltaRen.CCS.Client.CustomControls;
using DevExpress.XtraGrid.Columns;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationWizard : Form, IScheduleConfigurationDialog
    {
        #region Constants

        private const int c_maxDropDownValue = 95;
        /// <summary>
        /// Seven entries, one per day of the week.
        /// </summary>
        private const int c_numWeekDays = 7;

        #endregion

        #region Fields

        private ScheduleConfigurationCommonUtilities m_commonUtilities;
        private bool m_dataChanged;
        private int m_currentStep;
        private System.Windows.Forms.Panel[] m_wizardPanels;
        private String[] m_stepTitleStrings;
        private String[] m_stepHintStrings;
        

        /// <summary>
        /// Starts as null, so any code that reads it must allow for no row having been set yet.
        /// </summary>
        private ConfigurationData.tblScheduleRow m_newSchedRow = null;
        private CheckBox[] m_checkBoxes;
        private ComboBox[] m_fromComboBoxes;
        private ComboBox[] m_toComboBoxes;
        /// <summary>
        /// Each Guid key maps to a list of Guids; a List allows the same Guid to appear twice.
        /// </summary>
        private Dictionary<Guid, List<Guid>> m_addedEmployeesForSchedules;
        private Dictionary<Guid, List<Guid>> m_removedEmployeesForSchedules;

        private int m_availableAgents;
        private int m_selectedAgents;
        private bool m_filterEmployeesBySelectedNode;
        /// <summary>
        /// Dictionary keys are unique, so each Guid maps to at most one TreeNode.
        /// </summary>
        private Dictionary<Guid, TreeNode> m_visibleEmployees;

        /// <summary>
        /// Each DataTable here is paired with a DataView that filters or sorts its rows, and edits
        /// made through the view change the table's rows.
        /// </summary>
        private DataTable m_fixedShiftsDataTable;
        private DataView m_fixedShiftsDataView;

        private DataTable m_fixedBreaksDataTable;
        private DataView m_fixedBreaksDataView;

        private DataTable m_fixedJobsDataTable;
        private DataView m_fixedJobsDataView;

        private DataTable m_varShiftsDataTable;
        private DataView m_varShiftsDataView;

        private DataTable m_varBreaksDataTable;
        private DataView m_varBreaksDataView;

        private DataTable m_varJobsDataTable;
        private DataView m_varJobsDataView;
        #endregion
    }
}
