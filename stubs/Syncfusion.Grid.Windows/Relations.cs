// Stand-in for Syncfusion.Grid.Grouping.Windows: a grouping grid's related (nested) tables. A relation
// names its child table's data source (registered in the grid's SourceListSet), the key columns that
// join a parent record to its child records, and the child table's own columns and options. The
// stand-in grid shows the parent table only; the relations and sources are kept as they are set.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Grouping
{
    public partial class SourceListSet
    {
        /// <summary>Registers a data source under a name (a source of that name is replaced).</summary>
        public void Add(string name, object list) { this[name] = new SourceListSetEntry(name, list); }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    /// <summary>A pair of columns that joins a parent record to its child records.</summary>
    public class GridRelationKeyDescriptor
    {
        public GridRelationKeyDescriptor(string parentFieldName, string childFieldName) { ParentFieldName = parentFieldName; ChildFieldName = childFieldName; }
        public string ParentFieldName { get; }
        public string ChildFieldName { get; }
    }

    public class GridRelationKeyDescriptorCollection : Collection<GridRelationKeyDescriptor>
    {
        public void Add(string parentFieldName, string childFieldName) { Add(new GridRelationKeyDescriptor(parentFieldName, childFieldName)); }
    }

    public partial class GridRelationDescriptor
    {
        GridTableDescriptor childTableDescriptor;
        public GridRelationKeyDescriptorCollection RelationKeys { get; } = new GridRelationKeyDescriptorCollection();
        /// <summary>The child table's descriptor (its columns and options), named as the child table.</summary>
        public GridTableDescriptor ChildTableDescriptor => childTableDescriptor ?? (childTableDescriptor = new GridTableDescriptor { Name = ChildTableName });
    }

    public partial class ChildGroupOptionsValues
    {
        public bool ShowAddNewRecordAfterDetails { get; set; }
    }

    public partial class GridGroupingControl
    {
        /// <summary>The group options of the nested (child) tables.</summary>
        public ChildGroupOptionsValues NestedTableGroupOptions { get; } = new ChildGroupOptionsValues();
    }

    public partial class GridTable
    {
        /// <summary>Opens every record's nested tables; the stand-in's table shows no nested tables, so none is closed.</summary>
        public void ExpandAllRecords() { }
        /// <summary>Closes every record's nested tables; the stand-in's table shows no nested tables, so none is open.</summary>
        public void CollapseAllRecords() { }
    }

    public partial class GridTableControl
    {
        /// <summary>Raised when the mouse moves over the grid; cancelling it keeps the grid from handling the move.</summary>
        public event CancelMouseEventHandler GridControlMouseMove;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var c = new CancelMouseEventArgs(e);
            GridControlMouseMove?.Invoke(this, c);
            if (!c.Cancel) base.OnMouseMove(e);
        }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>A grid's cell renderers by cell type: the one made so far, else one from the model's cell model of that type, else null.</summary>
    public class GridCellRendererCollection
    {
        readonly GridControlBase grid;
        readonly Dictionary<string, GridCellRendererBase> renderers;
        internal GridCellRendererCollection(GridControlBase grid, Dictionary<string, GridCellRendererBase> renderers) { this.grid = grid; this.renderers = renderers; }

        public GridCellRendererBase this[string cellType]
        {
            get
            {
                GridCellRendererBase r;
                if (renderers.TryGetValue(cellType, out r)) return r;
                var cm = grid.Model?.CellModels.GetCellModel(cellType);
                if (cm == null) return null;
                return renderers[cellType] = cm.CreateRenderer(grid);
            }
        }
    }

    public partial class GridControlBase
    {
        public GridCellRendererCollection CellRenderers => new GridCellRendererCollection(this, renderers);
    }
}
