namespace jaltaRen.CustomControls.Types {

  using System;
  using System.Collections.Generic;


  /// <summary>
  /// A collection of additional data that the grid may need to handle the deletion of a row.
  /// </summary>
  public class DeleteRowEventArgs : EventArgs {

    /// <summary>
    /// Gets and sets the current deleted rows.
    /// </summary>
    public List<object> DeletedRows {
      get {
        return m_deletedRows;
      }
      set {
        m_deletedRows = value;
      }

    }

    /// <summary>
    /// Starts as an empty list so handlers can add rows without a null check.
    /// </summary>
    private List<object> m_deletedRows = new List<object>();

    public DeleteRowEventArgs() { }

  }
}
