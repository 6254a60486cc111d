namespace jaltaRen.CustomControls.Types {

  using System;


  /// <summary>
  /// A collection of additional data that the grid may need to show or hide quicksetup.
  /// </summary>
  public class QuickSetupEventArgs : EventArgs {

    /// <summary>
    /// Gets and sets the current check value.
    /// </summary>
    public bool Checked {
      get {
        return m_checked;
      }
      set {
        m_checked = value;
      }

    }


    private bool m_checked;

  }
}
