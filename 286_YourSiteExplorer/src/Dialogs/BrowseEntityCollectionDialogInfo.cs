/*
 * Holds the settings for a dialog that browses an entity collection: a header, the columns to
 * show, a sort column and option flags. Both constructors set every field, so the flags start
 * false, the business object type starts null and a sort column is always chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace YourSiteExplorer.Dialogs
{
    public struct BrowseEntityCollectionDialogInfo
    {
        /// <summary>
        /// Wraps the single column name in a one-element array and delegates to the general
        /// constructor.
        /// </summary>
        public BrowseEntityCollectionDialogInfo( string headerText, string columnName ) : this( headerText, new[] { columnName } ) { }

        public BrowseEntityCollectionDialogInfo( string headerText, IEnumerable<string> columnNames )
        {
            HeaderText = headerText;
            ColumnNames = columnNames;

            AllowAdd = false;
            AllowEdit = false;
            AllowMultiSelect = false;
            BusinessObjectType = null;
            DisableOkButtonWhenNothingChecked = false;
            // Sorts by the first column, or by "Name" when the list is empty. For example, columns
            // {"Title","Id"} sort by "Title". A null columnNames throws here because Any() rejects
            // null.
            SortByColumnName = !columnNames.Any()
                             ? "Name"
                             : columnNames.First();
        }

        public bool AllowAdd;
        public bool AllowEdit;
        public bool AllowMultiSelect;
        public Type BusinessObjectType;
        public IEnumerable<string> ColumnNames;
        public bool DisableOkButtonWhenNothingChecked;
        public string HeaderText;
        public string SortByColumnName;
    }
}
