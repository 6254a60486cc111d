using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;

namespace jaltaRen.CustomControls.CellModels
{
    /// <summary>
    /// Renders a cell that shows a <see cref="CellUserControl"/> in its drop down.
    /// </summary>
    public abstract class UserControlCellRenderer : GridStaticCellRenderer
    {
        #region Fields (1) 

        /// <summary>
        ///  The <see cref="CellUserControl"/>.
        /// </summary>
        protected CellUserControl m_userControl;

        #endregion Fields 

        #region Properties (1) 

        /// <summary>
        /// Gets the drop down container.
        /// </summary>
        /// <value>The drop down container.</value>
        public new GridDropDownContainer DropDownContainer
        {
            get
            {
                // The explicit cast hides the base property. A base container of another type
                // throws InvalidCastException here.
                return (GridDropDownContainer) base.DropDownContainer;
            }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="UserControlCellRenderer"/> class.
        /// </summary>
        /// <param name="grid">The grid control.</param>
        /// <param name="cellModel">The cell model.</param>
        public UserControlCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel)
        {
        }

        #endregion Constructors 

        #region Methods (10) 

        // Public Methods (6) 

        /// <summary>
        /// Handles the click event.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="colIndex">The col index.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        protected override void OnClick(int rowIndex, int colIndex, MouseEventArgs e)
        {
            
            // A click anywhere in the cell opens the panel below the cell, not only a click
            // on the button.
            CurrentCell.ShowDropDown();
        }
        
        /// <summary>
        /// Values the list box edit cell renderer_ drop down container showing drop down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        public override void DropDownContainerShowingDropDown(object sender, CancelEventArgs e)
        {
            // The container is sized to the panel before it is filled, so the popup always takes
            // the panel's size. PopulateControl then reloads the panel from the data each time it
            // opens.
            DropDownContainer.Size = m_userControl.Size;
            
            
            PopulateControl();

            // The panel is hidden by Init, by the Added handler and by the leave handler. It is
            // shown only while the popup is open.
            m_userControl.Visible = true;
        }
        
        /// <summary>
        /// Values the list box edit cell renderer_ drop down container close drop down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Syncfusion.Windows.Forms.PopupClosedEventArgs"/> instance containing the event data.</param>
        public override void DropDownContainerCloseDropDown(object sender, PopupClosedEventArgs e)
        {
            
            // Only a Done close copies the panel value into the cell text. A Canceled close, as
            // raised when the user leaves the panel, leaves the text unchanged.
            if(e.PopupCloseType == PopupCloseType.Done)
            {
                
                ControlText = GetControlValueAsString();
            }

            // The cell is repainted so the new text shows at once.
            Grid.InvalidateRange(GridRangeInfo.Cell(RowIndex, ColIndex), GridRangeOptions.MergeCoveredCells);
            base.DropDownContainerCloseDropDown(sender, e);
        }
        
        /// <summary>
        /// Inits the editor.
        /// </summary>
        protected void Init()
        {
            
            m_userControl.Visible = false;
            
            
            // These two parts give the static cell its drop-down and its combo-style button.
            DropDownPart = new GridDropDownCellImp(this);
            DropDownButton = new GridCellComboBoxButton(this);
        }
        
        /// <summary>
        /// Called when Grid deactivates this renderer.
        /// Release any events and external references, do not add code to
        /// release memory that is marked with in the designer region, this will be taken care of automatically.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="colIndex">The col index.</param>
        protected override void OnDeactived(int rowIndex, int colIndex)
        {
            
            // These lines remove the handlers added in OnInitialize. Without them, each later
            // activation would add another subscription and the handlers would run more than once.
            m_userControl.Added -= m_userControl_Added;
            m_userControl.LeaveUserControl -= OnLeaveUserControl;
            base.OnDeactived(rowIndex, colIndex);

        }
        
        /// <summary>
        /// Called the first time the grid will need to draw a cell in a new renderer, add or update the 
        /// event binding here.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="colIndex">The col index.</param>
        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            
            m_userControl.Added += m_userControl_Added;
            m_userControl.LeaveUserControl += OnLeaveUserControl;
            
            // Edit mode starts as soon as the renderer initializes. The Added handler can then
            // mark the cell modified and OnSaveChanges can write it.
            CurrentCell.BeginEdit();
            base.OnInitialize(rowIndex, colIndex);
        }
        
        /// <summary>
        /// Handles the LeaveUserControl event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void OnLeaveUserControl(object sender, EventArgs e)
        {
            
            // Leaving the panel cancels the drop-down, so no value is copied to the cell.
            m_userControl.Visible = false;
            Grid.CurrentCell.CloseDropDown(PopupCloseType.Canceled);
        }

        /// <summary>
        /// Initializes the drop down container once.
        /// </summary>
        protected override void InitializeDropDownContainer()
        {
            
            base.InitializeDropDownContainer();
            
            if(DropDownContainer != null)
            {
                // The panel is added to the container only here, when the container is first
                // built.
                DropDownContainer.Controls.Add(m_userControl);
                
            }


        }

        /// <summary>
        /// Saves the control value to the grid and the data source when the cell was modified.
        /// </summary>
        /// <returns>true if changes were saved; otherwise false.</returns>
        protected override bool OnSaveChanges()
        {

            // IsModified is set only by the Added handler. Opening and cancelling the panel
            // therefore saves nothing.
            if(CurrentCell.IsModified)
            {
                
                Grid.Focus();
                // The grid cell gets the value first, then the data source.
                Grid.Model[RowIndex, ColIndex].CellValue = (object) GetControlValueAsString();
                SaveControlValueToDataSource();
                
                return true;

            }

            return false;
        }

        // Private Methods (1) 

        /// <summary>
        /// Event Handler for UserControl Added.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_userControl_Added(object sender, EventArgs e)
        {
            
            m_userControl.Visible = false;
            // The drop-down closes with Done first, so ControlText already holds the new value
            // before the change is announced.
            Grid.CurrentCell.CloseDropDown(PopupCloseType.Done);
            
            // If the change is vetoed, the cell is not marked modified and OnSaveChanges will not
            // save it.
            if (NotifyCurrentCellChanging())
            {
                CurrentCell.IsModified = true;
                NotifyCurrentCellChanged();

            }
        }
        
        // Protected Methods (2) 

        /// <summary>
        /// Sets the control to the value found in the underlying datasource.
        /// </summary>
        protected abstract void PopulateControl();
        /// <summary>
        /// Saves the value to datasource.
        /// </summary>
        protected abstract void SaveControlValueToDataSource();

        /// <summary>
        /// Gets the control value as string.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetControlValueAsString();
        #endregion Methods 
    }
}
