/*
 * Shows a grid button-edit cell that stores an entity Guid as the entity's display name, and turns
 * the Return key into a button click. The renderer first lets the cell model's subscribers prepare
 * the view style. If none of them sets Handled, it swaps a Guid cell value for a name that
 * LookupBrowseButtonCellUtil finds in the model's source list. The util matches ILookupValue items
 * by Name, or else IEntity items by Name or by a property read through reflection. DrawEntityName
 * wraps that lookup with the cell's font, a brush and a format, and passes them to a callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Configuration.BusinessObjects;
using System.Linq;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Renderer created by Office2007LookupBrowseButtonCellModel; all lookup data comes from that
    /// model, not from the renderer's own constructor arguments.
    /// </summary>
    public class LookupBrowseButtonCellRenderer<T, C> : ButtonEditCellRenderer
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        #region Varibale Declaration
        /// <summary>
        /// Holds the owning model, which provides the source list, the bound property name and the
        /// events raised here.
        /// </summary>
        private Office2007LookupBrowseButtonCellModel<T, C> mCellModel;  
        #endregion Variable Declaration

        #region Constructor
        public LookupBrowseButtonCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel, IBindingList sourceList)
            : base(grid, cellModel)
        {
            // The as cast leaves the field null for any other model type, and the members below
            // then fail when they use it.
            mCellModel = cellModel as Office2007LookupBrowseButtonCellModel<T, C>;
            // Keeps the text box from being typed into, so the value is changed through the button
            // instead.
            DisableTextBox = true;
        }
        #endregion Constructor

        #region Overridden Methods
        public override object ControlValue
        {
            get { return base.ControlValue; }
            set
            {
                 // The incoming value is replaced by the style's stored cell value, so the control
                 // keeps showing what the cell holds.
                 base.ControlValue = CurrentStyle.CellValue;
            }
        }

        /// <summary>
        /// Do not call. Internal VirtualMode function.
        /// </summary>
        /// <param name="e"></param>
        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            // Base preparation runs first so e.Style is filled in before subscribers and the name
            // lookup see it.
            base.OnPrepareViewStyleInfo(e);

            LookupCellRendererPrepareViewStyleInfoEventArgs args = new LookupCellRendererPrepareViewStyleInfoEventArgs(e);
            mCellModel.OnCellRendererPrepareViewStyleInfo(this, args);
            // A subscriber that sets Handled keeps the raw cell value and tip text exactly as it
            // left them.
            if (args.Handled == false)
            {
                if (e.Style.CellValue is Guid)
                {
                    // For example, a Guid matching an item named "North" becomes the text "North";
                    // if nothing matches, it becomes an empty string.
                    e.Style.CellValue = LookupBrowseButtonCellUtil.GetEntityName(mCellModel.mSourceList, e.Style, mCellModel.BoundPropertyName);
                    // A pending validation error takes priority over the name as the tooltip.
                    e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error) ? e.Style.CellValue.ToString() : e.Style.Error;
                }
            }
        }

        protected override void InitializeControlText(object controlValue)
        {
            // Seeds the editor with the stored cell value, the same value the ControlValue setter
            // uses.
            base.InitializeControlText(CurrentStyle.CellValue);
        }

        /// <summary>
        /// Handle the 'Return' key event on the cell to raise button click event. 
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            KeyEventArgs keyEventArgs = new KeyEventArgs(((Keys)(int)m.WParam | Control.ModifierKeys));
            // Only the key-down window message is intercepted; every other message goes to the
            // base handler.
            if (m.Msg == 0x0100)
            {
                if (keyEventArgs.KeyCode == Keys.Return || keyEventArgs.KeyCode == Keys.Return)
                {
                    // Reads the row and column from the table control's current cell info, so the
                    // click is raised for the cell that has focus.
                    GridCurrentCellInfo cellInfo = ((GridTableControl)mCellModel.Grid.ActiveGridView.CurrentCell.Grid).Model.CurrentCellInfo;
                    mCellModel.RaiseButtonClick(new Office2007ButtonEditCellClickedEventArgs(cellInfo.RowIndex, cellInfo.ColIndex));
                    // Returning true marks the key as consumed, so the grid does not also act on
                    // Return.
                    return true;
                }
            }

            return base.ProcessKeyEventArgs(ref m);
        } 
        #endregion Overridden Methods
    }

    /// <summary>
    /// Shared by the renderer and the model, so painting and sizing resolve the same name.
    /// </summary>
    internal static class LookupBrowseButtonCellUtil
    {
        /// <param name="sourceList"></param>
        /// <param name="aStyle"></param>
        /// <param name="aPropertyName"></param>
        /// <returns></returns>
        public static string GetEntityName(IBindingList sourceList, GridStyleInfo aStyle, string aPropertyName)
        {
            // Stays empty for a non-Guid value, for Guid.Empty, or when no item matches.
            string lEntityName = string.Empty;
            if (aStyle.CellValue is Guid)
            {
                Guid lEntityID = (Guid)aStyle.CellValue;
                if (lEntityID != System.Guid.Empty)
                {
                    var lValue = sourceList.OfType<ILookupValue>();
                    // If any ILookupValue items exist, only those are searched and aPropertyName
                    // is ignored.
                    if (lValue.Any())
                    {
                        var lObject = lValue.FirstOrDefault(e => e.ID == lEntityID);
                        if (lObject != null)
                        {
                            lEntityName = lObject.Name;
                        }
                    }
                    else
                    {
                        // Reached only when the list has no ILookupValue items.
                        var lEntity = sourceList.OfType<IEntity>();
                        if (lEntity != null)
                        {
                            var lObject = lEntity.FirstOrDefault(e => e.ID == lEntityID);
                            if (lObject != null)
                            {
                                if (!string.IsNullOrEmpty(aPropertyName))
                                {
                                    // Non-public and inherited instance properties are found too;
                                    // an unknown name leaves the result empty.
                                    var pInfo = lObject.GetType().GetProperty(aPropertyName, System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                                    if (pInfo != null)
                                    {
                                        // Convert.ToString turns a null property value into an
                                        // empty string.
                                        lEntityName = Convert.ToString(pInfo.GetValue(lObject, null));
                                    }
                                }
                                else
                                {
                                    lEntityName = lObject.Name;
                                }
                            }
                        }
                    }
                }
            }

            return lEntityName;
        }

        public delegate void DrawEntityNameHandler(string aEntityName, Font aFont, Brush aBrush, StringFormat aStringFormat);

        /// <param name="sourceList"></param>
        /// <param name="aStyle"></param>
        /// <param name="aPropertyName"></param>
        /// <param name="aHandler"></param>
        public static void DrawEntityName(IBindingList sourceList, GridStyleInfo aStyle, string aPropertyName, DrawEntityNameHandler aHandler)
        {
            // Text is left-aligned and vertically centred in the cell.
            StringFormat lFormat = new StringFormat(StringFormat.GenericDefault);
            lFormat.Alignment = StringAlignment.Near;
            lFormat.LineAlignment = StringAlignment.Center;
            // Font, brush and format are valid only while the handler runs; the brush and format
            // are disposed right after it returns.
            using (lFormat)
            using (SolidBrush lBrush = new SolidBrush(aStyle.TextColor))
            {
                aHandler(LookupBrowseButtonCellUtil.GetEntityName(sourceList, aStyle, aPropertyName), aStyle.Font.GdipFont, lBrush, lFormat);
            }
        }

    }
}
