using System;
using System.Windows.Forms;
using Mi.BusinessEntities.Collections;

namespace Mi.GridComponent
{
  /// <summary>
  /// Data grid that supports paging.
  /// </summary>
  public class PowerGridControl : DataGridView, ISupportPaging
  {
    #region Overrides

    /// <summary>
    /// Always reports double buffering as on and ignores sets, which cuts flicker when pages are
    /// redrawn.
    /// </summary>
    protected override bool DoubleBuffered
    {
      get { return true; }
      set { }
    }

    #endregion

    #region Constructors
    /// <summary>
    /// The settings here replace the DataGridView defaults: cell selection, one cell at a time,
    /// fixed column order, and adding rows but not deleting them.
    /// </summary>
    public PowerGridControl()
    {
      this.ReadOnly = false;
      this.SelectionMode = DataGridViewSelectionMode.CellSelect;
      this.AllowUserToAddRows = true;
      this.AllowUserToDeleteRows = false;
      this.AllowUserToOrderColumns = false;
      this.MultiSelect = false;
      // The pager's numeric control defaults to a maximum of 100 pages until a caller sets this.
      this.UpperBound = 100;

      // Layout stays suspended after construction; the control does not resume it itself.
      this.SuspendLayout();
    }
    #endregion

    #region Paging
    /// <summary>
    /// Called when the page changes.
    /// </summary>
    public Action OnPageChange { get; set; }

    /// <summary>
    /// Called when the Go To First button is clicked.
    /// </summary>
    public Action OnGotoFirst { get; set; }

    /// <summary>
    /// Called when the Go To Previous button is clicked.
    /// </summary>
    public Action OnGotoPrev { get; set; }

    /// <summary>
    /// Called when the Go To Next button is clicked.
    /// </summary>
    public Action OnGotoNext { get; set; }

    /// <summary>
    /// Called when the Go To Last button is clicked.
    /// </summary>
    public Action OnGotoLast { get; set; }

    /// <summary>
    /// Called when the Enter key is pressed after a page number is manually entered.
    /// </summary>
    public Action<int> OnPageNumberEntered { get; set; }

    /// <summary>
    /// Sets the upper bound of the Pagers numeric up down control
    /// </summary>
    public Int32 UpperBound { get; set; }
    #endregion

    #region Cleanup
    /// <summary>
    /// Flags and hooks for the owner of the grid; none of them is read here.
    /// </summary>
    public bool Configured { get; set; }

    public Action CleanUp { get; set; }

    public Action EndConfigure { get; set; }
    #endregion

    #region Properties
    public int PageSize { get; set; }

    public int CurrentPage { get; set; }

    public Func<int> TotalPages { get; set; }
    #endregion

    /// <summary>
    /// CleanUp runs before the base dispose, while the grid and its data source still exist.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (CleanUp != null)
      {
        CleanUp();
      }
      base.Dispose(disposing);
    }

    #region ISupportPaging Members


    /// <summary>
    /// Explicit implementation so paging code sees the grid's own DataSource through the interface.
    /// </summary>
    object ISupportPaging.DataSource
    {
      get
      {
        return this.DataSource;
      }
      set
      {
        this.DataSource = value;
      }
    }

    #endregion
  }
}
