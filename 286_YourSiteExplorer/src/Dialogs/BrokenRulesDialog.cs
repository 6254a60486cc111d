namespace YourSiteExplorer.Dialogs
{
    using System.Collections;
    using System.Windows.Forms;
    using YourSiteExplorer.Controls;

    /// <summary>
    /// The broken rules of a page, grouped by source, in a borderless form that the page lays
    /// over its information bar.
    /// </summary>
    public class BrokenRulesDialog : Form
    {
        private readonly BrokenRulesGrid mBrokenRulesGrid;

        public BrokenRulesDialog()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            mBrokenRulesGrid = new BrokenRulesGrid();
            mBrokenRulesGrid.Dock = DockStyle.Fill;
            Controls.Add(mBrokenRulesGrid);
        }

        /// <summary>The <see cref="YourSiteExplorer.ObjectModel.Types.BrokenRulesInfo"/> items shown.</summary>
        public IEnumerable DataSource
        {
            get { return mBrokenRulesGrid.DataSource; }
            set { mBrokenRulesGrid.DataSource = value; }
        }
    }
}
