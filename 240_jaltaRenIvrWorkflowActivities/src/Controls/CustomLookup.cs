/*
 * Holds a name with a table name and column name, set through the constructor or later through the
 * setters.
 */
namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    public class CustomLookup
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Name { get; set; }
        public CustomLookup(string name, string tableName, string columnName)
        {
            Name = name;
            TableName = tableName;
            ColumnName = columnName;
        }

        /// <summary>
        /// Leaves all three properties null until they are assigned.
        /// </summary>
        public CustomLookup()
        {
        }
    }
}
