/*
 * Decides how a nested designer's editor panel and child designers are placed and sized inside
 * Syncfusion GridBagLayout managers, and colours them by selection and validity. The generic base
 * class supplies default sizing and editor constraints. Root, branch and leaf subclasses override
 * them for their own shapes: root stacks children below an editor row it hides, branch puts the
 * editor beside a column of children, and leaf holds the editor alone. Each SetDesignerLayout
 * clears the designer layout with f_Reset and then re-adds constraints. Sizes are built bottom-up
 * from each child's NestedSizeConstraints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
    // NestedDesigner -> Nested Designer Hosting Panel 
    // Nested Designer Theme
    public class NestedDesignerTheme<N> where N : NestedDesigner
    {
        /// <summary>
        /// Copies LayoutControls with ToArray before removing, so the removals don't change the
        /// collection being iterated; BeginInit/EndInit bracket the batch of removals.
        /// </summary>
        protected Action<GridBagLayout> f_Reset = (GridBagLayout GBL) => {
            GBL.BeginInit();
            GBL.LayoutControls.ToArray().ToList().ForEach(c => GBL.RemoveLayoutComponent(c as Control));
            GBL.EndInit();
        };

        public NestedDesignerTheme()
        {

        }
        

        // These are the BG colors used for the control states
        private static Color m_EditorDefaultStyle = Color.PowderBlue;
        /// <summary>
        /// Fill colours go on the editor panel; the matching _Border colours below go on the
        /// designer itself, whose background shows around the editor.
        /// </summary>
        private static Color m_EditorSelectedStyle = Color.CornflowerBlue;
        private static Color m_EditorInvalidStyle = Color.LightSalmon;
        private static Color m_EditorInvalidSelectedStyle = Color.Red;
        private static Color m_EditorDefaultStyle_Border = Color.CornflowerBlue;
        private static Color m_EditorSelectedStyle_Border = Color.DarkBlue;
        private static Color m_EditorInvalidStyle_Border = Color.Red;
        private static Color m_EditorInvalidSelectedStyle_Border = Color.DarkRed;

        ///<summary>
        /// Returns the sum of editorLayouts and childDesignerHost layouts, 
        /// to determine the size the host should be
        ///</summary>
        public virtual Size GetNestedSizeConstraints(N target, GridBagLayout designerLayoutManager)
        {
            // The default ignores the target and reports the designer layout's preferred size,
            // which takes in whatever controls it currently holds.
            return GetLayoutSize(designerLayoutManager);
        }

        ///<summary>
        /// Sets the Editor control constraints
        ///</summary>
        public  virtual void SetEditorLayout(GridBagLayout editorLayoutManager, Dictionary<INestedDesignerControl, GridBagConstraints> toAdd)
        {
            // Each key is cast to Control, so every INestedDesignerControl passed here must also
            // be a Control; its minimum size is pinned to its RenderSize.
            foreach (INestedDesignerControl inc in toAdd.Keys)
            {
                editorLayoutManager.SetConstraints(inc as Control, toAdd[inc]);
                editorLayoutManager.SetMinimumSize(inc as Control, inc.RenderSize);
            }
        }

        ///<summary>
        /// Sets the DesignerHost constraints, which host the children designers and the editor
        ///</summary>
        public virtual void SetDesignerLayout(NestedDesigner target, GridBagLayout editorLayoutManager, GridBagLayout designerLayoutManager)
        {
        }

        ///<summary>
        /// Colors the Editor Control based on its Selection/Validation state
        ///</summary>
        public virtual void ApplyStateSpecificTheme(N target, GradientPanel targetEditor)
        {
            // Validity picks the colour family and selection picks the shade, e.g. invalid and
            // selected gives a Red panel on a DarkRed border.
            if (target.isValid)
            {
                if(target.isSelected)
                {
                    targetEditor.BackColor = m_EditorSelectedStyle;
                    target.BackColor = m_EditorSelectedStyle_Border;
                }
                else
                {
                    targetEditor.BackColor = m_EditorDefaultStyle;
                    target.BackColor = m_EditorDefaultStyle_Border;
                }
            }
            else // !target.isValid
            {
                if (target.isSelected)
                {
                    targetEditor.BackColor = m_EditorInvalidSelectedStyle;
                    target.BackColor = m_EditorInvalidSelectedStyle_Border;
                }
                else
                {
                    targetEditor.BackColor = m_EditorInvalidStyle;
                    target.BackColor = m_EditorInvalidStyle_Border;
                }
            }
        }
        ///<summary>
        /// Generic method, returns the preferred layout size
        ///</summary>
        protected static Size GetLayoutSize(GridBagLayout target)
        {
            return target.PreferredLayoutSize();
        }
    }

    // The Root nested designer theme
    // The designerLayoutManager contains the editor once, the childDesignerHosts when added,
    // At the setup, the childDesignerHosts are added, columns are stacked below editor row.
    public class NDTRootTheme : NestedDesignerTheme<NestedDesigner>
    {
        /// <summary>
        /// Row 0 is kept for the editor, so children start at row 1: the child at index 2 lands in
        /// row 3. Weight-x 1 with horizontal fill stretches children across the column.
        /// </summary>
        private static Func<NestedDesigner, NestedDesigner, GridBagConstraints> f_childLayoutStyle = (NestedDesigner child, NestedDesigner parent)
        => new GridBagConstraints(0, parent.ChildDesigners.IndexOf(child) + 1, 1, 1, 1, 0, AnchorTypes.Center, FillType.Horizontal);

        public NDTRootTheme()
        {

        }

        /// <summary>
        /// Height is the sum of child heights and excludes the editor, which this theme hides.
        /// Width is the widest of the layout's preferred width and each child's width, e.g.
        /// preferred 120 with children 100x40 and 150x60 gives 150x100.
        /// </summary>
        public override Size GetNestedSizeConstraints(NestedDesigner target, GridBagLayout designerLayoutManager)
        {
            int ch = 0;
            int cw = designerLayoutManager.PreferredLayoutSize().Width;
            foreach(NestedDesigner c in target.ChildDesigners)
            {
                ch += c.NestedSizeConstraints.Height;
                cw = Math.Max(c.NestedSizeConstraints.Width, cw);
            }

            return new Size(cw, ch);
        }

        /// <summary>
        /// The constraints in toAdd are not applied here; the root only hides the editor container.
        /// </summary>
        public override void SetEditorLayout(GridBagLayout editorLayoutManager, Dictionary<INestedDesignerControl, GridBagConstraints> toAdd)
        {
            // hide editorLayoutContainer

            editorLayoutManager.ContainerControl.Visible = false;
        }

        public override void SetDesignerLayout(NestedDesigner target, GridBagLayout editorLayoutManager, GridBagLayout designerLayoutManager)
        {
            // Clears the layout first so children that were removed or reordered don't keep stale
            // cells.
            f_Reset(designerLayoutManager);
            foreach (NestedDesigner child in target.ChildDesigners)
            {
                GridBagConstraints toAdd = f_childLayoutStyle(child, target);
                Size ctrlBounds = child.NestedSizeConstraints;

                designerLayoutManager.SetConstraints(child, toAdd);
                designerLayoutManager.SetMinimumSize(child, ctrlBounds);
                designerLayoutManager.SetPreferredSize(child, ctrlBounds);
            }
        }
    }

    // The Branch nested designer theme
    // The designerLayoutManager contains both the editorLayout, and the childDesignerHosts.
    public class NDTBranchTheme : NestedDesignerTheme<NestedDesigner>
    {
        /// <summary>
        /// Supplies the fixed width of the editor column for a given designer; it is used both for
        /// sizing and for the editor's layout bounds.
        /// </summary>
        private Func<NestedDesigner, int> f_colWidth;
        private static Func<NestedDesigner, GridBagConstraints> f_editorLayoutStyle = (NestedDesigner target) =>
        {
            // The editor sits at cell (0,0) and spans one row per child, or one row when there are
            // none, so it stays as tall as the child stack. Weight-x 0 leaves extra width to the
            // children, e.g. 3 children span rows 0 to 2.
            return new GridBagConstraints(0, 0, 1,Math.Max(target.ChildDesigners.Count, 1), 0.0, 1, AnchorTypes.Left, FillType.Vertical, new Insets(0,0,2,2));
        };

        private static Func<NestedDesigner, NestedDesigner, GridBagConstraints> f_childLayoutStyle =
            (NestedDesigner child, NestedDesigner parent) => new GridBagConstraints(1, parent.ChildDesigners.IndexOf(child), 1, 1, 1, 0, AnchorTypes.Center, FillType.Horizontal);

        public NDTBranchTheme(Func<NestedDesigner, int> columnWidth)
        {
            f_colWidth = columnWidth;
        }

        /// <summary>
        /// Width is the column width plus the widest child, or just the column width with no
        /// children. Height is the sum of child heights and is 0 with no children. Example: column
        /// 80 with children 100 and 150 wide gives 230.
        /// </summary>
        public override Size GetNestedSizeConstraints(NestedDesigner target, GridBagLayout designerLayoutManager)
        {
            int ch = 0;
            int cw = f_colWidth(target);
            foreach (NestedDesigner c in target.ChildDesigners)
            {
                ch += c.NestedSizeConstraints.Height;
                cw = Math.Max(c.NestedSizeConstraints.Width + f_colWidth(target), cw);
            }

            return new Size(cw, ch);
        }
        
        public override void SetDesignerLayout(NestedDesigner target, GridBagLayout editorLayoutManager, GridBagLayout designerLayoutManager)
        {
            f_Reset(designerLayoutManager);
            // first set the editorLayoutManager's constraints
            GridBagConstraints editorConstraints = f_editorLayoutStyle(target);

            // The editor's width is pinned to the column width; the same Size serves as both its
            // minimum and preferred size.
            Size editorBounds = new Size(f_colWidth(target), -1);

            // add the editor constraints.
            designerLayoutManager.SetConstraints(editorLayoutManager.ContainerControl, editorConstraints);
            // set editor minimums
            designerLayoutManager.SetMinimumSize(editorLayoutManager.ContainerControl, editorBounds);

            designerLayoutManager.SetPreferredSize(editorLayoutManager.ContainerControl, editorBounds);


            // now we will stack all childDesignerHosts beside the editor
            foreach (NestedDesigner child in target.ChildDesigners)
            {
                GridBagConstraints toAdd = f_childLayoutStyle(child, target); // child cells/positions within this branch
                // Using the child's own computed size for both minimum and preferred keeps the
                // grid from shrinking a subtree below what it reported.
                Size ctrlBounds = child.NestedSizeConstraints;
                designerLayoutManager.SetConstraints(child, toAdd);
                designerLayoutManager.SetMinimumSize(child, ctrlBounds);
                designerLayoutManager.SetPreferredSize(child, ctrlBounds);
            }
        }
    }

    // The Leaf nested designer theme
    // The designerLayoutManager contains the editorLayout only.
    public class NDTLeafTheme : NestedDesignerTheme<NestedDesigner>
    {
        /// <summary>
        /// One shared constraints instance puts the editor alone at cell (0,0), filling both
        /// directions with full weight and leaving 2-pixel insets on the bottom and right.
        /// </summary>
        private static GridBagConstraints editorLayoutStyle = new GridBagConstraints(0, 0, 1, 1, 1, 1, AnchorTypes.Center, FillType.Both, new Insets(0,0,2,2));

        private Func<NestedDesigner, GridBagLayout, Size> f_GetSize;

        public NDTLeafTheme(Func<NestedDesigner, GridBagLayout, Size> getSizeFunction)
        {
            f_GetSize = getSizeFunction;
        }

        /// <summary>
        /// Reports the preferred size of the layout passed as the second argument.
        /// </summary>
        public override Size GetNestedSizeConstraints(NestedDesigner target, GridBagLayout editorLayoutManager)
        {
            return GetLayoutSize(editorLayoutManager);
        }

        public override void SetDesignerLayout(NestedDesigner target, GridBagLayout editorLayoutManager, GridBagLayout designerLayoutManager)
        {
            f_Reset(designerLayoutManager);
            // The editor layout's preferred size becomes both the minimum and the preferred size
            // of its container, so the designer keeps room for its contents.
            Size editorDims = GetLayoutSize(editorLayoutManager);
            designerLayoutManager.SetConstraints(editorLayoutManager.ContainerControl, editorLayoutStyle);
            designerLayoutManager.SetMinimumSize(editorLayoutManager.ContainerControl, editorDims);
            designerLayoutManager.SetPreferredSize(editorLayoutManager.ContainerControl, editorDims);
        }
    }
}
