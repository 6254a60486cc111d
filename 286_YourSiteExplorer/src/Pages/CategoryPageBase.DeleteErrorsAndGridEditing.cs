/*
 * Reports the outcome of a background delete, drives per-cell editing and navigation in the
 * grouping grid, and wires the page's events. HandleErrors turns a completed worker's Result into
 * either a dialog or lines in a caller-owned StringBuilder. Validation feedback is split across
 * two grid events: PrepareViewStyleInfo writes "Error" or "Warning" into a record cell's style
 * Tag, and CellDrawn reads that Tag to tint the cell and paint an icon.
 * initializeDataSourceChangedTimer must run before hookEvents, because hookEvents subscribes to
 * the timer's Elapsed event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using jaltaRen.Framework.Common.Interfaces;

using System.Timers;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;

using Csla;
using Csla.Configuration;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class CategoryPageBase : jaltaRen.CustomControls.DesignModeUserControl, IEntityPage, jaltaRen.Framework.Common.Interfaces.IUniqueID
    {
        #region Protected Members

        /// <summary>
        /// An Exception result is logged and shown in a dialog chosen by its type. A
        /// List&lt;string&gt; result has each message appended to aErrorMessageBuilder for the
        /// caller to show. aGridRowsToDelete is used only to turn a foreign-key failure's ID back
        /// into a name. The type checks run in order and the first match wins, so a type listed
        /// later is handled only if no earlier check matched it.
        /// </summary>
        private static void HandleErrors(StringBuilder aErrorMessageBuilder, RunWorkerCompletedEventArgs aCompletedArgs, IEnumerable<Object> aGridRowsToDelete)
        {
            // Result is cast with "as", so a non-exception result gives null and skips every
            // dialog branch. The same Result is tested again as a list below, so one call acts on
            // at most one of the two forms.
            var lException = aCompletedArgs.Result as Exception;

            if (null != lException)
            {
                if (lException is ForeignKeyException)
                {
                    var lForeignKeyException = (ForeignKeyException)lException;
                    var lIdentity = string.Empty;

                    Guid lId;
                    // The foreign-key exception's Message is parsed as the Guid of the blocking
                    // row. If it parses and a row matches, that row's Name follows the resource
                    // text on a new line; otherwise only the resource text and an empty line are
                    // shown.
                    if (Guid.TryParse(lForeignKeyException.Message, out lId))
                    {
                        // Cast throws if any row in aGridRowsToDelete does not implement IEntity,
                        // so the rows passed in must all be entities.
                        IEntity lEntity = aGridRowsToDelete.Cast<IEntity>().FirstOrDefault(aEntity => aEntity.ID == lId);
                        if (null != lEntity)
                        {
                            lIdentity = lEntity.Name;
                        }
                    }

                    Logger.Log(Level.Verbose, "Error on delete. {0}", lForeignKeyException);
                    MessageBox.Show(Properties.Resources.ErrorDeleteForeignKey + Environment.NewLine + lIdentity, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is MediaServerCommunicationException)
                {
                    Logger.Log(Level.Verbose, "Error on delete. {0}", lException);
                    MessageBox.Show(Properties.Resources.ErrorMediaServerCommuncationProblemVerifyConnection, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is MediaServerCredentialsException)
                {
                    Logger.Log(Level.Verbose, "Error on delete. {0}", lException);
                    MessageBox.Show(Properties.Resources.ErrorMediaServerCredentialsProblemVerifyConnection, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is EmptyAgentGroupException)
                {
                    var lEmptyAgentGroupException = (EmptyAgentGroupException)lException;

                    Logger.Log(Level.Verbose, "Error on delete. {0}", lEmptyAgentGroupException);
                    MessageBox.Show(Properties.Resources.ErrorEmptyAgentGroup, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is ReferencedByQueuesException)
                {
                    var lReferencedByQueuesException = (ReferencedByQueuesException)lException;
                    // Each referencing queue ID is looked up again through VoiceQueue.GetByID. IDs
                    // that come back null are left out, so the message can end up holding only the
                    // header text.
                    var lBuilder = new StringBuilder(Properties.Resources.ErrorReferencedByQueues);

                    Logger.Log(Level.Verbose, "Error on delete. {0}", lReferencedByQueuesException);
                    foreach (Guid lQueueId in lReferencedByQueuesException.ReferencingQueues)
                    {
                        var lQueue = VoiceQueue.GetByID(lQueueId);
                        if (lQueue != null)
                        {
                            lBuilder.AppendLine();
                            // Each listed queue adds one line as "Name - Dialable"; for example, a
                            // queue named Sales with dialable 4000 adds "Sales - 4000".
                            lBuilder.AppendFormat("{0} - {1}", lQueue.Name, lQueue.Dialable);
                        }
                    }
                    MessageBox.Show(lBuilder.ToString(), Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is ClusteredHotdeskAgentDeleteException)
                {
                    var lDeleteException = (ClusteredHotdeskAgentDeleteException)lException;

                    Logger.Log(Level.Verbose, "Error on delete. {0}", lDeleteException);
                    // The agent ID is appended straight after the resource text, with no separator
                    // added here.
                    MessageBox.Show(Properties.Resources.ErrorClusteredHotdeskAgentDelete + lDeleteException.AgentId, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is ResilientDeviceDeleteException)
                {
                    var lDeleteException = (ResilientDeviceDeleteException)lException;

                    Logger.Log(Level.Verbose, "Error on delete. {0}", lDeleteException);
                    // For example, reporting 1234 and name Lobby gives the resource text followed
                    // by " 1234 - Lobby".
                    MessageBox.Show(Properties.Resources.ErrorResilientDeviceDelete + string.Format(" {0} - {1}", lDeleteException.DeviceReporting, lDeleteException.DeviceName),
                        Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is UnknownAgentGroupException)
                {
                    var lUnknownAgentGroupException = (UnknownAgentGroupException)lException;

                    Logger.Log(Level.Verbose, "Error on delete. {0}", lUnknownAgentGroupException);
                    MessageBox.Show(Properties.Resources.ErrorBadPrimaryAgentGroup, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is QueueMissingAgentGroupException)
                {
                    var lQueueMissingAgentGroupException = (QueueMissingAgentGroupException)lException;

                    Logger.Log(Level.Verbose, "Error on delete. {0}", lQueueMissingAgentGroupException);
                    MessageBox.Show(Properties.Resources.ErrorQueueMissingAgentGroup, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is AgentGroupUsedByQueueException)
                {
                    var lAgentGroupUsedByQueue = (AgentGroupUsedByQueueException)lException;
                    var lMessageBuilder = new StringBuilder(Properties.Resources.ErrorAgentGroupUsedByQueue);

                    // Each queue identifier is appended as given, one per line under the resource
                    // heading.
                    foreach (var lQueueIdentifier in lAgentGroupUsedByQueue.QueueIdentifiers)
                    {
                        lMessageBuilder.AppendLine();
                        lMessageBuilder.Append(lQueueIdentifier);
                    }

                    Logger.Log(Level.Verbose, "Error on delete {0}", lAgentGroupUsedByQueue);
                    MessageBox.Show(lMessageBuilder.ToString(), Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is MediaServerException)
                {
                    // Unlike the earlier media server branches, this one uses the exception's own
                    // Message as the dialog text, not a fixed resource string.
                    Logger.Log(Level.Verbose, "Error on delete {0}", lException);
                    MessageBox.Show(lException.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is SIPWriteBackException)
                {
                    // This branch and the two Cloudlink branches log only Message, not the whole
                    // exception.
                    Logger.Log(Level.Verbose, "SIPWriteBackException {0}", lException.Message);
                    MessageBox.Show(lException.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is jaltaRen.Configuration.BusinessObjects.ConfigExceptions.CloudlinkProxyInaccessibleException)
                {
                    Logger.Log(Level.Verbose, "CloudlinkProxyInaccessibleException {0}", lException.Message);
                    MessageBox.Show(Properties.Resources.CloudlinkProxyInaccessibleException, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (lException is jaltaRen.Configuration.BusinessObjects.ConfigExceptions.CloudlinkProxyConfigValidationException)
                {
                    Logger.Log(Level.Verbose, "CloudlinkProxyConfigValidationException {0}", lException.Message);
                    MessageBox.Show(Properties.Resources.CloudlinkProxyConfigValidationException, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Logger.Log(Level.Verbose, "Error on delete. {0}", lException);
                    // Any exception type not matched above falls through to the standard task
                    // error dialog with the unknown-error text.
                    TaskDialog.ShowStandardErrorDialog(lException, Properties.Resources.ErrorUnknown,
                                                        false, null, Properties.Resources.ErrorMessageTitle, string.Empty, true, false);
                }
            }

            // A list result means the operation returned per-row messages instead of throwing.
            // They are only gathered here, not displayed.
            var lErrorMessages = aCompletedArgs.Result as List<string>;

            if (null != lErrorMessages)
            {
                foreach (var lErrorMessage in lErrorMessages)
                {
                    aErrorMessageBuilder.AppendLine(lErrorMessage);
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// AutoReset false makes the timer one-shot, so each Start raises Elapsed once. The
        /// TimeSpan setting is converted to milliseconds. SynchronizingObject set to this control
        /// marshals Elapsed onto the control's UI thread.
        /// </summary>
        private void initializeDataSourceChangedTimer()
        {
            mDataSourceChangedTimer = new System.Timers.Timer
            {
                AutoReset = false,
                Interval = Properties.Settings.Default.CategoryPageDataSourceChangedTimerInterval.TotalMilliseconds,
                SynchronizingObject = this,
            };
        }

        private void openInNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenEntityInNewWindow();
        }

        private void columnOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGridColumnOptions();
        }

        private void headerRowHeightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutosizeHeaderRowHeight();
        }

        private void columnWidthsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutosizeColumnWidths();
        }

        private void headerRowHeightAndColumnWidthsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The header height is autosized first and the column widths second, the same as the
            // two separate menu items run in sequence.
            AutosizeHeaderRowHeight();
            AutosizeColumnWidths();
        }

        /// <summary>
        /// Runs on every cell activation. It asks the current record's entity whether the column's
        /// property can be written and sets the column descriptor's ReadOnly to match. It then
        /// opens the lookup grid of an IEntityCollectionLookupCellRenderer in the new cell, or
        /// hides the one in the cell being left. ReadOnly is set on the descriptor, which is shared
        /// by the whole column, so the value holds until the next activation works it out again.
        /// </summary>
        private void Grid_TableControlCurrentCellActivated(object sender, GridTableControlEventArgs e)
        {
            // Determine if the current cell is for a read only property (e.g., ID)
            // If so, the cell needs to be put into an Active state so that a user can navigate about the various properties.
            var lRowIsEditable = true;

            // When the column index is past the descriptor's column count, no check is made and
            // the cell is treated as editable.
            if (e.TableControl.CurrentCell.ColIndex <= e.TableControl.TableDescriptor.Columns.Count)
            {
                // Get the GridColumnDescriptor that defines each column's property and set its behavior within the grid
                // based on what a particular business object makes available through its CanWriteProperty method.
                var lDescriptor = groupingFilteredList.Grid.Table.GetColumnDescriptorAt(e.TableControl.CurrentCell.RowIndex, e.TableControl.CurrentCell.ColIndex);
                if (lDescriptor != null)
                {
                    var lPropertyName = lDescriptor.MappingName;
                    IEntity lBusinessObject = null;

                    // With no current record, or data that is not an IEntity, the property check
                    // is skipped, and the column is left writable when a descriptor exists.
                    if (e.TableControl.Table.CurrentRecord != null)
                    {
                        lBusinessObject = e.TableControl.Table.CurrentRecord.GetData() as IEntity;
                    }

                    if (!string.IsNullOrEmpty(lPropertyName) && lBusinessObject != null)
                    {
                        lRowIsEditable = lBusinessObject.CanWriteProperty(lPropertyName);
                    }

                    lDescriptor.ReadOnly = !lRowIsEditable;
                }
            }

            // If the row is editable, then go ahead and show the grid.
            if (lRowIsEditable)
            {
                var lRenderer = e.TableControl.GetCellRenderer(e.TableControl.CurrentCell.RowIndex, e.TableControl.CurrentCell.ColIndex) as jaltaRen.CustomControls.CellModel.IEntityCollectionLookupCellRenderer;

                if (lRenderer != null)
                {
                    lRenderer.ShowGrid();
                }
                else
                {
                    // If the new cell has no lookup renderer, the renderer at the MoveFrom
                    // position is hidden so its dropdown grid does not stay open.
                    var lPreviousRenderer = e.TableControl.GetCellRenderer(e.TableControl.CurrentCell.MoveFromRowIndex,
                        e.TableControl.CurrentCell.MoveFromColIndex) as jaltaRen.CustomControls.CellModel.IEntityCollectionLookupCellRenderer;

                    if (lPreviousRenderer != null)
                    {
                        lPreviousRenderer.HideGrid();
                    }
                }
            }
            else
            {
                // They're trying to move onto a non-editable cell.  Hide the grid of the cell being left.
                var lPreviousRenderer = e.TableControl.GetCellRenderer(e.TableControl.CurrentCell.MoveFromRowIndex, e.TableControl.CurrentCell.MoveFromColIndex) as jaltaRen.CustomControls.CellModel.IEntityCollectionLookupCellRenderer;
                if (lPreviousRenderer != null)
                {
                    lPreviousRenderer.HideGrid();
                }
            }
        }


        private void Grid_TableControlCurrentCellEditingComplete(object sender, GridTableControlEventArgs e)
        {
            FillInactiveCells();
        }


        /// <summary>
        /// Acts only on record cells whose style Tag is a string, which PrepareViewStyleInfo sets.
        /// It fills the whole cell with translucent red (alpha 64 of 255), then paints an icon in a
        /// strip at the right edge. "Error" paints the icon red and "Warning" paints it light
        /// yellow; any other string gets the fill but no icon.
        /// </summary>
        private void Grid_TableControlCellDrawn(object sender, GridTableControlDrawCellEventArgs e)
        {
            var lStyleInfo = (GridTableCellStyleInfo)e.Inner.Style;
            var lCellType = lStyleInfo.TableCellIdentity.TableCellType;
            const int CONST_ImagePadding = -2;

            if (lCellType == GridTableCellType.RecordFieldCell ||
                lCellType == GridTableCellType.AlternateRecordFieldCell)
            {
                var lCellTip = lStyleInfo.Tag as string;
                if (lCellTip != null)
                {
                    using (Brush lBrush = new SolidBrush(Color.FromArgb(64, Color.Red)))
                    {
                        e.Inner.Graphics.FillRectangle(lBrush, e.Inner.Bounds);
                    }

                    // Icon painting errors are logged and swallowed, so one bad cell does not end
                    // the grid's paint pass.
                    try
                    {
                        // For example, a cell whose Right is 200 gets a strip from x 185 to 200,
                        // which the padding offset then moves to 183–198.
                        var lIndicatorBounds = Rectangle.FromLTRB(e.Inner.Bounds.Right - 15, e.Inner.Bounds.Top, e.Inner.Bounds.Right, e.Inner.Bounds.Bottom);
                        lIndicatorBounds.Offset(CONST_ImagePadding, 0);

                        if (lCellTip == "Error")
                        {
                            IconPainter.PaintIcon(e.Inner.Graphics, lIndicatorBounds, Point.Empty, Properties.Resources.SFERROR, System.Drawing.Color.Red);
                        }
                        else if (lCellTip == "Warning")
                        {
                            IconPainter.PaintIcon(e.Inner.Graphics, lIndicatorBounds, Point.Empty, Properties.Resources.SFERROR, System.Drawing.Color.LightYellow);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Error occurred during cell drawing:  {0}", ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the app-wide option equals Extended and this page's PageLayout
        /// includes the Extended flag. For a record cell whose entity is invalid, it sets the tip
        /// text and a Tag for CellDrawn to read.
        /// </summary>
        private void Grid_TableControlPrepareViewStyleInfo(object sender, GridTableControlPrepareViewStyleInfoEventArgs e)
        {
            // This is a flag test: it is true when PageLayout contains every bit of Extended, even
            // if other bits are also set.
            var lIsExtended = (PageLayout & DisplayLayout.Extended) == DisplayLayout.Extended;

            if (App.Options.DisplayLayout != DisplayLayout.Extended ||
                 !lIsExtended)
            {
                return;
            }

            var lStyleInfo = (GridTableCellStyleInfo)e.Inner.Style;
            var lCellType = lStyleInfo.TableCellIdentity.TableCellType;

            if (lCellType == GridTableCellType.RecordFieldCell ||
                lCellType == GridTableCellType.AlternateRecordFieldCell)
            {
                var lRecord = lStyleInfo.TableCellIdentity.DisplayElement.ParentRecord;
                var lEntity = (lRecord == null ? null : lRecord.GetData() as IEntity);

                if (lEntity != null &&
                    lEntity.IsValid == false)
                {
                    lStyleInfo.CellTipText = Properties.Resources.ErrorOnGridRecord;

                    // The first Error-severity rule sets "Error" and stops, so an error anywhere
                    // outranks warnings seen before it. If no rule is Error or Warning, the Tag
                    // keeps its earlier value.
                    foreach (var brokenRule in lEntity.BrokenRulesCollection)
                    {
                        if (brokenRule.Severity == Csla.Validation.RuleSeverity.Error)
                        {
                            lStyleInfo.Tag = "Error";
                            return;
                        }
                        else if (brokenRule.Severity == Csla.Validation.RuleSeverity.Warning)
                        {
                            lStyleInfo.Tag = "Warning";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps keyboard navigation. Right on the last visible column moves to the first column of
        /// the next row. Left on column 1 moves to the last column of the previous row. Handled is
        /// set to true so the grid does not also make its own move.
        /// </summary>
        private void Grid_TableControlMoveCurrentCellDirection(object sender, GridTableControlMoveCurrentCellDirectionEventArgs e)
        {
            GridTableCellStyleInfo current = e.TableControl.Model[e.Inner.RowIndex, e.Inner.ColIndex];
            var lColumnCount = current.TableCellIdentity.Table.TableDescriptor.VisibleColumns.Count;

            // The visible column count is compared with ColIndex; for example, with 5 visible
            // columns, ColIndex 5 counts as the last column.
            if (lColumnCount == groupingFilteredList.Grid.TableControl.CurrentCell.ColIndex)
            {
                if (e.Inner.Direction == GridDirectionType.Right)
                {
                    // When RowIndex minus one equals the record count (for example, row 11 with 10
                    // records), AddRowToGrid is called with index 9 before moving down.
                    if (groupingFilteredList.Grid.TableControl.CurrentCell.RowIndex - 1 == groupingFilteredList.Grid.Table.Records.Count)
                    {
                        AddRowToGrid(groupingFilteredList.Grid.Table.Records.Count - 1);
                    }

                    // The handler detaches itself while it moves the cell in code, so Move and
                    // MoveDown cannot re-enter it. It attaches itself again afterwards.
                    groupingFilteredList.Grid.TableControlMoveCurrentCellDirection -= this.Grid_TableControlMoveCurrentCellDirection;
                    groupingFilteredList.Grid.TableControl.CurrentCell.Move(GridDirectionType.Home, 0, false);
                    groupingFilteredList.Grid.TableControl.CurrentCell.MoveDown();
                    e.Inner.Handled = true;
                    groupingFilteredList.Grid.TableControlMoveCurrentCellDirection += this.Grid_TableControlMoveCurrentCellDirection;
                }
            }
            else
            {
                if (groupingFilteredList.Grid.TableControl.CurrentCell.ColIndex == 1 && e.Inner.Direction == GridDirectionType.Left)
                {
                    // The same detach-and-reattach guard is used here, so MoveUp and End do not
                    // raise this handler again.
                    groupingFilteredList.Grid.TableControlMoveCurrentCellDirection -= this.Grid_TableControlMoveCurrentCellDirection;
                    groupingFilteredList.Grid.TableControl.CurrentCell.MoveUp();
                    groupingFilteredList.Grid.TableControl.CurrentCell.Move(GridDirectionType.End, 0, false);
                    e.Inner.Handled = true;
                    groupingFilteredList.Grid.TableControlMoveCurrentCellDirection += this.Grid_TableControlMoveCurrentCellDirection;
                }
            }
        }


        #endregion

        #region Private Methods
        /***
         * This gets the grid column width for the named column
         */
        private int FindColumnWidth(string name)
        {
            // Only the first column whose Name matches is used. If none matches, FirstOrDefault on
            // int gives 0.
            var lWidths = from GridColumnDescriptor lT in groupingFilteredList.Grid.TableDescriptor.Columns
                     where lT.Name == name
                     select lT.Width;
            return lWidths.FirstOrDefault();
        }

        /***
         * This method fills the m_InvalidCells array which contains a list of invalid INVALID entities
         */
        private void FillInactiveCellSupport(IEntity ent, int currentRowIndex)
        {
            // A null entity changes nothing in m_InvalidCells.
            if (ent == null)
            {
                return;
            }
            // For an invalid entity, the tracked entry for this row is marked current and all
            // other entries are marked not current; a new entry is added if the row is not tracked
            // yet. For example, with rows 3 and 7 tracked, a call for row 7 marks 7 current and 3
            // not current and adds nothing. A call for row 9 marks both not current and adds row
            // 9.
            if (ent.IsValid == false)
            {
                var lInvalidCell = new InvalidCell(currentRowIndex, string.Empty);

                var lFound = false;

                foreach (jaltaRen.CustomControls.InvalidCell lIc in m_InvalidCells)
                {
                    if (lIc.RowIndex == lInvalidCell.RowIndex)
                    {
                        lInvalidCell.IsCurrent = true;
                        lIc.IsCurrent = true;
                        lFound = true;
                    }
                    else
                    {
                        lIc.IsCurrent = false;
                    }
                }
                if (!lFound)
                {
                    m_InvalidCells.Add(lInvalidCell);
                }
            }
            else
            {
                // For a valid entity, entries are removed by matching the grid's current cell row,
                // not the currentRowIndex argument.
                for (int i = 0; i < m_InvalidCells.Count; i++)
                {
                    if (m_InvalidCells[i].RowIndex == GroupingFilteredList.Grid.TableControl.CurrentCell.RowIndex)
                    {
                        m_InvalidCells.RemoveAt(i);
                    }
                }
            }

        }
        #endregion

        #region HookupEvents
        /// <summary>
        /// Subscribes to the timer, the column sizing helper, app-wide save, option and data
        /// events, the grid, the paging control, and the container. Every subscription except the
        /// container ones uses += with no removal first, so each call adds another handler.
        /// </summary>
        protected virtual void hookEvents()
        {
            // mDataSourceChangedTimer must already exist here, and
            // initializeDataSourceChangedTimer is what creates it.
            mDataSourceChangedTimer.Elapsed += new System.Timers.ElapsedEventHandler(mDataSourceChangedTimer_Elapsed);

            if (null != groupingFilteredList)
            {
                ColumnSizeHelper.WireGrid(groupingFilteredList.Grid);
            }

            App.SaveProfile += new EventHandler<EventArgs>(App_SaveProfile);
            App.Options.PropertyChanged += new PropertyChangedEventHandler(Options_PropertyChanged);
            App.BeforeSave += new EventHandler<BeforeSaveEventArgs>(App_BeforeSave);
            App.AfterSave += new EventHandler<AfterSaveEventArgs>(App_AfterSave);
            App.SaveCompleted += new EventHandler<SaveCompletedEventArgs>(App_SaveCompleted);
            App.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(App_EntityDataChanged);

            if (null != groupingFilteredList)
            {
                hookGroupingFilteredListEvents();
            }

            if (null != pagingControl)
            {
                // The first, next and previous page events all go to the same
                // PerformPageNavigation handler.
                pagingControl.FilterBy += new EventHandler<PagingEventArgs>(pagingControl_FilterBy);
                pagingControl.NavigateToFirstPage += new EventHandler<PagingEventArgs>(PerformPageNavigation);
                pagingControl.NavigateToNextPage += new EventHandler<PagingEventArgs>(PerformPageNavigation);
                pagingControl.NavigateToPrevPage += new EventHandler<PagingEventArgs>(PerformPageNavigation);
            }

            // unhookContainerEvents is called just before hookContainerEvents attaches the
            // container handlers.
            unhookContainerEvents();
            hookContainerEvents();
        } // end void

        /// <summary>
        /// Does nothing when m_categoryContainer is null. The child-container test reads
        /// DataSourceContainer, and the Refreshed handler is attached to DataSource, not to
        /// m_categoryContainer.
        /// </summary>
        private void hookContainerEvents()
        {
            if (null != m_categoryContainer)
            {
                m_categoryContainer.DataSourceChanged += new EventHandler<ContainerDataSourceChangedEventArgs>(OnDataSourceChanged);
                m_categoryContainer.Disposing += new EventHandler<DisposingEventArgs>(OnDataSourceContainerDisposing);

                // Don't hook up the refresh event of a child container because we do a delayed binding of the child container which
                // will result in the BindingComplete event firing before hook up occurs.
                if (!DataSourceContainer.IsChildContainer)
                {
                    DataSource.Refreshed += new EventHandler<YourSiteExplorer.ObjectModel.Types.RefreshEventArgs>(DataSource_Refreshed);
                }
            }// end if
        }// end method
        #endregion HookupEvents

    } // end class
} // end namespace
