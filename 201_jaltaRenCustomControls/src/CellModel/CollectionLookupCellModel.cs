using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Grid cell that shows, in place of the stored key, the display property of the matching item
    /// in a list. The list reference is handed to every renderer this model creates.
    /// </summary>
    public class CollectionLookupCellModel<T> : GridStaticCellModel
    {
        private List<T> m_objectList;
        private string m_valueMember;
        private string m_displayMember;

        public CollectionLookupCellModel(GridModel grid, List<T> objectList, string valueMember, string displayMember)
            : base(grid)
        {
            // Store the parameters we've been given for later when we need to create the cell renderer
            m_objectList = objectList;
            m_valueMember = valueMember;
            m_displayMember = displayMember;
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            // Each renderer gets the same list reference, so changes made to the list later show
            // up the next time cells are drawn.
            return new CollectionLookupCellRenderer<T>(control, this, m_objectList, m_valueMember, m_displayMember);
        }
    }

    /// <summary>
    /// Looks up each drawn cell by reflection on every paint, scanning the list in order, so the
    /// cost grows with the list size.
    /// </summary>
    public class CollectionLookupCellRenderer<T> : GridStaticCellRenderer
    {
        private List<T> m_objectList;
        private string m_valueMember;
        private string m_displayMember;

        public CollectionLookupCellRenderer(GridControlBase grid, GridCellModelBase cellModel,
             List<T> objectList, string valueMember, string displayMember)
            : base(grid, cellModel)
        {
            // Store the parameters we've been given for later when we need to actually 
            // start drawing the grid cell contents
            m_objectList = objectList;
            m_valueMember = valueMember;
            m_displayMember = displayMember;
        }

        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            object cellValue = Grid.Model[rowIndex, colIndex].CellValue;
            // Null cells and an empty list draw nothing.
            if (cellValue != null && m_objectList.Count > 0)
            {
                // Retrieve the type of objects we'll be filtering
                Type objType = typeof(T);

                // Open the value member property on the object
                PropertyInfo valueProperty = objType.GetProperty(m_valueMember);

                // Check whether we've found the requested property and whether we can read from it
                if ((valueProperty != null) && (valueProperty.CanRead))
                {
                    // Reset the default return value to null (which will indicate nothing found)
                    T foundObject = default(T);

                    // Go through the list of available objects to find the right one
                    foreach (T checkObject in m_objectList)
                    {
                        // Retrieve the current value of this property on this object
                        object checkObjectValue = valueProperty.GetValue(checkObject, null);

                        // Compare the current value of this object with the value we've been given on the render cell
                        if (cellValue.Equals(checkObjectValue))
                        {
                            // The first match wins when several items share the same key.
                            foundObject = checkObject;
                            break;
                        }
                    }

                    // Check whether we found an object that met our requirements
                    if (foundObject != null)
                    {
                        // Find the property to draw on the grid cell
                        valueProperty = objType.GetProperty(m_displayMember);

                        // Check whether we've found the requested property and whether we can read from it
                        if ((valueProperty != null) && (valueProperty.CanRead))
                        {
                            // Pull the requested value off the found object
                            object displayValue = valueProperty.GetValue(foundObject, null);

                            // Check whether we have a value to display
                            if (displayValue != null)
                            {
                                // Draw the value on to the grid
                                using (StringFormat format = new StringFormat(StringFormat.GenericDefault))
                                {
                                    // The display text is drawn with the grid's font, not the cell
                                    // style's font, left-aligned and vertically centred.
                                    format.Alignment = StringAlignment.Near;
                                    format.LineAlignment = StringAlignment.Center;
                                    g.DrawString(displayValue.ToString(), Grid.Font, Brushes.Black, clientRectangle, format);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
