using System;
using System.Drawing;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// Grid cell that holds an entity's ID and shows, in its place, the name of that entity in a
    /// business-object collection (the shell's selection grids show a media server so). The
    /// collection reference is handed to every renderer this model creates.
    /// </summary>
    public class EntityLookupCellModel<T, C> : GridStaticCellModel
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        private readonly EntityCollection<T, C> m_collection;

        public EntityLookupCellModel(GridModel grid, EntityCollection<T, C> collection)
            : base(grid)
        {
            m_collection = collection;
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new EntityLookupCellRenderer<T, C>(control, this, m_collection);
        }
    }

    /// <summary>
    /// Draws the name of the entity whose ID the cell holds; a null cell, a value that is no ID or
    /// an ID the collection lacks draws nothing.
    /// </summary>
    public class EntityLookupCellRenderer<T, C> : GridStaticCellRenderer
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        private readonly EntityCollection<T, C> m_collection;

        public EntityLookupCellRenderer(GridControlBase grid, GridCellModelBase cellModel, EntityCollection<T, C> collection)
            : base(grid, cellModel)
        {
            m_collection = collection;
        }

        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            object cellValue = Grid.Model[rowIndex, colIndex].CellValue;
            if (!(cellValue is Guid) || m_collection == null)
                return;

            C entity = m_collection[(Guid)cellValue];
            if (entity != null && entity.Name != null)
            {
                StringFormat format = new StringFormat(StringFormat.GenericDefault);
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(entity.Name, Grid.Font, Brushes.Black, clientRectangle, format);
            }
        }
    }
}
