namespace jaltaRen.CustomControls.Types {

  using System;


  /// <summary>
  /// A collection of additional data that the grid may need to handle the beginning of the addition of a row.
  /// </summary>
  public class AddRowEventArgs : EventArgs {

    /// <summary>
    /// In the 'true' setting, the grid will clear all 'checked' and 'selected' rows before adding more.
    /// </summary>
    public bool ClearAllSelectedAndCheckedRecords {
      get {
        return m_clearAllSelectedAndCheckedRecords;
      }

      set {
        m_clearAllSelectedAndCheckedRecords = value;
      }

    }

    /// <summary>
    /// Defaults to true, so the parameterless constructor clears selections. Pass false to keep
    /// them.
    /// </summary>
    private bool m_clearAllSelectedAndCheckedRecords = true;

    public AddRowEventArgs() {
    }

    public AddRowEventArgs(bool clearAllSelectedAndCheckedRecords) {
      m_clearAllSelectedAndCheckedRecords = clearAllSelectedAndCheckedRecords;
    }
  }
}
