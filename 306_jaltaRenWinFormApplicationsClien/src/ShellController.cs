/*
 * Holds docking data for a group of shell views: a docking style, a location, a size, auto-hide
 * and MDI flags, and an ordered list of forms that begins with the form given at construction. Two
 * shorter constructors chain into the full one, one supplying empty bounds and the other supplying
 * false flags. The flags are fixed at creation, while style, position and size stay editable
 * through properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.ApplicationBlocks.UIProcess;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForm_Applications.ClientShell
{
    /// <summary>
    /// The shell controller's docking data for groups of views; the rest of the class stands in
    /// 268_jaltaRen's ShellController.cs.
    /// </summary>
    public partial class ShellController : ControllerBase
    {
        public class GroupedViewsDockInfo
        {
            /// <summary>
            /// Point.Empty and Size.Empty give 0,0 and 0 by 0, so the bounds stay zero until a
            /// caller sets them.
            /// </summary>
            public GroupedViewsDockInfo(bool isAutoHidden, bool isMDI, DockingStyle dockingStyle, Form form)
                : this(isAutoHidden, isMDI, dockingStyle, Point.Empty, Size.Empty, form)
            {
            }

            /// <summary>
            /// Both flags are passed as false, so a group built here is neither auto-hidden nor
            /// MDI.
            /// </summary>
            public GroupedViewsDockInfo(DockingStyle dockingStyle, Point location, Size size, Form form)
                : this(false, false, dockingStyle, location, size, form)
            {
            }

            public GroupedViewsDockInfo(bool isAutoHidden, bool isMDI, DockingStyle dockingStyle, Point location, Size size, Form form)
            {
                m_isAutoHidden = isAutoHidden;
                m_isMDI = isMDI;
                m_dockingStyle = dockingStyle;
                m_location = location;
                m_size = size;
                // The list starts with exactly one entry, the given form; more forms are added
                // through SortedForms.
                m_sortedForms = new List<Form>();
                m_sortedForms.Add(form);
            }

            private bool m_isAutoHidden;
            private bool m_isMDI;
            private DockingStyle m_dockingStyle;
            private Point m_location;
            private Size m_size;
            private List<Form> m_sortedForms;

            public bool IsAutoHidden
            {
                get { return m_isAutoHidden; }
            }

            public bool IsMDI
            {
                get { return m_isMDI; }
            }
            
            public DockingStyle DockingStyle
            {
                get { return m_dockingStyle; }
                set { m_dockingStyle = value; }
            }

            public int X
            {
                get { return m_location.X; }
                // The setter changes the field itself, so the Point struct is updated in place; Y,
                // Width and Height work the same way on their fields.
                set { m_location.X = value; }
            }

            public int Y
            {
                get { return m_location.Y; }
                set { m_location.Y = value; }
            }

            public Point Location
            {
                get { return m_location; }
                set { m_location = value; }
            }

            public int Width
            {
                get { return m_size.Width; }
                set { m_size.Width = value; }
            }

            public int Height
            {
                get { return m_size.Height; }
                set { m_size.Height = value; }
            }

            public Size Size
            {
                get { return m_size; }
                set { m_size = value; }
            }

            /// <summary>
            /// Returns the live list, so callers add, remove or reorder forms directly. There is no
            /// setter, so the field keeps the list created in the constructor.
            /// </summary>
            public List<Form> SortedForms
            {
                get { return m_sortedForms; }
            }
        }
    }
}
