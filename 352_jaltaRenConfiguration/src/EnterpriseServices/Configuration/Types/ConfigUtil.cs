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
                // The default is fixed at the moment of this call, so rows added later all get
                // that same time, not their own insert time.
                table.Columns[columnName].DefaultValue = DateTime.UtcNow;
            }
        }
    }
}
