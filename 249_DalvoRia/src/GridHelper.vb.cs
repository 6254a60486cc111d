/*
 * Keeps DataGrid sort state in a page's ViewState, collects the primary keys of ticked rows, keeps
 * the current page index in range, shortens long cell text, and builds or refreshes SortedList
 * maps from key to a checked flag. Sort state lives under the SortKey and SortOrder entries:
 * CheckNeedForSortToggle and FlipViewStateSortOrder write the order, and GetSortString joins key
 * and order into one sort expression. BuildListOfPKeys or BuildListOfGuidPKeys fill a SortedList
 * from a DataTable, and UpdatePKeyList or UpdateIntPKeyList then overwrite its entries from the
 * checkboxes of the rendered grid rows. Every member is static and keeps no state of its own.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{
    public class GridHelper
    {
        public const string S_SORT_KEY = "SortKey";
        public const string S_SORT_ORDER = "SortOrder";
        /// <summary>
        /// The order values start with a space so GetSortString can append them straight to the
        /// column name, e.g. "Name" + " DESC" gives "Name DESC".
        /// </summary>
        public const string S_SORT_ASC = " ASC";
        public const string S_SORT_DESC = " DESC";
        public const string S_SESSION_PKEY_LIST = "dgPKeyList";

        public static void FlipViewStateSortOrder(System.Web.UI.StateBag MyViewState)
        {
            // The comparison is binary and case-sensitive, so any value other than exactly " ASC",
            // including a missing entry, goes to the else branch and becomes " ASC"; a first call
            // on an empty ViewState therefore yields ascending.
            if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(MyViewState[S_SORT_ORDER], S_SORT_ASC, false))
            {
                MyViewState[S_SORT_ORDER] = S_SORT_DESC;
            }
            else
            {
                MyViewState[S_SORT_ORDER] = S_SORT_ASC;
            }
        }

        /// <summary>
        /// Returns the keys of ticked rows in grid row order. With bPKEYColumn true the checkbox is
        /// a server CheckBox and the key is the text of cell iPkeyColumn; with false it is an
        /// HtmlInputCheckBox and the key is its Value. Rows without a control named checkboxname
        /// are skipped, and an empty grid gives an empty list, because the loop bound Count - 1 is
        /// then -1.
        /// </summary>
        public static System.Collections.ArrayList GetCheckedItemsPKeysInGrid(ref System.Web.UI.WebControls.DataGrid DG, string checkboxname, bool bPKEYColumn = true, int iPkeyColumn = 0)
        {
            var ThisList = new System.Collections.ArrayList();
            System.Collections.ArrayList argReturn = ThisList;
            int i;
            if (bPKEYColumn)
            {
                {
                    var withBlock = DG;
                    object loopTo = checked(withBlock.Items.Count - 1);
                    for (i = 0; i <= Conversions.ToInteger(loopTo); i++)
                    {
                        var MyCheckBox = (System.Web.UI.WebControls.CheckBox)withBlock.Items[i].FindControl(checkboxname);
                        if (MyCheckBox is object)
                        {
                            if (MyCheckBox.Checked)
                            {
                                // The key is the string shown in the cell, not the underlying data
                                // value.
                                ThisList.Add(withBlock.Items[i].Cells[iPkeyColumn].Text);
                            }
                        }
                    }
                }
            }
            else
            {
                {
                    var withBlock = DG;
                    object loopTo1 = checked(withBlock.Items.Count - 1);
                    for (i = 0; i <= Conversions.ToInteger(loopTo1); i++)
                    {
                        var MyCheckBox = (System.Web.UI.HtmlControls.HtmlInputCheckBox)withBlock.Items[i].FindControl(checkboxname);
                        if (MyCheckBox is object)
                        {
                            if (MyCheckBox.Checked)
                            {
                                ThisList.Add(MyCheckBox.Value);
                            }
                        }
                    }
                }
            }
            return argReturn;
        }

        /// <summary>
        /// checks datagrid page index against the length of the searchdataset
        /// if the user was on the 5th page of the dataset along request page 3
        /// after a narrow search it will yeild no results
        /// </summary>
        public static void CheckGridPageIndex(System.Web.UI.WebControls.DataGrid MyDataGrid, int iTotalDataSourceItems)
        {
            // With no items there is no valid last page, so the grid goes back to the first page.
            if (iTotalDataSourceItems == 0)
            {
                MyDataGrid.CurrentPageIndex = 0;
            }
            else
            {
                // Pages needed = ceiling(items / PageSize); e.g. 23 items with PageSize 10 gives 3
                // pages and a highest index of 2, so a grid left on index 4 moves to 2, while an
                // index already in range is kept.
                int MaxPageIndex = checked((int)Math.Round(Math.Ceiling(iTotalDataSourceItems / (double)MyDataGrid.PageSize)));
                MaxPageIndex = checked(MaxPageIndex - 1);
                if (MyDataGrid.CurrentPageIndex > MaxPageIndex)
                {
                    MyDataGrid.CurrentPageIndex = MaxPageIndex;
                }
            }
        }

        /// <summary>
        /// Sets the order for a click on sColumnName: the column already stored under SortKey flips
        /// the order, and any other column starts at ascending. SortKey itself is not written here,
        /// so the caller must store sColumnName afterwards for a second click on it to count as a
        /// repeat.
        /// </summary>
        public static void CheckNeedForSortToggle(System.Web.UI.StateBag MyViewState, string sColumnName)
        {
            if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(MyViewState[S_SORT_KEY], sColumnName, false))
            {
                FlipViewStateSortOrder(MyViewState);
            }
            else
            {
                MyViewState[S_SORT_ORDER] = S_SORT_ASC;
            }
        }

        public static void CutDisplayStrings(System.Web.UI.WebControls.DataGridItem dgItm, int TrimAtChar)
        {
            foreach (System.Web.UI.WebControls.TableCell dgc in dgItm.Cells)
            {
                // The length test uses trimmed text, but the full untrimmed text goes into the
                // tooltip and to Utility.ElipseString, whose result replaces the cell text; cells
                // under TrimAtChar after trimming keep their text and get no tooltip.
                if (dgc.Text.Trim().Length >= TrimAtChar)
                {
                    string bufferString = dgc.Text;
                    dgc.ToolTip = bufferString;
                    bufferString = Utility.ElipseString(bufferString, TrimAtChar);
                    dgc.Text = bufferString;
                }
            }
        }

        public static string GetSortString(System.Web.UI.StateBag MyViewState)
        {
            // Joins the two ViewState entries, e.g. SortKey "Name" and SortOrder " ASC" give "Name
            // ASC".
            string argReturn = Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.ConcatenateObject(MyViewState[S_SORT_KEY], MyViewState[S_SORT_ORDER]));
            return argReturn;
        }

        /// <summary>
        /// Rebuilds vList from tbl, mapping each row's sKeyColumnName value, kept as its raw
        /// object, to a flag: false for every row when sBooleanFieldName is null, otherwise that
        /// column converted to Boolean. SortedList.Add throws on a repeated key, so key values must
        /// be unique, and they must be comparable with one another for the sorted insert.
        /// </summary>
        public static void BuildListOfPKeys(ref System.Data.DataTable tbl, ref System.Collections.SortedList vList, string sBooleanFieldName = null, string sKeyColumnName = "PKey")
        {
            vList.Clear();
            int i = 0;
            {
                var withBlock = tbl;
                var loopTo = checked(withBlock.Rows.Count - 1);
                for (i = 0; i <= loopTo; i++)
                {
                    if (sBooleanFieldName is null)
                    {
                        vList.Add(RuntimeHelpers.GetObjectValue(withBlock.Rows[i][sKeyColumnName]), false);
                    }
                    else
                    {
                        vList.Add(RuntimeHelpers.GetObjectValue(withBlock.Rows[i][sKeyColumnName]), Conversions.ToBoolean(withBlock.Rows[i][sBooleanFieldName]));
                    }
                }
            }
        }

        /// <summary>
        /// Same as BuildListOfPKeys, but each key is stored as the ToString text of the column
        /// value, so the list holds string keys; these match the keys UpdatePKeyList writes only
        /// when its bForceString is true.
        /// </summary>
        public static void BuildListOfGuidPKeys(ref System.Data.DataTable tbl, ref System.Collections.SortedList vList, string sBooleanFieldName = null, string sKeyColumnName = "PKey")
        {
            vList.Clear();
            int i = 0;
            {
                var withBlock = tbl;
                var loopTo = checked(withBlock.Rows.Count - 1);
                for (i = 0; i <= loopTo; i++)
                {
                    if (sBooleanFieldName is null)
                    {
                        vList.Add(withBlock.Rows[i][sKeyColumnName].ToString(), false);
                    }
                    else
                    {
                        vList.Add(withBlock.Rows[i][sKeyColumnName].ToString(), Conversions.ToBoolean(withBlock.Rows[i][sBooleanFieldName]));
                    }
                }
            }
        }


        /// <summary>
        /// Copies the state of each row's HtmlInputCheckBox, searched for only inside cell
        /// CheckBoxColumn, into _vList. The indexer adds or replaces, so unlike Add it never throws
        /// on an existing key, and rows missing from the list are added. With bForceString the key
        /// is the raw Value string; otherwise Value is parsed by new Guid, which throws
        /// FormatException for text that is not a GUID.
        /// </summary>
        public static void UpdatePKeyList(ref System.Web.UI.WebControls.DataGrid dg, ref System.Collections.SortedList _vList, string checkboxname, int CheckBoxColumn = 0, bool bForceString = false)
        {
            System.Web.UI.HtmlControls.HtmlInputCheckBox MyCheckBox;
            foreach (System.Web.UI.WebControls.DataGridItem dgItem in dg.Items)
            {
                MyCheckBox = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgItem.Cells[CheckBoxColumn].FindControl(checkboxname);
                if (MyCheckBox is object)
                {
                    if (bForceString)
                    {
                        if (MyCheckBox.Checked)
                        {
                            _vList[MyCheckBox.Value] = true;
                        }
                        else
                        {
                            _vList[MyCheckBox.Value] = false;
                        }
                    }
                    else if (MyCheckBox.Checked)
                    {
                        _vList[new Guid(MyCheckBox.Value)] = true;
                    }
                    else
                    {
                        _vList[new Guid(MyCheckBox.Value)] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Like UpdatePKeyList, but keys are integers from Conversions.ToInteger(Value) in both
        /// branches, so bForceString does not change the keys; Value text that is not numeric makes
        /// the conversion throw.
        /// </summary>
        public static void UpdateIntPKeyList(ref System.Web.UI.WebControls.DataGrid dg, ref System.Collections.SortedList _vList, string checkboxname, int CheckBoxColumn = 0, bool bForceString = false)
        {
            System.Web.UI.HtmlControls.HtmlInputCheckBox MyCheckBox;
            foreach (System.Web.UI.WebControls.DataGridItem dgItem in dg.Items)
            {
                MyCheckBox = (System.Web.UI.HtmlControls.HtmlInputCheckBox)dgItem.Cells[CheckBoxColumn].FindControl(checkboxname);
                if (MyCheckBox is object)
                {
                    if (bForceString)
                    {
                        if (MyCheckBox.Checked)
                        {
                            _vList[Conversions.ToInteger(MyCheckBox.Value)] = true;
                        }
                        else
                        {
                            _vList[Conversions.ToInteger(MyCheckBox.Value)] = false;
                        }
                    }
                    else if (MyCheckBox.Checked)
                    {
                        _vList[Conversions.ToInteger(MyCheckBox.Value)] = true;
                    }
                    else
                    {
                        _vList[Conversions.ToInteger(MyCheckBox.Value)] = false;
                    }
                }
            }
        }
    }
}
