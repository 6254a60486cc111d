namespace Mi.BusinessEntities.Collections
{
  /// <summary>
  /// A control that shows one page of data at a time; paging code sets the page's rows
  /// through DataSource (written for this build from its one implementer, PowerGridControl).
  /// </summary>
  public interface ISupportPaging
  {
    object DataSource { get; set; }
  }
}
