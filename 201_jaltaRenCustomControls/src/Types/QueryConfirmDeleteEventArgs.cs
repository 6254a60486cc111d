namespace jaltaRen.CustomControls.Types {
  using System.ComponentModel;


  /// <summary>
  /// A collection of additional data that the grid may need to handle the confirmation of the deletion of a record.
  /// </summary>
  public class QueryConfirmDeleteEventArgs : CancelEventArgs {

    /// <summary>
    /// The MessageBoxArgs to pass to the windows form MessageBox.
    /// </summary>
    public MessageBoxArgs MessageBoxArgs {
      get {
        return m_messageBoxArgs;
      }
      set {
        m_messageBoxArgs = value;
      }
    }

    /// <summary>
    /// True if the event has been handled.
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
    /// Determines if the confirmation was successful or not. Only valid if 'Handled' is true.
    /// </summary>
    public bool ConfirmDelete {
      // False by default, and Handled is also false, so an unhandled event never reads as
      // confirmed.
      get {
        return m_confirmDelete;
      }
      set {
        m_confirmDelete = value;
      }

    }


    private bool m_handled;
    private bool m_confirmDelete;
    /// <summary>
    /// Defaults to a parameterless MessageBoxArgs: empty text and caption, OK button, Exclamation
    /// icon, DefaultDesktopOnly.
    /// </summary>
    private MessageBoxArgs m_messageBoxArgs = new MessageBoxArgs();


    #region Constructors ...

    /// <summary>
    /// Default.
    /// </summary>
    public QueryConfirmDeleteEventArgs() {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="mbArgs"></param>
    public QueryConfirmDeleteEventArgs(MessageBoxArgs mbArgs) {
      // Stored as given. A null argument replaces the default instance.
      m_messageBoxArgs = mbArgs;
    }

    #endregion Constructors ...

  }
}
