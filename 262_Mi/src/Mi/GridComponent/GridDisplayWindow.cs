/*
 * Shows a progress bar while a background worker calls the supplied row loader once for each
 * selected row. It then binds the given DataTable to the grid and reveals the grid. The table is
 * bound when the worker finishes, whether it completed, was cancelled or failed, and any error is
 * shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


namespace Mi.GridComponent
{
  public partial class GridDisplayWindow : Form
  {
    #region "Member Variables"
    private System.Data.DataTable mGrid;
    private System.Windows.Forms.DataGridViewSelectedRowCollection mSelectedRows;
    private System.ComponentModel.BackgroundWorker mGridLoader;
    private System.Action<System.Windows.Forms.DataGridViewRow> mLoadRow;
    #endregion "Member Variables"


    #region "Constructors"
    public GridDisplayWindow(
      System.Data.DataTable grid,
      System.Action<System.Windows.Forms.DataGridViewRow> loadRow,
      System.Windows.Forms.DataGridViewSelectedRowCollection selectedRows)
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Add any initialization after the InitializeComponent() call.  
      mGrid = grid;
      mLoadRow = loadRow;
      mSelectedRows = selectedRows;

      // ---------------------------
      // Set up Background Thread which will load the Grid
      // ---------------------------
      this.mGridLoader = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
      this.mGridLoader.DoWork += LoadRow;
      this.mGridLoader.ProgressChanged += LoadProgressChanged;
      this.mGridLoader.RunWorkerCompleted += LoadingDone;
      // Loading starts as soon as the form is constructed, before it is shown.
      this.mGridLoader.RunWorkerAsync();
    }
    #endregion "Constructors"


    #region "User Methods"
    private void LoadRow(object sender, DoWorkEventArgs e)
    {
      var worker = (BackgroundWorker)sender;

      var i = 0;

      // This loop runs on the worker thread, so the row loader runs there too and not on the UI
      // thread. With zero selected rows the loop is skipped and LoadingDone follows at once.
      for (i = 0; i < mSelectedRows.Count; ++i)
      {
        if (worker.CancellationPending)
        {
          e.Cancel = true;
          break;
        }

        this.mLoadRow.Invoke(mSelectedRows[i]);
        // Progress is reported after each row from that row's position, so it never reaches 100:
        // with 4 rows the reports are 0, 25, 50 and 75.
        worker.ReportProgress(i * 100 / mSelectedRows.Count);
      }
    }
    #endregion "User Methods"



    #region "Form Events"
    private void LoadProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      this.GridLoadingBar.Value = e.ProgressPercentage;
      this.Percent.Text = e.ProgressPercentage.ToString() + "%";
      this.Update();
    }

    private void LoadingDone(object sender, RunWorkerCompletedEventArgs e) {
      // The table is bound only here, after every row loader call has returned.
      this.GridView.DataSource = mGrid;
      this.GridLoadingBar.Visible = this.Percent.Visible = false;
      this.GridView.Visible = true;
      if (e.Error != null)
      {
        MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void OnResize(object sender, EventArgs e)
    {
      // Keeps the bottom-docked grid 100 pixels shorter than the whole form, frame included, so
      // the label above stays in view.
      GridView.Height = this.Height - 100;
    }
    #endregion "Form Events"
  }
}
