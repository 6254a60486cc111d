namespace jaltaRen.CustomControls.Types {
  using System.ComponentModel;

  using Syncfusion.Grouping;


  /// <summary>
  /// A collection of additional data that the grid may need to handle the request to edit a row.
  /// </summary>
  public class EditRowEventArgs : CancelEventArgs {

    /// <summary>
    /// Gets and sets the current selected record.
    /// </summary>
    public Record SelectedRecord {
      get;
      set;
    }

    /// <summary>
    /// No parameterless constructor exists. Cancel starts false, as inherited from CancelEventArgs.
    /// </summary>
    public EditRowEventArgs(Record aRecord) {
      this.SelectedRecord = aRecord;
    }
  }
}
