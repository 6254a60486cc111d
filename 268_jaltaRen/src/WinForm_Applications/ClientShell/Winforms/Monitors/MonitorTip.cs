/*
 * Shows hover tooltips on an Xceed grid. Column header cells show their column's Tag or title, and
 * data cells show text derived from the card field under the mouse. Init wires MouseMove handlers
 * onto the grid, its second fixed header row, its data rows, their cells and the data row
 * template, then does the same through the first detail grid template at each nesting level.
 * CardToolTip_MouseMove picks the field that the layout provider reports for the row's event state
 * and that contains the cursor, and SetToolTipFor turns it into text. MouseLeave clears every tip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using Xceed.Grid;
using jaltaRen.Framework.Common.Data;
using Xceed.Grid.DragDrop;
using jaltaRen.Configuration.BusinessObjects;
using Xceed.Grid.Editors;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
    public class MonitorTip
    {
        private const string cEventState = "EventState";
        private const string cImState = "IMState";

        /// <summary>
        /// Set only in Init, which both constructors call, so the grid and the ToolTip exist before
        /// any handler runs.
        /// </summary>
        private GridControl m_grid;
        private ToolTip m_tip;
        /// <summary>
        /// Null when the one-argument constructor is used; the card field branch then never runs,
        /// and only the state columns get data tooltips.
        /// </summary>
        private readonly IStateTriggeredLayoutProvider mLayoutProvider;

        /// <summary>
        /// Also null with the one-argument constructor, which ShouldShowToolTip treats as showing
        /// tooltips.
        /// </summary>
        private readonly MonitorState m_monitorState;


        public MonitorTip(GridControl gridcontrol, IStateTriggeredLayoutProvider provider, MonitorState state)
        {
            mLayoutProvider = provider;
            m_monitorState = state;

            Init(gridcontrol);
        }

        public MonitorTip(GridControl gridcontrol)
        {
            mLayoutProvider = null;

            Init(gridcontrol);
        }

        /// <summary>
        /// Card Monitor
        /// </summary>
        private void CardToolTip_MouseMove(object aSender, MouseEventArgs aArgs)
        {
            DataCell dc = aSender as DataCell;

            // Checked before the sender is examined, so a card monitor with ShowTooltips off shows
            // no data tooltip at all.
            if (ShouldShowToolTip())
            {
                if (dc != null)
                {
                    System.Data.DataRow dataRow = dc.Value as System.Data.DataRow;

                    if (dc.FieldName == "AgentState" || dc.FieldName == "State")
                    {
                        // These columns must hold boxed sbyte values, because an unboxing cast
                        // accepts only the exact type.
                        SetToolTip(ACDStateResourcer.GetStateName((sbyte)dc.Value));
                    }
                    else if (dataRow != null && mLayoutProvider != null && dataRow.IsAccessible())
                    {
                        // Takes the first image-painting field whose Position rectangle holds the
                        // mouse point; if none matches, field is null, no branch in SetToolTipFor
                        // matches, and the current tip stays unchanged.
                        var field = mLayoutProvider.GetFields(
                            GetEventStateFrom(dataRow)).FirstOrDefault(
                                aField => aField.PaintImage && aField.Position.Contains(aArgs.Location));

                        SetToolTipFor(field, dataRow);

                    }
                }
            }
        }



        /// <summary>
        /// Each branch extracts the field's value from the row and formats it in that field's own
        /// way; an unmatched field type leaves toolTip null and sets nothing.
        /// </summary>
        private void SetToolTipFor(CardField field, System.Data.DataRow row)
        {
            object toolTip = null;

            if (field is ImageField)
            {
                ImageField imgField = (ImageField)field;
                if (imgField.FieldName != null)
                {
                    if (imgField.FieldName.Equals(cEventState))
                        toolTip = ACDStateResourcer.GetStateName(GetEventStateFrom(row));
                    else if (imgField.FieldName.Equals(cImState))
                        toolTip= ChatUser.getLocalizedChatUserStatus((ChatUserStatus) row[cImState]);
                }

            }
            else if (field is DateTimeField)
            {
                DateTimeField dtf = (DateTimeField)field;
                toolTip = dtf.FormatValue(dtf.ExtractValue(row));
            }
            else if (field is LookupField)
            {
                LookupField lf = (LookupField)field;
                toolTip = lf.Lookup.GetValue(lf.ExtractValue(row));
            }
            else if (field is PathLookupField)
            {
                PathLookupField plf = (PathLookupField)field;
                toolTip = plf.NameLookup.GetValue(plf.ExtractValue(row));
            }
            else if (field is AgentLookupField)
            {
                AgentLookupField alf = (AgentLookupField)field;
                object aVal = alf.ExtractValue(row);

                // Only a non-empty Guid is looked up; a null, an empty Guid or any other type
                // shows "???".
                toolTip = !(aVal is Guid && !aVal.Equals(Guid.Empty)) ? "???" : alf.AgentID.GetValue(aVal).ToString();
            }
            else if (field is BoundCardField)
            {
                // The raw extracted value is used and turned into text by ToString in SetToolTip.
                toolTip = ((BoundCardField)field).ExtractValue(row);
            }
            else if (field is ConstantStringField)
            {
                toolTip = ((ConstantStringField)field).StringConstant;
            }

            if (toolTip != null)
            {
                SetToolTip(toolTip);
            }
        }

        /// <summary>
        /// Returns -1 for an inaccessible row, and callers pass that on as the state, so a state
        /// lookup still gets a value.
        /// </summary>
        private static sbyte GetEventStateFrom(System.Data.DataRow aRow)
        {
            if (!aRow.IsAccessible())
            {
                return -1;
            }
            return (sbyte)aRow[cEventState];
        }

        private bool ShouldShowToolTip()
        {
            // True for a null or non-card state; for example, a CardMonitorState with ShowTooltips
            // false yields false.
            return !(m_monitorState is CardMonitorState) || ((CardMonitorState)m_monitorState).ShowTooltips;
        }




        /// <summary>
        /// Comparing with the current text avoids resetting the same text on every mouse move,
        /// which would make the tip flicker.
        /// </summary>
        private void SetToolTip(object aMessage)
        {
            // prevents the tooltip from blinking
            if (aMessage != null && m_tip.GetToolTip(m_grid) != aMessage.ToString())
            {
                GuiUtil.SetToolTipOn(m_tip, m_grid, aMessage.ToString());
            }
        }

        private void ToolTip_MouseMove(object sender, MouseEventArgs e)
        {
            ColumnManagerCell element = sender as ColumnManagerCell;
            if (element != null && element.ParentColumn != null)
            {
                var currentTag = element.ParentColumn.Tag;
                // A column's Tag takes precedence over its Title, so a Tag can give a header a
                // longer description.
                string title = currentTag != null ? currentTag.ToString() : ((Cell)element).ParentColumn.Title;

                // Zero delays make header tips appear at once and switch without a pause as the
                // mouse crosses columns.
                m_tip.InitialDelay = 0;
                m_tip.ReshowDelay = 0;

                SetToolTip(title);
                m_tip.Active = true;
            }
            else
            {
                // Reached only when the header cell has no parent column.
                m_tip.RemoveAll();
                m_tip.Active = false;
            }
        }

        private void m_grid_MouseLeave(object sender, EventArgs e)
        {
            m_tip.RemoveAll();
        }

        /// <summary>
        /// Unlike Init, detail rows themselves get no handler, only their cells; recursion follows
        /// only template index 0, so sibling detail templates get no tooltips.
        /// </summary>
        private void AddTipsToDetailGrid(DetailGrid detail)
        {
            // First hook up the cells of the ColumnManagerRows for this detailgrid.
            foreach (ColumnManagerRow columnManagerRow in detail.HeaderRows)
            {
                foreach (ColumnManagerCell cell in columnManagerRow.Cells)
                {
                    cell.MouseMove += ToolTip_MouseMove;
                }
            }

            // Then hook up all data row cells for this detailgrid.
            foreach (DataRow dataRow in detail.DataRows)
            {
                foreach (Cell cell in dataRow.Cells)
                {
                    cell.MouseMove += CardToolTip_MouseMove;
                }
            }

            foreach (DataCell dataCell in detail.DataRowTemplate.Cells)
            {
                dataCell.MouseMove += CardToolTip_MouseMove;
            }

            // Recursively enter the first child detailgrid template and call AddTipsToDetailGrid.
            if (detail.DetailGridTemplates.Count > 0)
            {
                AddTipsToDetailGrid(detail.DetailGridTemplates[0]);
            }
        }

        /// <summary>
        /// Initializes the grid control
        /// </summary>
        /// <param name="gridcontrol">The current Grid</param>
        private void Init(GridControl gridcontrol)
        {
            m_grid = gridcontrol;
            m_tip = new ToolTip();

            m_grid.MouseLeave += m_grid_MouseLeave;
            m_grid.MouseMove += CardToolTip_MouseMove;

            // add in tooltips for any header fields
            if (gridcontrol.FixedHeaderRows.Count > 1)
            {
                // The Count > 1 check guards this index; a row that is not a ColumnManagerRow is
                // skipped.
                ColumnManagerRow columnManagerRow = gridcontrol.FixedHeaderRows[1] as ColumnManagerRow;
                if (columnManagerRow != null)
                {
                    foreach (ColumnManagerCell cell in columnManagerRow.Cells)
                    {
                        cell.MouseMove += ToolTip_MouseMove;
                    }
                }
            }


            // Existing rows are hooked here; the template below is hooked separately.
            foreach (DataRow dataRow in gridcontrol.DataRows)
            {
                dataRow.MouseMove += CardToolTip_MouseMove;

                foreach (Cell cell in dataRow.Cells)
                {
                    cell.MouseMove += CardToolTip_MouseMove;
                }
            }

            foreach (DataCell dataCell in gridcontrol.DataRowTemplate.Cells)
            {
                dataCell.MouseMove += CardToolTip_MouseMove;
            }

            // Enter child detail grid hookups.
            if (gridcontrol.DetailGridTemplates.Count > 0)
            {
                // Starts the recursion that wires each nested first detail grid template.
                AddTipsToDetailGrid(gridcontrol.DetailGridTemplates[0]);
            }
        }

    }
}
