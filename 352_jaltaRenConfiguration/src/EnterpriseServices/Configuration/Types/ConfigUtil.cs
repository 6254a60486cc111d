using System;
using System.Data;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;


namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    public static class ConfigUtil
    {
        /// <summary>
        /// Utility method that adds defaults for modified on and created on date time fields for 
        /// all tables
        /// </summary>
        /// <param name="dataSet"></param>
        public static void AddDefaultsForModifiedOnAndCreatedOn(this DataSet dataSet)
        {
            foreach (DataTable dataTable in dataSet.Tables)
            {
                dataTable.AddDateTimeDefault("ModifiedOn");
                dataTable.AddDateTimeDefault("CreatedOn");
                dataTable.AddDateTimeDefault("LastModified");
                dataTable.AddDateTimeDefault("Last_Modified");
            }
        }

        public static void AddDateTimeDefault(this DataTable table, string columnName)
        {
            if (table.Columns.Contains(columnName) && table.Columns[columnName].DataType == typeof(DateTime))
            {
                // Each new row is given the time at which it is created.
                table.Columns[columnName].DefaultValue = DateTime.UtcNow;
                table.TableNewRow += (sender, e) => e.Row[columnName] = DateTime.UtcNow;
            }
        }
    }
}
