/*
 * Commits an edited grid cell into per-grid change lists and switches on the update button.
 * MyGridCellBeginEdit captures the cell's value in mCellOriginalValue when editing starts, and
 * StoreValue later compares the edited value against it, so the begin-edit handler must run first.
 * StoreValue converts the value according to the column's value type (DateTime, string, bool, int
 * or Guid) and can write it back into the last selected cell. It then sends it, keyed by the row's
 * first field as text, to the SaveReplace method for whichever grid kind is shown. GetPropertyName
 * turns column names into enum members, and VerifiedProtectedValue normalises a protected
 * FailedRouteReason column before string values are stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mi.Settings;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using System.Windows.Forms;
using jaltaRen.Storage.Common.Models;

namespace Mi.GridComponent
{
    public partial class FrmGridContainer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Records one edit. rowIndex indexes both the data source sequence and grid.Rows, and
        /// columnIndex indexes grid.Columns. When isReplaceValue is true, the converted value is
        /// also written into the last entry of grid.SelectedCells. cvalue must be non-null because
        /// Equals is called on it. Nothing is recorded when the value equals the original or fails
        /// to parse. Saving is enabled only after something was recorded, or on the folder
        /// early-return path.
        /// </summary>
        public void StoreValue(int rowIndex, int columnIndex, object cvalue, bool isReplaceValue)
        {
            // The same rowIndex is used for this sequence and for grid.Rows, so both must list
            // rows in the same order. ElementAt walks the sequence each time it is called.
            var dataSource = (IEnumerable<DataRowView>)grid.DataSource;
            // The column's declared value type picks the branch below. A column of any other type
            // falls through every branch with changesFound still false.
            Type dataType = grid.Columns[columnIndex].ValueType;
            bool changesFound = false;

            // This is object equality on boxed values. A string "5" does not equal a boxed int 5,
            // so such an edit still goes on to be parsed and recorded.
            if (!cvalue.Equals(mCellOriginalValue))
            {
                if (dataType == typeof(DateTime))
                {
                    // Empty text on a date column means "clear the date" and is stored as DBNull.
                    if (cvalue.ToString().IsNullOrEmpty())
                    {
                        if (isReplaceValue)
                        {
                            // Clearing the selected cell is wrapped in an action so that each grid
                            // kind can skip it for the one date column it refuses to clear.
                            var action = new System.Action(() =>
                            {
                                grid.SelectedCells[grid.SelectedCells.Count - 1].Value = DBNull.Value;
                            });

                            // DequeueTimeStamp on multimedia grids, End on voice grids and
                            // CaseNumber on case grids are left untouched in the cell. Any other
                            // grid kind always clears.
                            if (IsMultiMediaGrid())
                            {
                                if (GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name) !=
                                    PropertyName.DequeueTimeStamp) action();
                            }
                            else if (IsVoiceGrid())
                            {
                                if (GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name) !=
                                    VoicePropertyName.End) action();
                            }
                            else if (IsCaseGrid())
                            {
                                if (GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name) !=
                                    CasePropertyName.CaseNumber) action();
                            }
                            else
                                action();
                        }

                        // This is a standalone if, not part of the else-if chain below. For a
                        // multimedia grid, the chain starting at IsVoiceGrid is still evaluated
                        // afterwards.
                        if (IsMultiMediaGrid())
                        {
                            var propertyName = GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name);
                            if (propertyName == PropertyName.DequeueTimeStamp)
                            {
                                // Cancelling and returning discards the cell edit, records no
                                // change and leaves the update button as it was.
                                grid.CancelEdit();
                                return;
                            }

                            // Records DBNull for this row's first field value under the column's
                            // multimedia property.
                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(), propertyName,
                                DBNull.Value, grid.Rows[rowIndex]);
                        }

                        // Voice grids follow the same rule, with End as the column that cannot be
                        // cleared.
                        if (IsVoiceGrid())
                        {
                            var propertyName = GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name);
                            if (propertyName == VoicePropertyName.End)
                            {
                                grid.CancelEdit();
                                return;
                            }

                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(), propertyName,
                                DBNull.Value, grid.Rows[rowIndex]);
                        }
                        else if (IsContactGrid())
                        {
                            // Contact, reply template, popularity and case grids also receive
                            // mCellOriginalValue alongside the new value.
                            SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsCaseGrid())
                        {
                            // On case grids the case number cannot be blanked. Any other case date
                            // column records DBNull.
                            var propertyName = GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name);
                            if (propertyName != CasePropertyName.CaseNumber)
                            {
                                SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    propertyName, DBNull.Value, mCellOriginalValue, grid.Rows[rowIndex]);
                            }
                            else
                            {
                                grid.CancelEdit();
                                return;
                            }
                        }
                        else if (IsReplyTemplateGrid())
                        {
                            SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name),
                                DBNull.Value, grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsPopularityGrid())
                        {
                            SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }

                        // Reached for every grid kind that did not return above, so the update
                        // button gets enabled after the type switch.
                        changesFound = true;
                    }
                    else
                    {
                        DateTime dt;
                        // Parsing uses the current culture. Text that does not parse records
                        // nothing and leaves changesFound false.
                        if (DateTime.TryParse(cvalue.ToString(), out dt))
                        {
                            if (isReplaceValue)
                            {
                                // The parsed DateTime is written to the cell, not the raw text, so
                                // the cell holds a typed value.
                                grid.SelectedCells[grid.SelectedCells.Count - 1].Value = dt;
                            }

                            // Dispatches the parsed date to the change list of the active grid
                            // kind. The row's first field, as text, identifies the record.
                            if (IsMultiMediaGrid())
                            {
                                SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name), dt,
                                    grid.Rows[rowIndex]);
                            }
                            else if (IsVoiceGrid())
                            {
                                SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name), dt,
                                    grid.Rows[rowIndex]);
                            }
                            else if (IsContactGrid())
                            {
                                SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), dt,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }
                            else if (IsCaseGrid())
                            {
                                SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name), dt,
                                    mCellOriginalValue, grid.Rows[rowIndex]);
                            }
                            else if (IsReplyTemplateGrid())
                            {
                                SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name), dt,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }
                            else if (IsPopularityGrid())
                            {
                                SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), dt,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }

                            // Set only when the date parsed, so an invalid date never enables
                            // saving.
                            changesFound = true;
                        }
                    }
                }
                else if (dataType == typeof(string))
                {
                    // For the protected FailedRouteReason column, this may rewrite the cell and
                    // return either the normalised value or the original value's text. Other
                    // columns get the text unchanged.
                    var newValue = VerifiedProtectedValue(cvalue, columnIndex, rowIndex);

                    object objNewValue;
                    // An empty string is stored as DBNull, so cleared text columns and cleared
                    // typed columns look the same in the change lists.
                    if (newValue.IsNullOrEmpty())
                    {
                        objNewValue = DBNull.Value;
                    }
                    else
                    {
                        objNewValue = newValue;
                    }

                    if (isReplaceValue)
                    {
                        // For the FailedRouteReason column, this overwrites the enum value that
                        // VerifiedProtectedValue just put in the cell with its string form.
                        grid.SelectedCells[grid.SelectedCells.Count - 1].Value = objNewValue;
                    }

                    if (IsMultiMediaGrid())
                    {
                        // msgId is captured once so the folder/reason lambda below records against
                        // the same row key.
                        var msgId = dataSource.ElementAt(rowIndex)[0].ToString();
                        var propertyName = GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name);

                        SaveReplaceValueToAllChangesList(msgId, propertyName, objNewValue, grid.Rows[rowIndex]);

                        // Moving a message between folders keeps FailedRouteReason in step.
                        // Entering Failed with an empty reason sets ErrorToFailedRoute. Leaving
                        // Failed while the reason is ErrorToFailedRoute clears it. Any other
                        // reason is never touched.
                        if (propertyName == PropertyName.Folder)
                        {
                            // Writes the reason into the underlying DataRow and also records it as
                            // its own change, so both the visible row and the change list carry
                            // the new reason.
                            var failedRouteReasonColumnValue = new System.Action<string>((string frrStr) =>
                            {
                                dataSource.ElementAt(rowIndex).Row[PropertyName.FailedRouteReason.ToString()] = frrStr;
                                SaveReplaceValueToAllChangesList(msgId, PropertyName.FailedRouteReason, frrStr,
                                    grid.Rows[rowIndex]);
                            });

                            // The empty check is done on the row's current text, so a DBNull
                            // reason counts as empty.
                            if (string.IsNullOrEmpty(dataSource.ElementAt(rowIndex)
                                    .Row[PropertyName.FailedRouteReason.ToString()].ToString()))
                            {
                                if (objNewValue.ToString() == FolderNames.Failed.ToString())
                                {
                                    // Example: the folder changes to Failed and the reason is
                                    // blank. The reason becomes ErrorToFailedRoute and two changes
                                    // are recorded: the folder and the reason.
                                    failedRouteReasonColumnValue.Invoke(FailedRouteReason.ErrorToFailedRoute.ToString());
                                    // The early return skips the changesFound assignment below, so
                                    // saving is enabled here explicitly.
                                    EnableSaving();
                                    return;
                                }
                            }

                            // This only sees a reason that existed before this edit, because the
                            // branch that sets ErrorToFailedRoute has already returned.
                            if (dataSource.ElementAt(rowIndex).Row[PropertyName.FailedRouteReason.ToString()].ToString()
                                .Equals(FailedRouteReason.ErrorToFailedRoute.ToString()))
                            {
                                if (objNewValue.ToString() != FolderNames.Failed.ToString())
                                {
                                    // Clears the reason to an empty string rather than DBNull,
                                    // both in the row and in the change list.
                                    failedRouteReasonColumnValue.Invoke(String.Empty);
                                }
                            }
                        }
                    }
                    else if (IsVoiceGrid())
                    {
                        // Voice grids repeat the multimedia folder/reason rule using the voice
                        // property enum.
                        var msgId = dataSource.ElementAt(rowIndex)[0].ToString();
                        var propertyName = GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name);

                        SaveReplaceValueToAllChangesList(msgId, propertyName, objNewValue, grid.Rows[rowIndex]);

                        if (propertyName == VoicePropertyName.Folder)
                        {
                            var failedRouteReasonColumnValue = new System.Action<string>((string frrStr) =>
                            {
                                dataSource.ElementAt(rowIndex).Row[VoicePropertyName.FailedRouteReason.ToString()] = frrStr;
                                SaveReplaceValueToAllChangesList(msgId, VoicePropertyName.FailedRouteReason, frrStr,
                                    grid.Rows[rowIndex]);
                            });

                            if (string.IsNullOrEmpty(dataSource.ElementAt(rowIndex)
                                    .Row[VoicePropertyName.FailedRouteReason.ToString()].ToString()))
                            {
                                if (objNewValue.ToString() == FolderNames.Failed.ToString())
                                {
                                    failedRouteReasonColumnValue.Invoke(FailedRouteReason.ErrorToFailedRoute.ToString());
                                    EnableSaving();
                                    return;
                                }
                            }

                            if (dataSource.ElementAt(rowIndex).Row[VoicePropertyName.FailedRouteReason.ToString()].ToString()
                                .Equals(FailedRouteReason.ErrorToFailedRoute.ToString()))
                            {
                                if (objNewValue.ToString() != FolderNames.Failed.ToString())
                                {
                                    failedRouteReasonColumnValue.Invoke(String.Empty);
                                }
                            }
                        }
                    }
                    else if (IsContactGrid())
                    {
                        // Contact, case, reply template and popularity grids get no folder logic.
                        // Each records the value together with mCellOriginalValue.
                        SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                            GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), objNewValue,
                            grid.Rows[rowIndex], mCellOriginalValue);
                    }
                    else if (IsCaseGrid())
                    {
                        // The case method takes the original value before the grid row, unlike the
                        // other three, which take it last.
                        SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                            GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name), objNewValue,
                            mCellOriginalValue, grid.Rows[rowIndex]);
                    }
                    else if (IsReplyTemplateGrid())
                    {
                        SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                            GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name), objNewValue,
                            grid.Rows[rowIndex], mCellOriginalValue);
                    }
                    else if (IsPopularityGrid())
                    {
                        SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                            GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), objNewValue,
                            grid.Rows[rowIndex], mCellOriginalValue);
                    }

                    // A string edit is always recorded once it differs from the original,
                    // including a clear to DBNull.
                    changesFound = true;
                }
                else if (dataType == typeof(bool))
                {
                    bool status;
                    // bool.TryParse accepts "true"/"false" in any letter case. Text such as "1" or
                    // "yes" fails, and nothing is recorded.
                    if (bool.TryParse(cvalue.ToString(), out status))
                    {
                        if (isReplaceValue)
                        {
                            // The parsed bool is written back, so the cell holds a typed value
                            // rather than the typed text.
                            grid.SelectedCells[grid.SelectedCells.Count - 1].Value = status;
                        }

                        // Dispatches the bool to the change list for the active grid kind. Only
                        // the case method takes the original value before the row.
                        if (IsMultiMediaGrid())
                        {
                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name), status,
                                grid.Rows[rowIndex]);
                        }
                        else if (IsVoiceGrid())
                        {
                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name), status,
                                grid.Rows[rowIndex]);
                        }
                        else if (IsContactGrid())
                        {
                            SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), status,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsCaseGrid())
                        {
                            SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name), status,
                                mCellOriginalValue, grid.Rows[rowIndex]);
                        }
                        else if (IsReplyTemplateGrid())
                        {
                            SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name), status,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsPopularityGrid())
                        {
                            SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), status,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }

                        // Set only on a successful parse, so invalid text neither records a change
                        // nor enables saving.
                        changesFound = true;
                    }
                }
                else if (dataType == typeof(int))
                {
                    // Empty text clears an int column to DBNull, with no column exempted for any
                    // grid kind.
                    if (cvalue.ToString().IsNullOrEmpty())
                    {
                        if (isReplaceValue)
                        {
                            // Writes DBNull into the last selected cell when replacing, matching
                            // the DBNull recorded below.
                            grid.SelectedCells[grid.SelectedCells.Count - 1].Value = DBNull.Value;
                        }

                        // Records DBNull for the row under the column's property in the active
                        // grid kind's change list.
                        if (IsMultiMediaGrid())
                        {
                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex]);
                        }
                        else if (IsVoiceGrid())
                        {
                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex]);
                        }
                        else if (IsContactGrid())
                        {
                            SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsCaseGrid())
                        {
                            SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                mCellOriginalValue, grid.Rows[rowIndex]);
                        }
                        else if (IsReplyTemplateGrid())
                        {
                            SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name),
                                DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsPopularityGrid())
                        {
                            SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }

                        // A cleared int column always counts as a change once it differs from the
                        // original.
                        changesFound = true;
                    }
                    else
                    {
                        int number;
                        // Only non-negative whole numbers are kept. "-3" parses but fails the
                        // range check. "2147483648" overflows, so TryParse fails. In either case
                        // nothing is recorded.
                        if (int.TryParse(cvalue.ToString(), out number) && number >= 0)
                        {
                            if (isReplaceValue)
                            {
                                // The parsed int, not the text, goes into the cell.
                                grid.SelectedCells[grid.SelectedCells.Count - 1].Value = number;
                            }

                            // Dispatches the parsed number to the active grid kind's change list,
                            // keyed by the row's first field.
                            if (IsMultiMediaGrid())
                            {
                                SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name), number,
                                    grid.Rows[rowIndex]);
                            }
                            else if (IsVoiceGrid())
                            {
                                SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name), number,
                                    grid.Rows[rowIndex]);
                            }
                            else if (IsContactGrid())
                            {
                                SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), number,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }
                            else if (IsCaseGrid())
                            {
                                SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name), number,
                                    mCellOriginalValue, grid.Rows[rowIndex]);
                            }
                            else if (IsReplyTemplateGrid())
                            {
                                SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name), number,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }
                            else if (IsPopularityGrid())
                            {
                                SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), number,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }

                            // Marks the change only after a valid non-negative number was
                            // recorded.
                            changesFound = true;
                        }
                    }
                }
                else if (dataType == typeof(Guid))
                {
                    // Empty text clears a Guid column to DBNull, following the same pattern as int
                    // columns.
                    if (cvalue.ToString().IsNullOrEmpty())
                    {
                        if (isReplaceValue)
                        {
                            // Writes DBNull into the last selected cell only when replacing.
                            grid.SelectedCells[grid.SelectedCells.Count - 1].Value = DBNull.Value;
                        }

                        // Records DBNull under the column's property for whichever grid kind is
                        // active.
                        if (IsMultiMediaGrid())
                        {
                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex]);
                        }
                        else if (IsVoiceGrid())
                        {
                            SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex]);
                        }
                        else if (IsContactGrid())
                        {
                            SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsCaseGrid())
                        {
                            SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                mCellOriginalValue, grid.Rows[rowIndex]);
                        }
                        else if (IsReplyTemplateGrid())
                        {
                            SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name),
                                DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }
                        else if (IsPopularityGrid())
                        {
                            SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), DBNull.Value,
                                grid.Rows[rowIndex], mCellOriginalValue);
                        }

                        // A cleared Guid column always counts as a change once it differs from the
                        // original.
                        changesFound = true;
                    }
                    else
                    {
                        Guid gd;
                        // Guid.TryParse accepts the standard textual forms, such as with or
                        // without hyphens and braces. Anything else records nothing.
                        if (Guid.TryParse(cvalue.ToString(), out gd))
                        {
                            if (isReplaceValue)
                            {
                                // The parsed Guid replaces the cell text when replacing.
                                grid.SelectedCells[grid.SelectedCells.Count - 1].Value = gd;
                            }

                            // Dispatches the parsed Guid to the change list of the active grid
                            // kind.
                            if (IsMultiMediaGrid())
                            {
                                SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<PropertyName>(grid.Columns[columnIndex].Name), gd,
                                    grid.Rows[rowIndex]);
                            }
                            else if (IsVoiceGrid())
                            {
                                SaveReplaceValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<VoicePropertyName>(grid.Columns[columnIndex].Name), gd,
                                    grid.Rows[rowIndex]);
                            }
                            else if (IsContactGrid())
                            {
                                SaveReplaceContactValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<ContactPropertyName>(grid.Columns[columnIndex].Name), gd,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }
                            else if (IsCaseGrid())
                            {
                                SaveReplaceCaseValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<CasePropertyName>(grid.Columns[columnIndex].Name), gd,
                                    mCellOriginalValue, grid.Rows[rowIndex]);
                            }
                            else if (IsReplyTemplateGrid())
                            {
                                SaveReplaceReplyTemplateValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<ReplyTemplatePropertyName>(grid.Columns[columnIndex].Name),
                                    gd,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }
                            else if (IsPopularityGrid())
                            {
                                SaveReplacePopularityValueToAllChangesList(dataSource.ElementAt(rowIndex)[0].ToString(),
                                    GetPropertyName<PopularityPropertyName>(grid.Columns[columnIndex].Name), gd,
                                    grid.Rows[rowIndex], mCellOriginalValue);
                            }

                            // Marks the change so saving is enabled once the switch ends.
                            changesFound = true;
                        }
                    }
                }
            }

            // The update button is enabled once, after whichever branch recorded a change.
            if (changesFound)
            {
                EnableSaving();
            }
        }

        /// <summary>
        /// Only ever switches the update button on; it never disables it. Calling it repeatedly has
        /// no further effect.
        /// </summary>
        public void EnableSaving()
        {
            if (!btnUpdate.Enabled) btnUpdate.Enabled = true;
        }

        /// <summary>
        /// Returns the text to store for a string cell. Empty input gives string.Empty, which
        /// StoreValue turns into DBNull. Only a protected column named exactly "FailedRouteReason"
        /// is validated. Every other column returns the text as given.
        /// </summary>
        public string VerifiedProtectedValue(object newValue, int columnIndex, int rowIndex)
        {
            string val = newValue.ToString();

            if (val.IsNullOrEmpty()) return string.Empty;

            // Membership in mProtectedColumns is checked by the grid column's name.
            if (mProtectedColumns.Contains(grid.Columns[columnIndex].Name))
            {
                if (grid.Columns[columnIndex].Name.Equals("FailedRouteReason"))
                {
                    int intValue;
                    FailedRouteReason enumValue;
                    object valToAssign = null;

                    // Numeric text is accepted only if it is a defined FailedRouteReason value. An
                    // undefined number leaves valToAssign null and falls through to the revert
                    // below.
                    if (Int32.TryParse(val, out intValue))
                    {
                        if (Enum.IsDefined(typeof(FailedRouteReason), intValue)) valToAssign = intValue;
                    }
                    else if (Enum.TryParse(val, out enumValue))
                    {
                        valToAssign = enumValue;
                    }

                    // A non-null valToAssign means the input named a valid reason, either by
                    // number or by name.
                    if (valToAssign != null)
                    {
                        // The cell is given the enum member. The returned text keeps the input's
                        // form: digits for numeric input and the name for named input. For
                        // example, a defined "2" returns "2".
                        grid.Rows[rowIndex].Cells[columnIndex].Value = Enum.Parse(typeof(FailedRouteReason), valToAssign.ToString());
                        return valToAssign.ToString();
                    }

                    // Invalid input reverts the cell to the value captured at begin-edit and
                    // returns that value's text. StoreValue still records this text because cvalue
                    // differed from the original.
                    grid.Rows[rowIndex].Cells[columnIndex].Value = mCellOriginalValue;
                    return mCellOriginalValue.ToString();
                }
            }

            return val;
        }

        /// <summary>
        /// Handles the grid's cell begin-edit event. It leaves e.Cancel unset, so editing goes
        /// ahead, and it stores the value that StoreValue later compares against.
        /// </summary>
        void MyGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            Logger.Log(this, Level.Trace, "Editing Cell...");
            // Read from the data source row, not from the cell, so the baseline is the bound
            // value.
            mCellOriginalValue = GetCellValue(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Reads a value from the data source row at rowIndex. columnIndex is used as the
        /// DataRowView field index, so grid columns must be in the same order as the row's columns.
        /// </summary>
        private object GetCellValue(int rowIndex, int columnIndex)
        {
            DataRowView row = ((IEnumerable<DataRowView>)grid.DataSource).ElementAt(rowIndex);

            // Column 0 is returned as a string, matching the string form of the first field that
            // StoreValue passes as the row key.
            if (columnIndex.Equals(0))
                return row[0].ToString();
            else
                return row[columnIndex];
        }

        /// <summary>
        /// Maps a column name to a member of TPropertyName by Enum.TryParse, which is
        /// case-sensitive here. Empty or unrecognised names throw after logging, which aborts
        /// StoreValue before anything is recorded for that edit. A numeric string parses to a value
        /// even if no member has that number.
        /// </summary>
        public TPropertyName GetPropertyName<TPropertyName>(string propertyString)
            where TPropertyName : struct, IConvertible
        {
            try
            {
                TPropertyName propertyName;
                if (!String.IsNullOrEmpty(propertyString) &&
                    Enum.TryParse(propertyString, out propertyName))
                {
                    return propertyName;
                }

                // Thrown into the local catch so that every failure, including a non-enum type
                // argument, goes through the same logging.
                throw new Exception($"{propertyString} is not a valid property");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error identifying a Property for property string '{0}': {1}",
                    propertyString, e);
                // The bare throw rethrows the caught exception unchanged, so callers see the
                // original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Forwards the grid's data source change to OnGridDataSourceChanged. When it is null,
        /// nothing is raised.
        /// </summary>
        void MyGridDataSourceChanged(object sender, EventArgs e)
        {
            if (OnGridDataSourceChanged != null)
            {
                OnGridDataSourceChanged(sender, e);
            }
        }
    }
}
