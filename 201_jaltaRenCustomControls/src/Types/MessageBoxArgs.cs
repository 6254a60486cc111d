namespace jaltaRen.CustomControls.Types {

  using System;
  using System.Windows.Forms;


  /// <summary>
  /// A wrapper around the Windows.Forms.MessageBox class that allows data binding in XAML.
  /// </summary>
  public class MessageBoxArgs : EventArgs {

    /// <summary>
    /// The message to show in the MessageBox.
    /// </summary>
    public string Text {
      get {
        return m_text;
      }
      set {
        m_text = value;
      }
    }

    /// <summary>
    /// The message to show as the title of a window of the MessageBox.
    /// </summary>
    public string Caption {
      get {
        return m_caption;
      }
      set {
        m_caption = value;
      }
    }

    /// <summary>
    /// The set of buttons to show in the MessageBox.
    /// </summary>
    public MessageBoxButtons Buttons {
      get {
        return m_buttons;
      }
      set {
        m_buttons = value;
      }
    }

    /// <summary>
    /// The icon indicating level of message.
    /// </summary>
    public MessageBoxIcon Icon {
      get {
        return m_icon;
      }
      set {
        m_icon = value;
      }
    }

    /// <summary>
    /// The default button selected when the MessageBox form is displayed.
    /// </summary>
    public MessageBoxDefaultButton DefaultButton {
      get {
        return m_defaultButton;
      }
      set {
        m_defaultButton = value;
      }
    }

    /// <summary>
    /// One of the MessageBoxOptions values that specifies which display and association options will be used for the message box. You may pass in 0 if you wish to use the defaults.
    /// </summary>
    public MessageBoxOptions Options {
      get {
        return m_options;
      }
      set {
        m_options = value;
      }
    }

    /// <summary>
    /// The path of the help file to display when help is shown for the MessageBox.
    /// </summary>
    public string HelpFilePath {
      get {
        return m_helpFilePath;
      }
      set {
        m_helpFilePath = value;
      }
    }

    /// <summary>
    /// Help navigation mode used with HelpFilePath. Every constructor chain that does not take it
    /// sets AssociateIndex.
    /// </summary>
    public HelpNavigator Navigator {
      get {
        return m_navigator;
      }
      set {
        m_navigator = value;
      }
    }
    
    /// <summary>
    /// The resulting parameter passed back from the MessageBox.
    /// </summary>
    public object Param {
      // Stored and returned unchanged. Every constructor except the full one sets it to null.
      get {
        return m_param;
      }
      set {
        m_param = value;
      }
    }

    /// <summary>
    /// The resulting value from the MessageBox.
    /// </summary>
    public DialogResult Result {
      // No constructor sets this, so it stays DialogResult.None unless assigned.
      get {
        return m_result;
      }
      set {
        m_result = value;
      }
    }


    /// <summary>
    /// Text and Caption are never left null by the shorter constructors, which pass string.Empty.
    /// </summary>
    private string m_text;
    private string m_caption;
    private MessageBoxButtons m_buttons;
    private MessageBoxIcon m_icon;
    private MessageBoxDefaultButton m_defaultButton;
    private MessageBoxOptions m_options;
    private string m_helpFilePath;
    private HelpNavigator m_navigator;
    private object m_param;
    private DialogResult m_result;


    #region Constructors ...

    /// <summary>
    /// Default
    /// </summary>
    public MessageBoxArgs() : this(string.Empty) {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text"></param>
    public MessageBoxArgs(string text) : this(text, string.Empty) {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text"></param>
    /// <param name="caption"></param>
    public MessageBoxArgs(string text, string caption) : this(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text"></param>
    /// <param name="caption"></param>
    /// <param name="buttons"></param>
    /// <param name="icon"></param>
    /// <param name="defaultbutton"></param>
    public MessageBoxArgs(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton) : this(text, caption, buttons, icon, defaultbutton, 0, string.Empty, HelpNavigator.AssociateIndex, null) {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text"></param>
    /// <param name="caption"></param>
    /// <param name="buttons"></param>
    /// <param name="icon"></param>
    /// <param name="defaultbutton"></param>
    /// <param name="options"></param>
    public MessageBoxArgs(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, MessageBoxOptions options) : this(text, caption, buttons, icon, defaultbutton, options, string.Empty, HelpNavigator.AssociateIndex, null) {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text"></param>
    /// <param name="caption"></param>
    /// <param name="buttons"></param>
    /// <param name="icon"></param>
    /// <param name="defaultbutton"></param>
    /// <param name="options"></param>
    /// <param name="helpfilepath"></param>
    /// <param name="navigator"></param>
    /// <param name="param"></param>
    public MessageBoxArgs(string text,
      string caption,
      MessageBoxButtons buttons,
      MessageBoxIcon icon,
      MessageBoxDefaultButton defaultbutton,
      MessageBoxOptions options,
      string helpfilepath,
      HelpNavigator navigator,
      object param) {
      // All constructors end here. With text only, or text and caption, the defaults are: OK
      // button, Exclamation icon, Button1, DefaultDesktopOnly, no help file, AssociateIndex, null
      // Param. The five-argument constructor passes 0 for options, which selects none, not
      // DefaultDesktopOnly.
      this.Text = text;
      this.Caption = caption;
      this.Buttons = buttons;
      this.Icon = icon;
      this.DefaultButton = defaultbutton;
      this.Options = options;
      this.HelpFilePath = helpfilepath;
      this.Navigator = navigator;
      this.Param = param;
    }

    #endregion Constructors ...

  }
}
