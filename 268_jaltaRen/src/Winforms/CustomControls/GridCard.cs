/*
 * Paints a whole card inside one grid cell whose value is a data item, either a DataRow or an
 * object read through reflection. A paint first checks the item against the parent grid's filter
 * parser. It then asks the layout provider for the card fields, passing the item's state when the
 * provider is state-triggered. Next it may hatch or fill a mask over the card. Last, it paints
 * every field that intersects the paint area, handing bound fields the value they extract from the
 * item. Errors during painting are swallowed and the cell is always reported as handled.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid.Filter.Parser;
using jaltaRen.Framework.Common;
using Xceed.Grid;
using DataRow = System.Data.DataRow;

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// A Grid Viewer for the control using manual layout positioning.
	/// </summary>
    public class GridCard : ICellViewer
    {
		/// <summary>
		/// May be null; every sizing and painting path checks it, and a null provider yields -1
		/// sizes and an empty cell.
		/// </summary>
		private readonly ICardLayoutProvider m_layoutProvider;
        /// <summary>
        /// Supplies the Parser whose filter decides whether a card is painted at all.
        /// </summary>
        private readonly CustomXceedGrid m_parent;

        public GridCard(ICardLayoutProvider layoutProvider, CustomXceedGrid parent)
        {
			m_layoutProvider = layoutProvider;
            m_parent = parent;
        }

        /// <summary>
        /// Reports the paint as handled without drawing anything.
        /// </summary>
        public bool Paint(GridPaintEventArgs e)
        {
            return true;
        }
        /// <summary>
        /// Card size comes from the layout provider, so every card row has the same height; -1 when
        /// there is no provider.
        /// </summary>
        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
			if (m_layoutProvider != null)
			{
				return m_layoutProvider.CardHeight;
			}
            return -1;
        }
        public int GetFittedWidth(Cell cell)
        {
			if (m_layoutProvider != null)
			{
				return m_layoutProvider.CardWidth;
			}
			return -1;
        }
        /// <summary>
        /// Uses the whole client rectangle as the area fields must intersect to be drawn.
        /// </summary>
        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {            
            return PaintCellValue(e, cell, e.ClientRectangle);
        }

	    /// <summary>
	    /// paintRectangle only culls fields; the mask, when drawn, still covers e.DisplayRectangle.
	    /// </summary>
	    public bool PaintCellValue(GridPaintEventArgs e, Cell cell, Rectangle paintRectangle)
	    {
            try
            {
                // Items rejected by the filter get no fields and no mask, so their cell stays
                // blank.
                if (m_layoutProvider != null && cell.Value != null && IsFilterFit(cell.Value, m_parent.Parser))
                {
                    // Each of the cell's ambient flags is passed in its own slot.
                    FormatStyleInfo thisData =
                        new FormatStyleInfo(cell.ForeColor, cell.BackColor, cell.Font, cell.IsForeColorAmbient,
                                            cell.IsBackColorAmbient, cell.IsFontAmbient);
                    CardField[] fieldsToPaint;

                    // The embedded provider is tested first, so a provider implementing both
                    // interfaces gets the overload that also receives the item.
                    if (m_layoutProvider is IStateTriggeredEmbeddedLayoutProvider)
                    {
                        IStateTriggeredEmbeddedLayoutProvider stateBasedCard =
                            m_layoutProvider as IStateTriggeredEmbeddedLayoutProvider;

                        object state = null;
                        if (cell.Value is DataRow)
                        {
                            DataRow itemRow = cell.Value as DataRow;
                            // Deleted and Detached rows are skipped, leaving state null, because a
                            // deleted row's current values can't be read.
                            if ((itemRow.RowState != DataRowState.Deleted) && (itemRow.RowState != DataRowState.Detached))
                            {
                                state = itemRow[stateBasedCard.StateProperty];
                            }
                        }
                        else if (cell.Value != null)
                        {
                            // The state property is looked up by name on the item's runtime type;
                            // any failure here lands in the catch below.
                            PropertyInfo info = (cell.Value).GetType().GetProperty(stateBasedCard.StateProperty);

                            state = info.GetValue((cell.Value), null);
                        }
                        fieldsToPaint = stateBasedCard.GetFields(state, cell.Value);
                    }
                    else
                    {
                        if (m_layoutProvider is IStateTriggeredLayoutProvider)
                        {

                            IStateTriggeredLayoutProvider stateBasedCard = m_layoutProvider as IStateTriggeredLayoutProvider;

                            object state = null;
                            if (cell.Value is DataRow)
                            {
                                DataRow itemRow = cell.Value as DataRow;
                                if ((itemRow.RowState != DataRowState.Deleted) && (itemRow.RowState != DataRowState.Detached))
                                {
                                    state = itemRow[stateBasedCard.StateProperty];
                                }
                            }
                            else if (cell.Value != null)
                            {
                                PropertyInfo info = (cell.Value).GetType().GetProperty(stateBasedCard.StateProperty);

                                state = info.GetValue((cell.Value), null);
                            }
                            // Fields chosen by state alone; the item itself is not passed.
                            fieldsToPaint = stateBasedCard.GetFields(state);
                        }
                        else
                        {
                            // Plain providers return the same field set for every item.
                            fieldsToPaint = m_layoutProvider.GetFields();
                        }
                    }
                    if (m_layoutProvider.UseCardMask)
                    {
                        CardMask cardMaskToUse = null;
                        var maskProperty = "";
                        // Embedded providers never get a mask: cardMaskToUse stays null for them.
                        if (!(m_layoutProvider is IStateTriggeredEmbeddedLayoutProvider))
                        {
                            if (m_layoutProvider is IStateTriggeredLayoutProvider)
                            {
                                IStateTriggeredLayoutProvider stateBasedCard =
                                    m_layoutProvider as IStateTriggeredLayoutProvider;

                                object maskState = null;
                                if (cell.Value is DataRow)
                                {
                                    DataRow itemRow = cell.Value as DataRow;
                                    if (itemRow.RowState != DataRowState.Deleted &&
                                        itemRow.RowState != DataRowState.Detached)
                                    {
                                        // With a calculator the row itself decides both the mask
                                        // state and which property name counts as the masking one.
                                        if (stateBasedCard.IsMaskCalculated)
                                        {
                                            maskState = stateBasedCard.MaskCalculator.IsMasking(itemRow);
                                            maskProperty = stateBasedCard.MaskCalculator.MaskingPropertyName(itemRow);
                                        }
                                        else
                                        {
                                            maskState = itemRow[stateBasedCard.MaskProperty];
                                            maskProperty = stateBasedCard.MaskProperty;
                                        }
                                    }
                                }
                                else if (cell.Value != null)
                                {
                                    // Reflection path sets maskState only; maskProperty stays
                                    // empty, so such items always get the hatched mask.
                                    PropertyInfo info = (cell.Value).GetType().GetProperty(stateBasedCard.MaskProperty);

                                    maskState = info.GetValue((cell.Value), null);
                                }
                                cardMaskToUse = stateBasedCard.GetCardMask(maskState);
                            }
                            else
                            {
                                cardMaskToUse = m_layoutProvider.GetCardMask();
                            }
                        }
                        if (cardMaskToUse != null)
                        {
                            // Only an "OutOfService" mask, reachable only from a DataRow, gets a
                            // solid fill; all others are hatched.
                            if (maskProperty.Equals("OutOfService"))
                            {
                                using (SolidBrush forebrush = new SolidBrush(cardMaskToUse.MaskForeColor))
                                    e.Graphics.FillRectangle(forebrush, e.DisplayRectangle);
                            }
                            else
                            {
                                // Transparent background lets the cell's own background show
                                // between the hatch lines.
                                using (HatchBrush forebrush = new HatchBrush(cardMaskToUse.HatchStyle,
                                    cardMaskToUse.MaskForeColor,
                                    Color.Transparent))
                                    e.Graphics.FillRectangle(forebrush, e.DisplayRectangle);
                            }
                        }
                    }
                    // Fields are drawn after the mask so their text and images sit on top of it.
                    if (fieldsToPaint != null)
                    {
                        foreach (CardField fieldItem in fieldsToPaint)
                        {
                            // Example: a field at (0,0,50,20) is skipped when paintRectangle is
                            // (60,0,40,20), since the rectangles don't overlap.
                            if (fieldItem.Position.IntersectsWith(paintRectangle))
                            {
                                if (fieldItem is BoundCardField)
                                {
                                    BoundCardField boundCard = fieldItem as BoundCardField;
                                    // Bound fields receive the value they pull from the item, such
                                    // as a TimeSpan for DateTimeField.
                                    boundCard.PaintField(e, thisData, boundCard.ExtractValue(cell.Value));
                                }
                                else
                                {
                                    fieldItem.PaintField(e, thisData);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //swallowed
            }
            // Always true, even after an exception, so the grid never paints the cell's value
            // itself.
            return true;
        }

		

        /// <summary>
        /// Evaluates specified row items based on the DevExpress.XtraGrid.Filter.ParserParser
        /// object for the actual state of the row's members.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parser"></param>
        /// <returns></returns>
        public bool IsFilterFit(object item, Parser parser)
        {
            // Evaluates the parser's Destination tokens with a stack: each condition pushes a
            // bool, each operation replaces the top two bools with their combination.
            ArrayList stack = new ArrayList();
            ExpressionParser expression = null;
            bool retVal = true;
            if (parser != null)
            {
                // Example: tokens [A, B, OR] with A true and B false push true, push false, then
                // OR leaves [true], so the item fits.
                foreach (object section in parser.Destination)
                {
                    if (parser.IsOperation(section.ToString()))
                    {
                        int stackCount = stack.Count;
                        // An operation with fewer than two results on the stack is ignored.
                        if (stackCount > 1)
                        {
                            bool operationResult = ValueCombine((bool)stack[stackCount - 1], (bool)stack[stackCount - 2], section.ToString());

                            // The top entry is removed first, so stackCount - 2 is still a valid
                            // index for the second removal.
                            stack.RemoveAt(stackCount - 1);
                            stack.RemoveAt(stackCount - 2);
                            stack.Add(operationResult);
                        }
                    }
                    else
                    {
                        // Turns the token text into the property, constant and operator that
                        // IsConditionFit tests.
                        parser.CreateExpression(ref expression, section.ToString());
                        if (VerifyItemHasNamedProperty(item, expression.Property))
                        {
                            stack.Add(IsConditionFit(GetItemPropertyValue(item, expression.Property), expression.Constant, expression.ExpressionOperator));
                        }
                        else
                        {
                            // A condition on a property the item lacks counts as false rather than
                            // throwing.
                            stack.Add(false);
                        }
                    }
                }
                // The result is the bottom stack entry; a null parser or no tokens leaves the
                // default true, so every item fits.
                if (stack.Count > 0)
                {
                    retVal = (bool)stack[0];
                }
            }
            return retVal;
        }

        private static bool ValueCombine(bool b1, bool b2, string op)
        {
            // Case-insensitive "OR" gives logical or; every other operation text, including "AND",
            // gives logical and.
            if (op.ToUpper() == "OR")
            {
                return b1 | b2;
            }

            return b1 & b2;
        }

        /// <summary>
        /// Verifies items with a specific property of a specified name.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        private static bool VerifyItemHasNamedProperty(object item, string property)
        {
            bool bret = false;

            if (item != null)
            {
                // DataRows are checked against their table's columns, other items against public
                // properties of their runtime type; a null item has neither.
                if (item is DataRow)
                {
                    DataRow rowIndicator = item as DataRow;
                    bret = rowIndicator.Table.Columns.Contains(property);
                }
                else
                {
                    bret = item.GetType().GetProperty(property) != null;
                }
            }

            return bret;
        }

        /// <summary>
        /// Extracts a designated property from the Item.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        private static object GetItemPropertyValue(object item, string property)
        {
            if (item is DataRow)
            {
                DataRow row = item as DataRow;

                // Called only after VerifyItemHasNamedProperty confirmed the column or property
                // exists.
                return row[property];
            }
            else
            {
                return item.GetType().GetProperty(property).GetValue(item, null);
            }
        }

        /// <summary>
        /// Evaluates object o1 using the specifeid operator againsta string constant.
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        private static bool IsConditionFit(object o1, string o2, ExpressionOperators op)
        {
            bool result = false;

            // IsNull and IsNotNull treat both null and DBNull as null.
            if (op == ExpressionOperators.IsNull)
            {
                result = o1 == null || o1 is DBNull;
            }
            else if (op == ExpressionOperators.IsNotNull)
            {
                result = o1 != null && !(o1 is DBNull);
            }
            else if (!(o1 is DBNull))
            {
                switch (op)
                {
                    case ExpressionOperators.Eq:
                        result = CompareObjectToConstant(o1, o2) == 0;
                        break;
                    case ExpressionOperators.Ne:
                        result = CompareObjectToConstant(o1, o2) != 0;
                        break;
                    case ExpressionOperators.Gt:
                        result = CompareObjectToConstant(o1, o2) > 0;
                        break;
                    case ExpressionOperators.Ge:
                        result = CompareObjectToConstant(o1, o2) >= 0;
                        break;
                    case ExpressionOperators.Lt:
                        result = CompareObjectToConstant(o1, o2) < 0;
                        break;
                    case ExpressionOperators.Le:
                        result = CompareObjectToConstant(o1, o2) <= 0;
                        break;
                    // Like and NotLike apply only to strings; a non-string value gives false for
                    // both.
                    case ExpressionOperators.Like:
                        if (o1 is string)
                        {
                            result = StringLikeConstant(o1.ToString(), o2);
                        }
                        break;
                    case ExpressionOperators.NotLike:
                        if (o1 is string)
                        {
                            result = !StringLikeConstant(o1.ToString(), o2);
                        }
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Compares an object to a string constant sConstant.
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="sConstant"></param>
        /// <returns></returns>
        private static int CompareObjectToConstant(object o1, string sConstant)
        {
            // The constant is converted to the value's own type before comparing, and TimeSpan
            // constants are parsed directly. Example: value 5 (int) and "3" become 5 vs 3, so Gt
            // is true. A constant that can't convert throws.
            return Comparer.Default.Compare(o1, (o1 is TimeSpan) ? TimeSpan.Parse(sConstant) : Convert.ChangeType(sConstant, o1.GetType()));
        }
        private static bool StringLikeConstant(string o1, string sConstant)
        {
            // Only * is a wildcard and the pattern must match the whole value; other regex
            // characters in the constant are matched literally.
            var re = new Regex("^" + Regex.Escape(sConstant).Replace("\\*", ".*") + "$");

            // Example: constant "Ag*" becomes ^Ag.*$, which matches "Agent1" but not "MyAgent";
            // matching is case-sensitive.
            return re.IsMatch(o1);
        }
    }
}
