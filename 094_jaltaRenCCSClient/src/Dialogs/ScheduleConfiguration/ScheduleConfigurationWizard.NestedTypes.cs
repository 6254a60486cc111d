/*
 * Nested helper types for the wizard. The ListItem struct pairs an ID with a name and returns the
 * name from ToString, so anything that shows an object through ToString shows the name.
 * JobTableWizardAdded is a DataTable with job-type columns plus an AddedByWizard flag column.
 * JobRowWizardAdded pairs a typed job-type row with a flag and shows the row's display name
 * through ToString.
 */
using jaltaRen.CCS.Client;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.Framework;
using jaltaRen.Framework.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.ScheduleBuilder;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using jaltaRen.CCS.Data;
using DevExpress.XtraGrid.Columns;
using Syncfusion.Shared;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.CCS.Client.Dialogs.ScheduleBuilder;
using static jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration.ScheduleConfigurationWizard;
using System.Windows.Forms.Design;
using Syncfusion.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationWizard : Form, IScheduleConfigurationDialog
    {

        #region Private Nested Structures


        /// <summary>
        /// Both fields are set only in the constructor and exposed only through getters, so an
        /// instance never changes. default(ListItem) has Guid.Empty as its ID and a null name, so
        /// its ToString returns null.
        /// </summary>
        private struct ListItem
        {
            private Guid m_id;
            private string m_name;

            public ListItem(Guid id, string name)
            {
                m_id = id;
                m_name = name;
            }

            public Guid ID
            {
                get
                {
                    return m_id;
                }
            }
            public string Name
            {
                get
                {
                    return m_name;
                }
            }

            public override string ToString()
            {
                return m_name;
            }
        }

        #endregion

        #region Private Nested Classes

        /// <summary>
        /// No primary key or constraints are defined, so rows with the same JobTypeID can be added.
        /// Color is stored as a plain int, and the two TimeSpan columns hold offsets and lengths as
        /// TimeSpan values.
        /// </summary>
        public class JobTableWizardAdded : DataTable
        {
            public JobTableWizardAdded(string tableName)
            {
                this.TableName = tableName;
                this.Columns.Add("JobTypeID", typeof(Guid));
                this.Columns.Add("DisplayName", typeof(string));
                this.Columns.Add("IsACD", typeof(bool));
                this.Columns.Add("StartFromShiftStart", typeof(TimeSpan));
                this.Columns.Add("Duration", typeof(TimeSpan));
                this.Columns.Add("Color", typeof(int));
                this.Columns.Add("AddedByWizard", typeof(bool));
            }
        }

        /// <summary>
        /// Both properties have private setters, so the pairing is fixed at construction. ToString
        /// reads JobRow.DisplayName, so a null JobRow makes ToString throw NullReferenceException.
        /// </summary>
        public class JobRowWizardAdded
        {
            public ConfigurationData.tblJobTypeRow JobRow { get; private set; }
            public bool WizardAdded { get; private set; }
            public JobRowWizardAdded(ConfigurationData.tblJobTypeRow jobRow, bool wizardAdded)
            {
                this.JobRow = jobRow;
                this.WizardAdded = wizardAdded;
            }
            public override string ToString()
            {
                return this.JobRow.DisplayName;
            }
        }
        #endregion

    }
}
