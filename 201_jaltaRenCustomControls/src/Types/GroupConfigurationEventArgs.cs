namespace jaltaRen.CustomControls.Types {
  using System.ComponentModel;

  using Syncfusion.Grouping;


  /// <summary>
  /// A collection of data that the grid may need to display the proper data about the SortConfiguration.
  /// </summary>
  public class GroupConfigurationEventArgs : CancelEventArgs {

    /// <summary>
    /// Gets and sets the current selected record.
    /// </summary>
    public Record SelectedRecord {
      get;
      set;
    }

    /// <summary>
    /// Cancel starts false, as inherited from CancelEventArgs.
    /// </summary>
    public GroupConfigurationEventArgs(Record aRecord) {
      this.SelectedRecord = aRecord;
    }
  }
}
