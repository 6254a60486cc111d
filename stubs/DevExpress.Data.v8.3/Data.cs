// Stand-in for DevExpress.Data (DevExpress WinForms): the data enums and selection events the
// grid views raise, and a filter criteria holder.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    /// <summary>A list whose items have detail lists (master-detail): the detail list of an item for a relation, both by index.</summary>
    public interface IRelationList
    {
        System.Collections.IList GetDetailList(int index, int relationIndex);
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter written as text (e.g. "[Name] = 'x'").</summary>
    public class CriteriaOperator
    {
        private readonly string m_text;
        protected CriteriaOperator(string text) { m_text = text; }
        public static CriteriaOperator Parse(string text, params object[] parameters) => new CriteriaOperator(text);
        public static string ToString(CriteriaOperator op) => op?.m_text;
        public override string ToString() => m_text;
    }
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value) : base("[" + propertyName + "] = '" + value + "'") { }
    }
}
