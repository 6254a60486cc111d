/*
 * Bundles the settings the dialog's info constructor reads, so a browse dialog can be described by
 * a header, column names and an entity type. The constructor leaves every flag false and the type
 * null. BusinessObjectType has to be set before the value reaches that constructor, which asserts
 * it is non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.CustomControls.Dialog;

/// <summary>
/// Another wrapper on BrowseEntityCollectionDialog to make constructing this dialog. Allows people to construct
/// easily using the Entity layer alone.
/// </summary>
public struct BrowseEntityCollectionDialogInfo
{
    public string HeaderText;
    public IEnumerable<string> ColumnNames;
    public bool AllowAdd;
    public bool AllowEdit;
    public Type BusinessObjectType;
    public bool AllowMultiSelect;
    public bool DisableOkButtonWhenNothingChecked;
    public string SortByColumnName;
    //-----------------------------------------------------------------------------------
    public BrowseEntityCollectionDialogInfo(string headerText, IEnumerable<string> columnNames)
    {
        HeaderText = headerText;
        ColumnNames = columnNames;
        AllowAdd = false;
        AllowEdit = false;
        AllowMultiSelect = false;
        BusinessObjectType = null;
        DisableOkButtonWhenNothingChecked = false;
        //---
        SortByColumnName = ColumnNames.Count() == 0 ? "Name" : ColumnNames.ElementAt(0);
    }
}
