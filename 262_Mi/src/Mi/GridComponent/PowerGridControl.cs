using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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

      // Layout is suspended briefly and resumed before construction ends.
      this.SuspendLayout();
      this.ResumeLayout(false);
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
    /// Flags and hooks for the owner of the grid; Configure sets Configured and CleanUp, which
    /// drops the current page from the page cache.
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

    #region Configure
    /// <summary>
    /// The pages shown since the grid was first configured, by zero-based page number; a page
    /// stays until CleanUp drops it (the owner does so when its data changed).
    /// </summary>
    private readonly Dictionary<int, IList> mPageCache = new Dictionary<int, IList>();

    /// <summary>
    /// Pages the query (written for this build from its callers, FrmGridContainer.Configure and
    /// the Elasticsearch manager's paging): page n holds the rows pageSize * n to
    /// pageSize * (n + 1) - 1 of the query, read when the page is first shown and then kept in
    /// the cache. The Goto actions and OnPageNumberEntered (one-based) show a page within
    /// 0 .. TotalPages() - 1 and raise OnPageChange.
    /// </summary>
    public void Configure<T>(IQueryable<T> query, Func<int> totalRowCount, int pageSize)
    {
      PageSize = pageSize;
      TotalPages = () => pageSize > 0 ? (totalRowCount() + pageSize - 1) / pageSize : 0;

      Action<int> showPage = page =>
      {
        page = Math.Max(0, Math.Min(page, TotalPages() - 1));
        IList rows;
        if (!mPageCache.TryGetValue(page, out rows))
        {
          rows = query.Skip(page * pageSize).Take(pageSize).ToList();
          mPageCache[page] = rows;
        }

        CurrentPage = page;
        DataSource = rows;
        OnPageChange?.Invoke();
      };

      OnGotoFirst = () => showPage(0);
      OnGotoPrev = () => showPage(CurrentPage - 1);
      OnGotoNext = () => showPage(CurrentPage + 1);
      OnGotoLast = () => showPage(TotalPages() - 1);
      OnPageNumberEntered = pageNumber => showPage(pageNumber - 1);
      CleanUp = () => mPageCache.Remove(CurrentPage);
      Configured = true;
    }

    /// <summary>
    /// Whether the zero-based page has been shown and not cleaned up since.
    /// </summary>
    public bool PageIsInCache(int pageNum)
    {
      return mPageCache.ContainsKey(pageNum);
    }
    #endregion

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
