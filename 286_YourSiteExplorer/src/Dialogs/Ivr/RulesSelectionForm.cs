/*
 * A dialog where the user moves rules between an unassigned grid and an assigned grid, orders the
 * assigned rules, and names the assigned set. On Load the two grids get their columns and handlers
 * and are bound to m_Assigned and m_UnAssigned_Source, so both collections must be set before the
 * form is shown. Moving rules between the grids edits both collections and resets paging, and the
 * up and down buttons swap entries inside the assigned collection. The OK button tracks
 * validateForm after each change, and closing the form unhooks the handlers that Load attached in
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public partial class RulesSelectionForm : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Workflow type compared by IsRuleWorkflowMatch; exposed read-only through WorkflowType.
        /// </summary>
        private WorkflowType m_Type;

        public WorkflowType WorkflowType
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Bound to the members grid. Its order is what the up and down moves change, and its Name
        /// receives the text box value when either button closes the dialog.
        /// </summary>
        private RulesCollection m_Assigned = null;

        public RulesCollection AssignedRules
        {
            get { return m_Assigned; }
        }

        /// <summary>
        /// Bound to the non-members grid; it gains what is removed from the assigned list and loses
        /// what is added to it.
        /// </summary>
        private RulesCollection m_UnAssigned_Source = null;

        public RulesCollection UnassignedRules
        {
            get { return m_UnAssigned_Source; }
        }

        /// <summary>
        /// Builds only the designer controls; grid columns, handlers and data binding are set up
        /// later, in Load.
        /// </summary>
        private RulesSelectionForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns true when the form's type and the given type fall in the same family: both RAD,
        /// both inbound excluding RAD, or both outbound. Email and fax must match by exact value.
        /// Any other pairing returns false, so EmailWorkflow against FaxWorkflow gives false.
        /// </summary>
        private bool IsRuleWorkflowMatch(WorkflowType workflowType)
        {
            if (m_Type.IsRadType() && workflowType.IsRadType())
                return true;

            if (m_Type.IsWorkflowInboundExRAD() && workflowType.IsWorkflowInboundExRAD())
                return true;

            if (m_Type.IsOutboundType() && workflowType.IsOutboundType())
                return true;

            if (m_Type == WorkflowType.EmailWorkflow && workflowType == WorkflowType.EmailWorkflow)
                return true;

            if (m_Type == WorkflowType.FaxWorkflow && workflowType == WorkflowType.FaxWorkflow)
                return true;

            return false;
        }

        /// <summary>
        /// Columns are defined before the data sources are set, so the bound grids show the two
        /// columns built in createRulesMembershipControl.
        /// </summary>
        private void RulesSelectionForm_Load(object sender, System.EventArgs e)
        {
            this.createRulesMembershipControl();

            initializeMembershipGrids();

            // Both grids stay in edit mode while the data sources are assigned, and EndEdit(true)
            // then applies the binding.
            dualGridMembershipControl.GridMembers.BeginEdit();

            dualGridMembershipControl.GridNonMembers.BeginEdit();

            // databind the grids
            this.dualGridMembershipControl.GridMembers.Grid.DataSource = this.AssignedRules;

            this.dualGridMembershipControl.GridNonMembers.Grid.DataSource = this.UnassignedRules;

            this.dualGridMembershipControl.GridMembers.EndEdit(true);

            this.dualGridMembershipControl.GridNonMembers.EndEdit(true);

            // Sets the initial OK state, so a dialog opened with no assigned rules or an empty
            // name starts with OK disabled.
            this.btnOK.Enabled = this.validateForm();
        }

        /// <summary>
        /// Removes the five handlers that initializeMembershipGrids adds. The handlers wired in the
        /// designer are not removed here.
        /// </summary>
        private void RulesSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.dualGridMembershipControl.AddingToSelectedList -= this.dualGridMembershipControl_AddingToSelectedList;

            this.dualGridMembershipControl.RemovingFromSelectedList -= this.dualGridMembershipControl_RemovingFromSelectedList;

            this.dualGridMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo -= this.dualGridMembershipControl_TableQueryCellStyleInfo;

            this.dualGridMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo -= this.dualGridMembershipControl_TableQueryCellStyleInfo;

            this.dualGridMembershipControl.GridMembers.SelectedRecordsChanged -= GridMembers_SelectedRecordsChanged;

        }

        /// <summary>
        /// Turns on column autosizing and attaches the move, cell style and selection handlers that
        /// FormClosing later detaches.
        /// </summary>
        private void initializeMembershipGrids()
        {
            this.dualGridMembershipControl.GridMembers.ColumnAutoSize = true;

            this.dualGridMembershipControl.GridNonMembers.ColumnAutoSize = true;

            // Wire up moved to selected event handlers
            this.dualGridMembershipControl.AddingToSelectedList += this.dualGridMembershipControl_AddingToSelectedList;

            this.dualGridMembershipControl.RemovingFromSelectedList += this.dualGridMembershipControl_RemovingFromSelectedList;

            // Wire up grid query cell style info handlers
            this.dualGridMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo += this.dualGridMembershipControl_TableQueryCellStyleInfo;

            this.dualGridMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo += this.dualGridMembershipControl_TableQueryCellStyleInfo;

            this.dualGridMembershipControl.GridMembers.SelectedRecordsChanged += GridMembers_SelectedRecordsChanged;

            // Initialize the paging control
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // Queued with BeginInvoke, so it runs after Load has returned and both data
                // sources are bound. Page 1 is shown, and page size and item count are both the
                // full count, so 12 assigned rules give Initialize(1, 12, 12) and all of them fit
                // on one page.
                this.dualGridMembershipControl.MembersPagingControl.Initialize(1, this.AssignedRules.Count, this.AssignedRules.Count);
                this.dualGridMembershipControl.NonMembersPagingControl.Initialize(1, this.UnassignedRules.Count, this.UnassignedRules.Count);
            }));
        }
        /// <summary>
        /// The designer also wires a handler to this same event that computes the same value, so
        /// each selection change on the members grid sets the OK state twice.
        /// </summary>
        private void GridMembers_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            this.btnOK.Enabled = this.validateForm();
        }
        /// <summary>
        /// OK needs at least one assigned rule and a name that is not the empty string. A name of
        /// only spaces passes, so two rules with a name of " " give true.
        /// </summary>
        private bool validateForm()
        {
            return this.AssignedRules.Count > 0 && this.txtName.Text != string.Empty;
        }

        /// <summary>
        /// Gives both grids the same two read-only columns, Name and RoutingRulesString, excludes
        /// both columns from group-by and includes them in filtering. It also hides the add-all and
        /// remove-all buttons and the per-record checkboxes.
        /// </summary>
        private void createRulesMembershipControl()
        {
            // setup the grid for the assigned list
            this.dualGridMembershipControl.AddAllButtonVisible = false;

            this.dualGridMembershipControl.RemoveAllButtonVisible = false;

            this.dualGridMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;

            this.dualGridMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns.Clear();

            GridColumnDescriptor nameColumn = new GridColumnDescriptor();
            nameColumn.MappingName = "Name";
            nameColumn.Name = nameColumn.MappingName;
            nameColumn.HeaderText = Properties.Resources.Name;
            nameColumn.ReadOnly = true;
            nameColumn.Width = 80;

            GridColumnDescriptor totalConditionsColumn = new GridColumnDescriptor();
            totalConditionsColumn.MappingName = "RoutingRulesString";
            totalConditionsColumn.Name = totalConditionsColumn.MappingName;
            totalConditionsColumn.HeaderText = Properties.Resources.RoutingRules;
            totalConditionsColumn.ReadOnly = true;
            // Fills the rest of the members grid: at a grid width of 400 this is 400 - 80 - 27 =
            // 293. The same width is copied to the unassigned grid by the clones below.
            totalConditionsColumn.Width = this.dualGridMembershipControl.GridMembers.Width -
                                          nameColumn.Width - 27;

            this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns.AddRange(new[] { nameColumn, totalConditionsColumn });

            // disable grouping on the columns
            this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameColumn);

            this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(nameColumn);

            this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(totalConditionsColumn);

            this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add(totalConditionsColumn);

            this.dualGridMembershipControl.GridMembers.ShowCheckBoxesForEachRecord = false;

            // setup the grid for the unassigned list
            GridColumnDescriptor nameColumn2 = nameColumn.Clone();
            // The unassigned grid gets copies, so each grid's table holds its own descriptor
            // objects with the same mapping, header, read-only flag and width.
            GridColumnDescriptor totalConditionsColumn2 = totalConditionsColumn.Clone();

            this.dualGridMembershipControl.GridNonMembers.Grid.BindToCurrencyManager = false;

            this.dualGridMembershipControl.GridNonMembers.Grid.AutoPopulateRelations = false;

            this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.Clear();

            this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns.AddRange(new[] { nameColumn2, totalConditionsColumn2 });

            // disable grouping on the columns
            this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(nameColumn2);

            this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(nameColumn2);

            this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsNotToAllowGroupBy.Add(totalConditionsColumn2);

            this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add(totalConditionsColumn2);

            this.dualGridMembershipControl.GridNonMembers.ShowCheckBoxesForEachRecord = false;

            // Client Side Filtering
            this.dualGridMembershipControl.GridMembers.ClientSideFilteringEnabled = true;

            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = true;

            // The lookup finds the descriptor by the Name set earlier, which equals its mapping
            // name "Name".
            this.dualGridMembershipControl.GridMembers.GridColumnDescriptorsToFilterOn.Add
            (this.dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns["Name"]);

            // Client Side Filtering
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;

            // Only the unassigned grid turns on the top tool strip container here; both grids get
            // the search toolbar.
            this.dualGridMembershipControl.GridNonMembers.ClientSideFilteringEnabled = true;

            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;

            this.dualGridMembershipControl.GridNonMembers.GridColumnDescriptorsToFilterOn.Add
            (this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.Columns["Name"]);

        }

        /// <summary>
        /// Moves the rules named in the event from the assigned collection back to the unassigned
        /// one. OfType drops any item that is not a Rules, and each paging control keeps its
        /// current page while its counts are refreshed. Exceptions are swallowed, and the finally
        /// block always ends edit mode on both grids, even when a step throws.
        /// </summary>
        void dualGridMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipControl.GridMembers.BeginEdit();

                this.dualGridMembershipControl.GridNonMembers.BeginEdit();

                // Get the items as a typed array
                Rules[] movedBack = e.Items.OfType<Rules>().ToArray();

                // Add the entities to the non-member list
                this.m_UnAssigned_Source.AddAll(movedBack);

                // Remove the entities from the member list
                this.m_Assigned.Remove(movedBack);

                // Reinit the page sizes, current pages and item counts
                this.dualGridMembershipControl.MembersPagingControl.Initialize(
                    this.dualGridMembershipControl.MembersPagingControl.CurrentPageIndex,
                    this.AssignedRules.Count,
                    this.AssignedRules.Count,
                    this.AssignedRules.HasMorePages);

                this.dualGridMembershipControl.NonMembersPagingControl.Initialize(
                    this.dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex,
                    this.UnassignedRules.Count,
                    this.UnassignedRules.Count,
                    this.UnassignedRules.HasMorePages);

            }
            catch (Exception)
            {
            }
            finally
            {
                this.dualGridMembershipControl.GridMembers.EndEdit(true);

                this.dualGridMembershipControl.GridNonMembers.EndEdit(true);
            }
        }

        /// <summary>
        /// Mirrors the removal handler in the other direction. The items are removed from the
        /// unassigned collection before they are added to the assigned one.
        /// </summary>
        void dualGridMembershipControl_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                this.dualGridMembershipControl.GridMembers.BeginEdit();

                this.dualGridMembershipControl.GridNonMembers.BeginEdit();

                // Get the items as a typed array
                Rules[] movedIn = e.Items.OfType<Rules>().ToArray();

                // Remove the entities from the non-member list
                this.m_UnAssigned_Source.Remove(movedIn);

                // Add the entities from the member list
                this.m_Assigned.AddAll(movedIn);

                // Replaces the name only while it still equals the NotAssigned text, using the
                // first rule in the assigned collection. For example, with an empty assigned list
                // and rules A then B moved in, the name becomes A's name. Changing the text raises
                // txtName_TextChanged, which recomputes the OK state.
                this.txtName.Text = this.txtName.Text == Properties.Resources.NotAssigned ? this.AssignedRules[0].Name : this.txtName.Text;

                // Reinit the page sizes, current pages and item counts
                this.dualGridMembershipControl.MembersPagingControl.Initialize(
                    this.dualGridMembershipControl.MembersPagingControl.CurrentPageIndex,
                    this.AssignedRules.Count,
                    this.AssignedRules.Count,
                    this.AssignedRules.HasMorePages);

                this.dualGridMembershipControl.NonMembersPagingControl.Initialize(
                    this.dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex,
                    this.UnassignedRules.Count,
                    this.UnassignedRules.Count,
                    this.UnassignedRules.HasMorePages);

            }
            catch (Exception)
            {
            }
            finally
            {
                this.dualGridMembershipControl.GridMembers.EndEdit(true);

                this.dualGridMembershipControl.GridNonMembers.EndEdit(true);
            }
        }

        /// <summary>
        /// Shared by both grids and overridable. Cells of a record whose object is dirty or a new
        /// group member are drawn bold, and other record cells are drawn normal. Cells with no
        /// record, such as headers, are left as they are.
        /// </summary>
        protected virtual void dualGridMembershipControl_TableQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                Element r = e.TableCellIdentity.DisplayElement.GetRecord();

                if (r != null)
                {
                    IEditableBusinessObject businessObject = r.GetData() as IEditableBusinessObject;

                    if (businessObject != null)
                    {
                        // IsDirty is checked first, so the cast to IEntity runs only for clean
                        // objects. If that cast fails, the exception is caught and the cell style
                        // stays unchanged.
                        if (businessObject.IsDirty || ((IEntity)businessObject).IsNewGroupMember)
                        {
                            e.Style.Font.Bold = true;
                            return;
                        }
                    }

                    e.Style.Font.Bold = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            this.AssignedRules.Name = this.txtName.Text;

            this.Close();
        }

        /// <summary>
        /// Cancel also copies the typed name onto AssignedRules. Rules moved while the dialog was
        /// open are not moved back here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.AssignedRules.Name = this.txtName.Text;

            this.Close();
        }

        /// <summary>
        /// Each edit of the name recomputes the OK state, because validateForm requires non-empty
        /// text.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = this.validateForm();
        }

        private void dualGridMembershipControl_GridMembers_AfterAddRow(object sender, AddRowEventArgs e)
        {
            this.btnOK.Enabled = this.validateForm();
        }

        private void dualGridMembershipControl_GridMembers_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            this.btnOK.Enabled = this.validateForm();
        }

        private void dualGridMembershipControl_GridNonMembers_AfterAddRow(object sender, AddRowEventArgs e)
        {
            this.btnOK.Enabled = this.validateForm();
        }

        private void dualGridMembershipControl_GridNonMembers_SelectedRecordsChanged(object sender, SelectedRecordsChangedEventArgs e)
        {
            this.btnOK.Enabled = this.validateForm();
        }

        /// <summary>
        /// Each entry pairs a selected rule with its index in AssignedRules, and each rule is
        /// swapped with the one above it. Index 0 has nothing above it and is skipped. The indices
        /// are used in the order given, so for several rows the loop expects ascending order:
        /// [a,b,c,d] with c at 2 and d at 3 gives [a,c,d,b].
        /// </summary>
        private void dualGridMembershipControl_MoveSelectedUp(object sender, GridItemMovedEventArgs e)
        {
            try
            {
                this.dualGridMembershipControl.GridMembers.Grid.BeginUpdate();

                foreach (KeyValuePair<object, int> row in e.Items)
                {
                    if (row.Value == 0)
                        continue;

                    // move from bottom to top, swapping
                    this.AssignedRules[row.Value] = this.AssignedRules[row.Value - 1];

                    this.AssignedRules[row.Value - 1] = row.Key as Rules;
                }
            }
            finally
            {
                // Runs in finally, so grid painting resumes even if a swap throws. Reinitialize
                // and Refresh then redraw the rows from the reordered collection.
                this.dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);//Resumes painting the grid and updating positions of the cells and scrollbars

                this.dualGridMembershipControl.GridMembers.Grid.Reinitialize();

                this.dualGridMembershipControl.GridMembers.Grid.Refresh();
            }
        }

        /// <summary>
        /// The entries are sorted by descending index, so lower rows move before the rows above
        /// them and no stored index goes stale. For example, [a,b,c,d] with b at 1 and c at 2 moves
        /// c first, then b, giving [a,d,b,c]. A rule at the last index has nothing below it and is
        /// skipped.
        /// </summary>
        private void dualGridMembershipControl_MoveSelectedDown(object sender, GridItemMovedEventArgs e)
        {
            try
            {
                this.dualGridMembershipControl.GridMembers.Grid.BeginUpdate();

                foreach (KeyValuePair<object, int> row in e.Items.Cast<KeyValuePair<object, int>>().OrderByDescending(i => i.Value).ToList())
                {
                    if (row.Value >= this.AssignedRules.Count - 1)
                        continue;

                    // move from top to bottom, swapping
                    this.AssignedRules[row.Value] = this.AssignedRules[row.Value + 1];

                    this.AssignedRules[row.Value + 1] = row.Key as Rules;
                }
            }
            finally
            {
                this.dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);//Resumes painting the grid and updating positions of the cells and scrollbars

                this.dualGridMembershipControl.GridMembers.Grid.Reinitialize();

                this.dualGridMembershipControl.GridMembers.Grid.Refresh();
            }
        }
    }
}
