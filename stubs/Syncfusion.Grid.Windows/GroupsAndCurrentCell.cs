// Stand-in members of Syncfusion Grid (WinForms) for 286's pages, second set: the current cell's
// commit and lock, group captions (the stand-in grid shows no groups, so none is made by the grid;
// a Group holds the records it is given), four-argument column descriptors, currency cells.
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Grouping;

namespace Syncfusion.Grouping
{
    /// <summary>Records that share the grouped column's value (Category).</summary>
    public partial class Group : Element
    {
        public Group(Table table, object category, IEnumerable<Record> records, Group parent = null) : base(table)
        {
            Category = category;
            ParentGroup = parent;
            GroupTypedListRecords = new List<Record>(records ?? Enumerable.Empty<Record>());
        }
        public object Category { get; }
        public new Group ParentGroup { get; }
        public List<Record> GroupTypedListRecords { get; }
        public Record GetFirstRecord() => GroupTypedListRecords.FirstOrDefault();
        public int GetChildCount() => GroupTypedListRecords.Count;
        /// <summary>The categories from the top group down to this one, joined; a key for the group.</summary>
        public string UniqueGroupIdsToString() => (ParentGroup == null ? "" : ParentGroup.UniqueGroupIdsToString() + "_") + Convert.ToString(Category);
    }

    public partial class Element
    {
        /// <summary>The group that holds the element (none: the stand-in grid does not group).</summary>
        public Group ParentGroup { get; protected set; }
        /// <summary>The section that holds the element.</summary>
        public Element ParentSection { get; protected set; }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    /// <summary>The caption row of a group.</summary>
    public partial class GridCaptionSection : Element
    {
        public GridCaptionSection(Group group, Element section) : base(group?.ParentTable) { ParentGroup = group; ParentSection = section; }
        public override DisplayElementKind Kind => DisplayElementKind.Caption;
    }

    /// <summary>The records and nested groups under a group's caption.</summary>
    public partial class GridGroupsDetails : Element
    {
        public GridGroupsDetails(Group group) : base(group?.ParentTable) { ParentGroup = group; }
    }

    public partial class GridColumnDescriptor
    {
        public GridColumnDescriptor(string name, string mappingName, string headerText, bool readOnly) : this(name, mappingName, headerText)
        {
            ReadOnly = readOnly;
        }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    public partial class GridCurrentCell
    {
        int locks;

        /// <summary>Keeps the edited value: the stand-in's edits go to the model at once, so nothing is pending after this.</summary>
        public bool ConfirmChanges() { IsModified = false; return true; }

        /// <summary>While locked the current cell does not move (MoveTo answers false).</summary>
        public void Lock() { locks++; }
        public void Unlock() { if (locks > 0) locks--; }
        public bool IsLocked => locks > 0;
    }

    /// <summary>The number format of a currency cell.</summary>
    public class GridCurrencyEditInfo
    {
        public string CurrencySymbol { get; set; } = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol;
        public int CurrencyNumberDigits { get; set; } = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalDigits;
        public int CurrencyDecimalDigits { get { return CurrencyNumberDigits; } set { CurrencyNumberDigits = value; } }
    }

    public partial class GridStyleInfo
    {
        /// <summary>The currency format of the cell (kept per style).</summary>
        public GridCurrencyEditInfo CurrencyEdit => (GridCurrencyEditInfo)(GetValue("CurrencyEdit") ?? SetAndGet("CurrencyEdit", new GridCurrencyEditInfo()));
        object SetAndGet(object key, object value) { SetValue(key, value); return value; }
    }
}
