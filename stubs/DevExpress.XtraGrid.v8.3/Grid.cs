// Stand-in for DevExpress XtraGrid (DevExpress.XtraGrid): a GridControl (a Control) that shows
// its main GridView: the view binds to the control's data source, keeps columns (bound by field
// name, or unbound and filled through CustomUnboundColumnData), rows by row handle, focus and
// selection, and raises the view's events when the user clicks or edits a cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>Paints matching cells with an appearance.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1) { Condition = condition; Column = column; Tag = tag; Value1 = value1; }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1, object value2, bool applyToRow) : this(condition, column, tag, value1) { Value2 = value2; ApplyToRow = applyToRow; }
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Tag { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }
        public string Expression { get; set; }
        public bool Enabled { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Matches(object value)
        {
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return Equals(Convert.ToString(value), Convert.ToString(Value1));
                case FormatConditionEnum.NotEqual: return !Equals(Convert.ToString(value), Convert.ToString(Value1));
                default: return false;
            }
        }
    }
    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] items) { foreach (var i in items) Add(i); }
        /// <summary>The styles that the view paints its elements with, by name.</summary>
        public ViewStyleCollection Styles { get; } = new ViewStyleCollection();
    }
    /// <summary>A view's styles by name: its appearance of that name (SelectedRow, FocusedRow …), or null.</summary>
    public class ViewStyleCollection
    {
        internal ViewAppearances Appearances { get; set; }
        public AppearanceObject this[string name] => Appearances == null ? null : typeof(ViewAppearances).GetProperty(name)?.GetValue(Appearances) as AppearanceObject;
    }

    public class ViewRepositoryCollection : Collection<BaseView> { public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); } }
    public class GridLevelNode { public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection(); public BaseView LevelTemplate { get; set; } public string RelationName { get; set; } }
    public class GridLevelNodeCollection : Collection<GridLevelNode> { public void AddRange(GridLevelNode[] n) { foreach (var x in n) Add(x); } }
    public class ControlNavigator : Control { }

    /// <summary>The grid control: hosts and paints its main view.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = BaseView.InvalidRowHandle;
        private BaseView m_main;
        private object m_dataSource;
        private string m_dataMember = "";
        private readonly VScrollBar m_scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            m_scroll.Scroll += (s, e) => { if (m_main is GridView g) g.TopRowIndex = m_scroll.Value; };
            Controls.Add(m_scroll);
        }
        public BaseView MainView
        {
            get => m_main;
            set { m_main = value; if (value != null) { value.SetGridControl(this); if (!ViewCollection.Contains(value)) ViewCollection.Add(value); value.Bind(); } Invalidate(); }
        }
        public BaseView DefaultView => m_main;
        public BaseView FocusedView { get => m_main; set { } }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        /// <summary>The grid's views, the main view first once it is set.</summary>
        public ViewRepositoryCollection Views => ViewCollection;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public bool UseEmbeddedNavigator { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public object DataSource { get => m_dataSource; set { m_dataSource = value; foreach (var v in ViewCollection) v.Bind(); Invalidate(); DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
        public string DataMember { get => m_dataMember; set { m_dataMember = value ?? ""; foreach (var v in ViewCollection) v.Bind(); } }
        public event EventHandler DataSourceChanged;
        public void BeginInit() { }
        public void EndInit() { foreach (var v in ViewCollection) v.Bind(); }
        public void BeginUpdate() { }
        public void EndUpdate() { Invalidate(); }
        public void ForceInitialize() { m_main?.Bind(); }
        public void RefreshDataSource() { m_main?.Bind(); Invalidate(); }
        internal VScrollBar VScroll => m_scroll;
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); m_main?.Paint(e.Graphics, ClientRectangle); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Focus(); m_main?.OnMouseDown(e); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); m_main?.OnMouseDoubleClick(e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); m_main?.OnKeyDown(e); }
        protected override bool IsInputKey(Keys keyData) => keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); if (m_main is GridView g) { g.TopRowIndex = Math.Max(0, g.TopRowIndex - Math.Sign(e.Delta) * 3); Invalidate(); } }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
    }
    /// <summary>Whether a column offers filtering (the stand-in's views keep no per-column filter menu).</summary>
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }
    public enum FixedStyle { None, Left, Right }

    /// <summary>A column of a view: a field of the data source, or unbound.</summary>
    public class GridColumn : Component
    {
        private bool m_visible;
        private int m_visibleIndex = -1;
        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public bool Visible { get => m_visible; set { m_visible = value; if (value && m_visibleIndex < 0) m_visibleIndex = View?.Columns.Count(c => c.Visible && c != this) ?? 0; if (!value) m_visibleIndex = -1; View?.LayoutChanged(); } }
        public int VisibleIndex { get => m_visible ? m_visibleIndex : -1; set { m_visibleIndex = value; m_visible = value >= 0; View?.LayoutChanged(); } }
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public RepositoryItem RealColumnEdit => ColumnEdit;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public FixedStyle Fixed { get; set; }
        public object Tag { get; set; }
        public Type ColumnType { get; internal set; } = typeof(object);
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public ColumnView View { get; internal set; }
        public void BestFit() { }
        public string GetTextCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
        public override string ToString() => GetTextCaption();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView m_view;
        public GridColumnCollection(ColumnView view) { m_view = view; }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => this[fieldName];
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public GridColumn Add() { var c = new GridColumn(); Add(c); return c; }
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName, Caption = fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        protected override void InsertItem(int index, GridColumn item) { item.View = m_view; base.InsertItem(index, item); m_view?.LayoutChanged(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); m_view?.LayoutChanged(); }
    }
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}
