namespace jaltaRen.CustomControls.Types {

  using System;


  /// <summary>
  /// A collection of additional data that the grid may need to handle what happens when a record selection occurs in a lookup cell.
  /// </summary>
  public class LookupCellSelectedValueChangedArgs : EventArgs {

    /// <summary>
    /// Gets and sets the handled flag.
    /// </summary>
    public bool Handled {
      get {
        return m_handled;
      }
      set {
        m_handled = value;
      }

    }

    /// <summary>
    /// False until a handler sets it.
    /// </summary>
    private bool m_handled;
  }
}
