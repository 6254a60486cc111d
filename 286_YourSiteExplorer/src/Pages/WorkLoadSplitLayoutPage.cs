/*
 * Split layout page whose first panel holds a workload category page. LoadState passes this page's
 * data source container to that page and loads it before the base load runs.
 */
using System.Collections.Generic;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
  public partial class WorkLoadSplitLayoutPage : DataSplitLayoutPageBase
  {
    public WorkLoadSplitLayoutPage()
    {
      InitializeComponent();
    }

    public override CategoryPageBase CategoryPage
    {
      get { return workLoadCategoryPage; }
    }

    public override void LoadState()
    {
      BindingSuspended = true;

      // The container is assigned before the category page's LoadState, so it loads against this
      // page's data.
      workLoadCategoryPage.DataSourceContainer = DataSourceContainer;
      workLoadCategoryPage.LoadState();

      base.LoadState();
    }

    public override DisplayLayout PageLayout
    {
      get { return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended; }
    }

    protected override bool IsValidMultiSelectEditOperation( List<object> selectedObjects )
    {
      // The base check must pass and exactly one object must be selected. For example, two
      // selected objects give false.
      return base.IsValidMultiSelectEditOperation( selectedObjects ) && selectedObjects.Count == 1;
    }

    public void SetActiveRecord( int index )
    {
      // The index is passed on unchanged to the category page's grouping filtered list.
      workLoadCategoryPage.GroupingFilteredList.SetActiveRecord( index );
    }
  }
}
