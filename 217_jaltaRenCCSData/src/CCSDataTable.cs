// The small base of the typed tables of TimeEventData and ConfigurationData: a table made from its
// column names and types, keyed on the named columns, whose rows are the typed row class.
namespace jaltaRen.CCS.Data
{
    using System;
    using System.Data;
    using System.Linq;

    public abstract class CCSDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        protected CCSDataTable(string name, string keys, params object[] columns)
        {
            this.TableName = name;
            for (int i = 0; i < columns.Length; i += 2) this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            this.PrimaryKey = keys.Split(' ').Select(k => this.Columns[k]).ToArray();
        }
        public int Count => this.Rows.Count;
        public TRow this[int index] => (TRow)this.Rows[index];
        protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(this.GetType());
        protected override Type GetRowType() => typeof(TRow);
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) =>
            (DataRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new object[] { builder }, null);
    }
}
