/*
 * Cell model for a lookup button-edit cell whose value is an entity Guid resolved against a source
 * list. It creates the matching renderer and sizes a cell by measuring the name the shared util
 * resolves. It also exposes two events through EventsHelper: the renderer fires one while
 * preparing view styles, and the other covers selected-value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;


namespace jaltaRen.CustomControls.CellModel
{

    /// <typeparam name="T">Collection of Type C</typeparam>
    /// <typeparam name="C">Entity type of the collection</typeparam>
    public class Office2007LookupBrowseButtonCellModel<T, C> : Office2007ButtonEditCellModel
        where T : EntityCollection<T, C>, new()
        where C : Entity<C> 
    {
        #region Variable Declaration
        /// <summary>
        /// Internal so the renderer and util can read the list the Guids are resolved against.
        /// </summary>
        internal readonly IBindingList mSourceList;
        private IEnumerable<WhereInfo> m_whereInfo;
        #endregion Variable Declaration

        #region Properties
        /// <summary>
        /// When null or empty, the resolved text is the item's Name; otherwise it is this property
        /// read by reflection.
        /// </summary>
        public string BoundPropertyName { get; set; }
        #endregion Properties

        #region Constructor
        public Office2007LookupBrowseButtonCellModel(GridModel grid, IBindingList sourceList, string boundPropertyName) : base(grid)
        {
            mSourceList = sourceList;
            BoundPropertyName = boundPropertyName;
            // Starts with an empty filter list so the field is never null after this constructor.
            m_whereInfo = new List<WhereInfo>();
        }

        public Office2007LookupBrowseButtonCellModel(GridModel grid, IBindingList sourceList, string boundPropertyName, IEnumerable<WhereInfo> whereInfo)
            : this (grid, sourceList, boundPropertyName)
        {
            // Replaces the empty default with the caller's filters after the chained constructor
            // runs.
            this.m_whereInfo = whereInfo;
        }
        #endregion Constructor

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            // Each renderer gets this model, so every grid using it shares one source list and one
            // set of event subscribers.
            return new LookupBrowseButtonCellRenderer<T, C>(control, this, mSourceList);
        }

        protected override Size OnQueryPrefferedClientSize(System.Drawing.Graphics aGraphics, int aRow, int aColumn, GridStyleInfo aStyle, GridQueryBounds aQueryBounds)
        {
            Size lSize = Size.Empty;
            // The callback runs synchronously inside DrawEntityName, so lSize is set before the
            // method returns; the brush is not needed for measuring.
            LookupBrowseButtonCellUtil.DrawEntityName(mSourceList, aStyle, this.BoundPropertyName, (aEntityName, aFont, aBrush, aStringFormat) =>
            {
                lSize = aGraphics.MeasureString(aEntityName, aFont, new Point(0, 0), aStringFormat).ToSize();
            });

            return lSize;
        }

        #region Events
        /// <summary>
        /// Occurs when cell is about to be rendered, this occurs in the
        /// <see cref="Syncfusion.Windows.Forms.Grid.GridCellRendererBase.OnPrepareViewStyleInfo"/> function.
        /// </summary>
        public event EventHandler<LookupCellRendererPrepareViewStyleInfoEventArgs> CellRendererPrepareViewStyleInfo;

        /// <summary>
        /// Fires the <see cref="CellRendererPrepareViewStyleInfo"/> event.
        /// </summary>
        public void OnCellRendererPrepareViewStyleInfo(object sender, LookupCellRendererPrepareViewStyleInfoEventArgs e)
        {
            // Called by the renderer before it replaces the Guid; handlers can restyle the cell
            // and set Handled to skip that step.
            EventsHelper.Fire<LookupCellRendererPrepareViewStyleInfoEventArgs>(CellRendererPrepareViewStyleInfo, sender, e);
        }

        public event EventHandler<LookupBrowseButtonCellSelectedValueChangedArgs> LookupCellSelectedValueChanged;

        /// <summary>
        /// Fires the <see cref="LookupCellSelectedValueChanged"/> event.
        /// </summary>
        public void OnLookupBrowseButtonCellSelectedValueChanged(object sender, LookupBrowseButtonCellSelectedValueChangedArgs e)
        {
            EventsHelper.Fire<LookupBrowseButtonCellSelectedValueChangedArgs>(LookupCellSelectedValueChanged, sender, e);
        } 
        #endregion Events
    }
}
