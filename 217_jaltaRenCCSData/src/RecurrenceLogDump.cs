/*
 * Builds a text dump of recurrence edits for logging. A RecurrenceLogDump records the call stack
 * when it is created and gathers one RecurrenceParameters per edit. Each RecurrenceParameters
 * reads the template row, its linked recurrence row and an optional new recurrence row into
 * DataRowDescriptor objects as soon as it is constructed. ToString nests the three levels: the
 * dump header and stack trace, then each edit on its own line, then the descriptors indented
 * beneath it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data
{
	public class RecurrenceLogDump
	{
		/// <summary>
		/// The field initializer runs at construction, so the stack trace shows where the dump was
		/// created, not where ToString is later called.
		/// </summary>
		private string m_stackTrace = Environment.StackTrace;
		private List<RecurrenceParameters> m_parameters = new List<RecurrenceParameters>();

        public RecurrenceLogDump()
        {
        }

        public RecurrenceLogDump(RecurrenceModificationType modificationType, TimeEventData.tblRecurrenceRow newRecurrence, TimeEventData.tblPrimaryTimeEventRow templateRow)
        {
            m_parameters.Add(new RecurrenceParameters(modificationType, newRecurrence, templateRow));
        }

        public void AddParameters(RecurrenceModificationType modificationType, TimeEventData.tblRecurrenceRow newRecurrence, TimeEventData.tblPrimaryTimeEventRow templateRow)
        {
            // Edits are kept in the order they are added, and ToString prints them in that order.
            m_parameters.Add(new RecurrenceParameters(modificationType, newRecurrence, templateRow));
        }

        public override string ToString()
        {
			StringBuilder sb = new StringBuilder("[RecurrenceLogDump]");
            sb.Append(m_stackTrace);
            foreach(RecurrenceParameters parameters in m_parameters)
            {
                sb.Append(Environment.NewLine).Append(parameters.ToString());
            }
            return sb.ToString();
        }
    }

    public class RecurrenceParameters
    {
        private DataRowDescriptor m_oldRecurrence;
        private DataRowDescriptor m_newRecurrence;
        private DataRowDescriptor m_templateRow;
        private RecurrenceModificationType m_modificationType = (RecurrenceModificationType)(-1);

        public RecurrenceParameters(RecurrenceModificationType modificationType, TimeEventData.tblRecurrenceRow newRecurrence, TimeEventData.tblPrimaryTimeEventRow templateRow)
        {
            m_modificationType = modificationType;
            // The old recurrence is only read when the template row has a RecurrenceID;
            // templateRow must not be null, since it is dereferenced here and again below.
            if(!templateRow.IsRecurrenceIDNull())
            {
                m_oldRecurrence = new DataRowDescriptor(templateRow.tblRecurrenceRow);
            }
            else
            {
                m_oldRecurrence = null;
            }
            // A null newRecurrence is allowed, and ToString then leaves out the NewRecurrence
            // line.
            if (newRecurrence != null)
            {
                m_newRecurrence = new DataRowDescriptor(newRecurrence);
            }
            m_templateRow = new DataRowDescriptor(templateRow);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[RecurrenceParameters]");
            sb.Append("[").Append(m_modificationType).Append("]");
            if (m_oldRecurrence != null)
            {
                sb.Append(Environment.NewLine).Append("    [OldRecurrence]").Append(m_oldRecurrence);
            }
            if (m_newRecurrence != null)
            {
                sb.Append(Environment.NewLine).Append("    [NewRecurrence]").Append(m_newRecurrence);
            }
            // The template row is always printed, and it is the only part with no label of its
            // own.
            sb.Append(Environment.NewLine).Append(m_templateRow.ToString());
            return sb.ToString();
        }
    }

    public class DataRowDescriptor
    {
        private string m_tableName;
        private DataRowState m_rowState;
        private List<KeyValuePair<string, object>> m_fields;

        public DataRowDescriptor(DataRow dataRow)
        {
            m_tableName = dataRow.Table.TableName;
            m_rowState = dataRow.RowState;

            m_fields = new List<KeyValuePair<string,object>>();
            
            // A detached row yields no fields, so its output shows only the table name and state.
            if(dataRow.RowState != DataRowState.Detached)
            {
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    foreach (DataColumn dataColumn in dataRow.Table.Columns)
                    {
                        m_fields.Add(new KeyValuePair<string, object>(dataColumn.ColumnName, dataRow[dataColumn.ColumnName]));
                    }
                }
                else
                {
                    // A deleted row has no current version to read, so its values come from
                    // DataRowVersion.Original instead.
                    foreach (DataColumn dataColumn in dataRow.Table.Columns)
                    {
                        m_fields.Add(new KeyValuePair<string, object>(dataColumn.ColumnName, dataRow[dataColumn.ColumnName, DataRowVersion.Original]));
                    }
                }
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Output for a modified row with two columns looks like "
            // [tblRecurrence][Modified][ID]5[Note]DBNull", with each column name in brackets
            // followed directly by its value.
            sb.Append("    [").Append(m_tableName).Append("]");
            sb.Append("[").Append(m_rowState).Append("]");
            foreach(KeyValuePair<string, object> field in m_fields)
            {
                sb.Append("[").Append(field.Key).Append("]");
                // Database nulls are printed as the literal text DBNull, which keeps them apart
                // from empty strings.
                if(field.Value != DBNull.Value)
                {
                    sb.Append(field.Value);
                }
                else
                {
                    sb.Append("DBNull");
                }
            }
            return sb.ToString();
        }
    }
}
