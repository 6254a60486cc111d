using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Configuration.BusinessObjects;
using BO = jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Common;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Lookup cell model for EntityCollection type data.
    /// </summary>
    /// <typeparam name="T">Entity Collection type</typeparam>
    /// <typeparam name="C">Entity type</typeparam>
    public class EntityCollectionLookupCellModel<T, C> : Syncfusion.Windows.Forms.Grid.GridDropDownGridCellModel, jaltaRen.CustomControls.CellModel.IEntityCollectionLookupCellModel where T : EntityCollection<T, C>, new()
                                                                                                                                                                                    where C : Entity<C>
    {
        private Syncfusion.Windows.Forms.Grid.GridControlBase _embbeddedGrid;
        private Syncfusion.Windows.Forms.Grid.GridListControl _embbeddedGridList;
        /// <summary>
        /// Held through the non-generic interface and cast back to the generic type where the
        /// renderer or measuring needs it.
        /// </summary>
        internal readonly jaltaRen.Configuration.BusinessObjects.IEntityCollection mEntityCollection;
        private Syncfusion.Windows.Forms.Grid.GridModel _parentGrid;
        private string _columnMappingName;

        public string ColumnMappingName
        {
            get { return _columnMappingName; }
            set { _columnMappingName = value; }
        }

        public Syncfusion.Windows.Forms.Grid.GridModel ParentGrid
        {
            get { return _parentGrid; }
            set { _parentGrid = value; }
        }

        public Syncfusion.Windows.Forms.Grid.GridControlBase EmbeddedGrid
        {
            get
            {
                // Created lazily on first read, so the getter never returns null unless null was
                // assigned through the setter.
                if (_embbeddedGrid == null)
                {
                    _embbeddedGrid = new Syncfusion.Windows.Forms.Grid.GridControlBaseImp();
                }
                return _embbeddedGrid;
            }
            set { _embbeddedGrid = value; }
        }

        public Syncfusion.Windows.Forms.Grid.GridListControl EmbeddedGridList
        {
            get
            {
                if (_embbeddedGridList == null)
                {
                    _embbeddedGridList = new Syncfusion.Windows.Forms.Grid.GridListControl();
                }
                return _embbeddedGridList;
            }
            set { _embbeddedGridList = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="grid">Grid model to which this cell model belongs.</param>
        /// <param name="entityCollection">Collection of Entity objects.</param>
        public EntityCollectionLookupCellModel(Syncfusion.Windows.Forms.Grid.GridModel grid, BO.EntityCollection<T, C> entityCollection)
            : base(grid)
        {
            mEntityCollection = entityCollection;
            this.ParentGrid = grid;
        }

        /// <summary>
        /// Creates cell renderer for this cell model.
        /// </summary>
        /// <param name="aControl">Control for which this cell renderer is to be created.</param>
        /// <returns>Cell renderer for this model.</returns>
        public override Syncfusion.Windows.Forms.Grid.GridCellRendererBase CreateRenderer(GridControlBase aControl)
        {
            // The "as" cast yields null if the stored collection is not a BO.EntityCollection<T,
            // C>; the constructor only accepts that type, so it matches here.
            return new EntityCollectionLookupCellRenderer<T, C>(aControl, this, mEntityCollection as BO.EntityCollection<T, C>);
        }

        /// <summary>
        /// Returns default size for this cell.
        /// </summary>
        /// <param name="aGraphics">Graphics in which the cell content is rendered.</param>
        /// <param name="aRow">Cell row.</param>
        /// <param name="aColumn">Cell column.</param>
        /// <param name="aStyle">Style.</param>
        /// <param name="aQueryBounds">Query bounds.</param>
        /// <returns>Default size of this cell.</returns>
        protected override Size OnQueryPrefferedClientSize(Graphics aGraphics, int aRow, int aColumn, GridStyleInfo aStyle, GridQueryBounds aQueryBounds)
        {
            // Stays Size.Empty when DrawEntityName never calls the callback, so a cell with
            // nothing to draw asks for no space.
            Size lSize = Size.Empty;

            // The preferred size is the measured entity name text for this style, using the same
            // font and format the callback receives, so the width follows the displayed name.
            LookupCellUtil.DrawEntityName<T>((T)mEntityCollection, aStyle, delegate(string aEntityName, Font aFont, Brush aBrush, StringFormat aStringFormat)
                {
                    // Measured with no layout width limit, so the text is not wrapped; ToSize
                    // truncates fractions, e.g. 52.7 by 13.4 becomes 52 by 13.
                    lSize = aGraphics.MeasureString(aEntityName, aFont, new Point(), aStringFormat).ToSize();
                });

            return lSize;
        }

        #region Public Events

        /// <summary>
        /// Raised when lookup cell's renderer is being prepared.
        /// </summary>
        public event EventHandler<LookupCellRendererPrepareViewStyleInfoEventArgs> CellRendererPrepareViewStyleInfo;


        /// <summary>
        /// Raised before drawing the lookup cell.
        /// </summary>
        public event EventHandler<LookupCellRendererBeforeDrawEventArgs> BeforeDraw;
        #endregion

        /// <summary>
        /// Called when cell's renderer is being prepared.
        /// </summary>
        public void OnCellRendererPrepareViewStyleInfo(object sender, LookupCellRendererPrepareViewStyleInfoEventArgs e)
        {
            // Lets the renderer forward its style preparation to listeners on this model.
            EventsHelper.Fire(CellRendererPrepareViewStyleInfo, sender, e);
        }

        /// <summary>
        /// Called before drawing the lookup cell.
        /// </summary>
        public void OnBeforeDraw(object sender, LookupCellRendererBeforeDrawEventArgs e)
        {
            EventsHelper.Fire(BeforeDraw, sender, e);
        }

        /// <summary>
        /// Raised when selected value has changed.
        /// </summary>
        public event EventHandler<LookupCellSelectedValueChangedArgs> LookupCellSelectedValueChanged;

        /// <summary>
        /// Called when selected value has changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        public void OnLookupCellSelectedValueChanged(object sender, LookupCellSelectedValueChangedArgs e)
        {
            // Selection changes reach listeners through the model, so handlers attach once per
            // model rather than per renderer.
            EventsHelper.Fire(LookupCellSelectedValueChanged, sender, e);
        }
    }
}
