namespace jaltaRen.Windows.Forms.Controls
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.ComponentModel;

  /// <summary>
  /// The InformationDisplayControl allows the display of information (warning, information, and errors) messages
  /// to the user
  /// </summary>
  /// <example>
  ///	<code>
  /// this.informationDisplayControl1.ShowInformationMessage ("This is a message that has no links in it. It will be displayed in the Information format");
  /// </code>
  /// </example>
  public class InformationDisplayControl : UserControl
  {
    #region Private Fields

    private Panel panel_Main;
    private PictureBox closeIcon;
    private PictureBox iconImage;
    private LinkLabel label_Message;

    /// <summary>
    /// Backing delegate for the explicit MessageLinkClicked accessors; it stays null while nobody
    /// subscribes, which is why every raise checks it first.
    /// </summary>
    private EventHandler<InformationBarMessageLinkClickedEventArgs> MessageLinkClickedEvent;
    private Color m_highlightBackColorInformation = System.Drawing.SystemColors.Highlight;
    private Color m_hightlightForeColorInformation = System.Drawing.SystemColors.ActiveCaptionText;

    private Color m_highlightBackColorWarning = System.Drawing.Color.Yellow;
    private Color m_highlightForeColorWarning = System.Drawing.SystemColors.ActiveCaptionText;

    private Color m_highlightBackColorError = System.Drawing.Color.Red;
    private Color m_highlightForeColorError = System.Drawing.SystemColors.ActiveCaptionText;

    private Color m_hightlightLinkLabelColor = System.Drawing.Color.Gray;
    private Color m_normalBackColor = System.Drawing.SystemColors.Info;
    private Color m_normalForeColor = System.Drawing.SystemColors.ControlText;
    private Color m_normalLinkLabelColor = System.Drawing.Color.Blue;

    private Color m_errorBackColor = System.Drawing.Color.Red;
    private Color m_warningBackColor = System.Drawing.Color.Yellow;
    private Color m_informationBackColor = System.Drawing.Color.White;

    private bool m_linkEnabled = true;

    private Image m_severityImage;
    private bool m_messageClickRaised;

    private InformationBarMessageSeverity m_messageSeverity;

    private ToolTip mOverflowToolTip;
    private TableLayoutPanel tableLayoutPanel;
    /// <summary>
    /// Backing delegate for FixItClicked; null while there are no subscribers.
    /// </summary>
    private EventHandler<EventArgs> FixItClickedEvent;
    private ToolTip mFixitToolTip;
    private Button buttonFixIt;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// This is a separate resource manager from the local one in InitializeComponent. showMessage
    /// reads the severity icons from it on every call.
    /// </summary>
    private readonly System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationDisplayControl));

    #endregion 

    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public InformationDisplayControl()
    {
      // This call is required by the Windows.Forms Designer.
      this.InitializeComponent();

      // The close icon starts hidden whatever the designer resources say, matching the
      // CloseVisible default of false.
      this.closeIcon.Visible = false;
      this.Dock = DockStyle.Top;

      //Mouse Handlers
      this.panel_Main.MouseEnter += new EventHandler(this.control_MouseEnter);
      // Child controls cover the panel, so their enter and leave events are routed to the same
      // handlers; otherwise hovering the text would not highlight the bar.
      this.panel_Main.MouseLeave += new EventHandler(this.control_MouseLeave);
      this.panel_Main.MouseHover += new EventHandler(this.control_MouseHover);
      this.label_Message.MouseEnter += new EventHandler(this.control_MouseEnter);
      this.label_Message.MouseLeave += new EventHandler(this.control_MouseLeave);
      this.label_Message.MouseHover += new EventHandler(this.control_MouseHover);
      // The icon gets enter and leave but no hover forwarding.
      this.iconImage.MouseEnter += new EventHandler(this.control_MouseEnter);
      this.iconImage.MouseLeave += new EventHandler(this.control_MouseLeave);
      this.label_Message.MouseDown += new MouseEventHandler(this.label_Message_MouseDown);
      this.label_Message.PreviewKeyDown += new PreviewKeyDownEventHandler(this.label_Message_PreviewKeyDown);
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// This event occurs when a user clicks on a link in the message
    ///  If LinkEnabled is false, this event will never be called
    /// </summary>

    public event EventHandler<InformationBarMessageLinkClickedEventArgs> MessageLinkClicked
    {
      add
      {
        MessageLinkClickedEvent += value;
      }
      remove
      {
        MessageLinkClickedEvent -= value;
      }
    }

    /// <summary>
    /// This event occurs when user clicks on fix it button.
    /// </summary>
    public event EventHandler<EventArgs> FixItClicked
    {
      add
      {
        this.FixItClickedEvent += value;
      }
      remove
      {
        this.FixItClickedEvent -= value;
      }
    }

    /// <summary>
    /// This event is called before a message is shown on the InformationDisplayControl
    /// </summary>
    public event EventHandler<EventArgs> BeforeShowMessage;


    /// <summary>
    /// The message to display
    /// </summary>
    [Localizable(true)]
    public string Message
    {
      get
      {
        return this.label_Message.Text;
      }
      set
      {
        // Only replaces the text. The link area, overflow tooltip, severity and visibility are
        // left as they were; showMessage updates all of them.
        this.label_Message.Text = value;
      }
    }

    /// <summary>
    /// Picture to display on the left side of the message
    /// </summary>
    public System.Drawing.Image Icon
    {
      get
      {
        return this.iconImage.Image;
      }
      set
      {
        this.iconImage.Image = value;

        // The next showMessage replaces this image with the icon for its severity.
        this.Invalidate();
      }
    }

    /// <summary>
    /// When true, a link in the message will cause the InformationDisplayControl to generate a MessageLinkClicked
    /// event you can connect to
    /// </summary>
    [DefaultValue(true)]
    [Browsable(true)]
    public bool LinkEnabled
    {
      get
      {
        return this.m_linkEnabled;
      }
      set
      {
        this.m_linkEnabled = value;
        // Only the first link is touched. With no link yet, only the field is stored.
        if (this.label_Message.Links.Count > 0)
        {
          this.label_Message.Links[0].Enabled = this.m_linkEnabled;
        }
      }
    }

    /// <summary>
    /// When true, causes the close image to be visible
    /// </summary>
    [DefaultValue(false)]
    [Browsable(true)]
    public bool CloseVisible
    {
      get
      {
        return this.closeIcon.Visible;
      }
      set
      {
        this.closeIcon.Visible = value;
      }
    }

    /// <summary>
    /// When true, causes the fix it button to be visible
    /// </summary>
    [DefaultValue(false)]
    [Browsable(true)]
    public bool FixItVisible
    {
      get
      {
        return this.buttonFixIt.Visible;
      }
      set
      {
        this.buttonFixIt.Visible = value;
      }
    }

    /// <summary>
    /// When true, the control is brought to the top of its parent's z-order when it is shown
    /// </summary>
    [DefaultValue(false)]
    [Browsable(true)]
    public bool AllowUpdateZOrder
    {
      // Auto-property, so it is false unless set; updateControlZOrder does nothing while it is
      // false.
      get;
      set;
    }

    /// <summary>
    /// The color for the back background when the mouse is hovering over the message and the type of message
    /// is informational
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.Highlight")]
    [Browsable(true)]
    public System.Drawing.Color HighlightBackColorInformation
    {
      get
      {
        return this.m_highlightBackColorInformation;
      }
      set
      {
        this.m_highlightBackColorInformation = value;
      }
    }

    /// <summary>
    /// The color for the back background when the mouse is hovering over the message and the type of message
    /// is warning
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.Highlight")]
    [Browsable(true)]
    public System.Drawing.Color HighlightBackColorWarning
    {
      get
      {
        return this.m_highlightBackColorWarning;
      }
      set
      {
        this.m_highlightBackColorWarning = value;
      }
    }

    /// <summary>
    /// The color for the back background when the mouse is hovering over the message and the type of message
    /// is error
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.Highlight")]
    [Browsable(true)]
    public System.Drawing.Color HighlightBackColorError
    {
      get
      {
        return this.m_highlightBackColorError;
      }
      set
      {
        this.m_highlightBackColorError = value;
      }
    }

    /// <summary>
    /// The color for the fore ground when the mouse is hovering over the message and the type of message
    /// is informational
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.ActiveCaptionTex")]
    [Browsable(true)]
    public System.Drawing.Color HighlightForeColorInformation
    {
      get
      {
        return this.m_hightlightForeColorInformation;
      }
      set
      {
        this.m_hightlightForeColorInformation = value;
      }
    }

    /// <summary>
    /// The color for the fore ground when the mouse is hovering over the message and the type of message
    /// is warning
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.ActiveCaptionText")]
    [Browsable(true)]
    public System.Drawing.Color HighlightForeColorWarning
    {
      get
      {
        return this.m_highlightForeColorWarning;
      }
      set
      {
        this.m_highlightForeColorWarning = value;
      }
    }

    /// <summary>
    /// The color for the fore ground when the mouse is hovering over the message and the type of message
    /// is error
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.ActiveCaptionText")]
    [Browsable(true)]
    public System.Drawing.Color HighlightForeColorError
    {
      get
      {
        return this.m_highlightForeColorError;
      }
      set
      {
        this.m_highlightForeColorError = value;
      }
    }

    /// <summary>
    /// The color of the link text when the mouse is highlighing over the message
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.ActiveCaptionText")]
    [Browsable(true)]
    public System.Drawing.Color HighlightLinkLabelColor
    {
      get
      {
        return this.m_hightlightLinkLabelColor;
      }
      set
      {
        this.m_hightlightLinkLabelColor = value;
      }
    }

    /// <summary>
    /// The back color when the mouse is not over the message
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.Info")]
    [Browsable(true)]
    public System.Drawing.Color NormalBackColor
    {
      get
      {
        return this.m_normalBackColor;
      }
      set
      {
        this.m_normalBackColor = value;
      }
    }

    /// <summary>
    /// The color for the link text normally
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(Color), "System.Color.White")]
    public System.Drawing.Color NormalLinkLabelColor
    {
      get
      {
        return this.m_normalLinkLabelColor;
      }
      set
      {
        this.m_normalLinkLabelColor = value;
      }
    }

    /// <summary>
    /// The fore color when the mouse is not over the message
    /// </summary>
    [DefaultValue(typeof(Color), "System.Drawing.SystemColors.ControlText")]
    [Browsable(true)]
    public System.Drawing.Color NormalForeColor
    {
      get
      {
        return this.m_normalForeColor;
      }
      set
      {
        this.m_normalForeColor = value;
      }
    }

    /// <summary>
    /// The color that is shown when Information mode is shown
    /// </summary>
    [DefaultValue(typeof(Color), "System.Color.White")]
    [Browsable(true)]
    public System.Drawing.Color InformationBackColor
    {
      get
      {
        return this.m_informationBackColor;
      }
      set
      {
        this.m_informationBackColor = value;
      }
    }

    /// <summary>
    /// The color that is shown when Warning mode is shown
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(Color), "System.Color.Yellow")]
    public System.Drawing.Color WarningBackColor
    {
      get
      {
        return this.m_warningBackColor;
      }
      set
      {
        this.m_warningBackColor = value;
      }
    }

    /// <summary>
    /// The color that is shown when Error mode is shown
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(Color), "System.Color.Red")]
    public System.Drawing.Color ErrorBackColor
    {
      get
      {
        return this.m_errorBackColor;
      }
      set
      {
        this.m_errorBackColor = value;
      }
    }

    /// <summary>
    /// Returns the current severity of the displayed message
    /// </summary>
    [Browsable(false)]
    public InformationBarMessageSeverity MessageSeverity
    {
      get
      {
        return this.m_messageSeverity;
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Show a message with the error message severity
    /// </summary>
    public void ShowErrorMessage(string message)
    {
      this.showMessage(message, InformationBarMessageSeverity.Error);
    }
    /// <summary>
    /// Show a message with the information message severity
    /// </summary>
    public void ShowInformationMessage(string message)
    {
      this.showMessage(message, InformationBarMessageSeverity.Information);
    }
    /// <summary>
    /// Show a message with the warning message severity
    /// </summary>
    public void ShowWarningMessage(string message)
    {
      this.showMessage(message, InformationBarMessageSeverity.Warning);
    }

    /// <summary>
    /// Show the message that Message holds (set in the designer or before), at the current severity
    /// </summary>
    public void ShowMessage()
    {
      this.showMessage(this.Message, this.m_messageSeverity);
    }
    /// <summary>
    /// Hide the message
    /// </summary>
    public void HideMessage()
    {
      // Marshals to the UI thread. Invoke blocks the caller until the control is hidden.
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(HideMessage));
        return;
      }
      this.Visible = false;
      if (this.Parent != null)
      {
        // Repaints the parent so the area the bar covered is redrawn straight away.
        this.Parent.Refresh();
      }
    }
    #endregion Public methods

    #region Disposing
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }


    #endregion

    #region Private methods

    /// <summary>
    /// Not marshalled, unlike HideMessage, so it must be called on the UI thread.
    /// </summary>
    private void showMessage(string message, InformationBarMessageSeverity messageSeverity)
    {
      // Raised before the severity and text change, so handlers still see the previous
      // MessageSeverity and Message.
      if (this.BeforeShowMessage != null)
      {
        this.BeforeShowMessage(this, EventArgs.Empty);
      }
      this.m_messageSeverity = messageSeverity;
      Image previousImage = this.m_severityImage;
      switch (this.m_messageSeverity)
      {
        case InformationBarMessageSeverity.Information:
          // Resources are read with "as Bitmap". A missing or non-bitmap entry gives null, and the
          // bar then shows no icon.
          this.iconImage.Image = this.resources.GetObject("informationImage.Image") as Bitmap;
          this.BackColor = this.m_informationBackColor;
          break;
        case InformationBarMessageSeverity.Warning:
          this.iconImage.Image = this.resources.GetObject("warningImage.Image") as Bitmap;
          this.BackColor = this.m_warningBackColor;
          break;
        case InformationBarMessageSeverity.Error:
          this.iconImage.Image = this.resources.GetObject("errorImage.Image") as Bitmap;
          this.BackColor = this.m_errorBackColor;
          break;
        // Any value outside the three known severities is displayed as Information.
        default:
          this.iconImage.Image = this.resources.GetObject("informationImage.Image") as Bitmap;
          this.BackColor = this.m_informationBackColor;
          break;
      }
      this.m_severityImage = this.iconImage.Image;
      if (previousImage != null)
      {
        previousImage.Dispose();
      }
      this.label_Message.Text = message;
      // The whole message is a single link; an empty message gives a zero-length link area.
      this.label_Message.LinkArea = new LinkArea(0, this.label_Message.Text.Length);
      this.LinkEnabled = this.m_linkEnabled;
      //if the prefered size of the text label is greater than the label size, then the text is overflowing
      bool overflowed = (label_Message.PreferredSize.Height > label_Message.ClientRectangle.Height)
                        ||
                        (label_Message.PreferredSize.Width > label_Message.ClientRectangle.Width);

      // Null removes the tooltip, so a message that now fits does not keep an earlier message's
      // tooltip.
      this.mOverflowToolTip.SetToolTip(this.label_Message, overflowed ? message : null);
      // Z-order is only updated when the bar goes from hidden to shown; re-showing while visible
      // just swaps content.
      if (!this.Visible)
      {
        this.Visible = true;
        updateControlZOrder();
      }
    }

    private void updateControlZOrder()
    {
      if (this.AllowUpdateZOrder)
      {
        try
        {
          // This is the last child index. In WinForms docking, that control is laid out first, so
          // a Top-docked bar takes the outermost edge above other top-docked siblings.
          this.Parent.Controls.SetChildIndex(this, this.Parent.Controls.Count - 1);
          this.UpdateZOrder();
          this.Parent.Invalidate();
          this.Invalidate();
        }
        catch (Exception)
        {
        }
      }
    }

    private void showHighlighted()
    {
      switch (this.m_messageSeverity)
      {
        case InformationBarMessageSeverity.Information:
          this.BackColor = this.m_highlightBackColorInformation;
          this.ForeColor = this.m_hightlightForeColorInformation;
          break;
        case InformationBarMessageSeverity.Warning:
          this.BackColor = this.m_highlightBackColorWarning;
          this.ForeColor = this.m_highlightForeColorWarning;
          break;
        case InformationBarMessageSeverity.Error:
          this.BackColor = this.m_highlightBackColorError;
          this.ForeColor = this.m_highlightForeColorError;
          break;
        default:
          this.BackColor = this.m_highlightBackColorInformation;
          this.ForeColor = this.m_hightlightForeColorInformation;
          break;
      }
      // LinkLabel draws link text with LinkColor, not ForeColor. Because the whole message is a
      // link, this colour is what the text shows.
      this.label_Message.LinkColor = this.m_hightlightLinkLabelColor;
    }

    private void showNormal()
    {
      // This is applied for every severity, so after the mouse leaves, the severity back colour
      // set by showMessage stays replaced until the next showMessage.
      this.BackColor = this.m_normalBackColor;
      this.ForeColor = this.m_normalForeColor;
      this.label_Message.LinkColor = this.m_normalLinkLabelColor;
    }

    #endregion

    #region control event handlers
    private void control_MouseEnter(object sender, EventArgs e)
    {
      this.showHighlighted();
      // Re-raises on the user control itself so subscribers see enter and leave when the mouse is
      // over the child controls.
      this.OnMouseEnter(e);
    }

    private void control_MouseLeave(object sender, EventArgs e)
    {
      this.showNormal();
      this.OnMouseLeave(e);
    }
    private void control_MouseHover(object sender, EventArgs e)
    {
      this.OnMouseHover(e);
    }

    private void closeIcon_Click(object sender, EventArgs e)
    {
      // Only hides the bar. No event is raised and the parent is not refreshed, unlike
      // HideMessage.
      this.Visible = false;
    }
    private void closeIcon_MouseDown(object sender, MouseEventArgs e)
    {
      PictureBox pic = (PictureBox)sender;
      // An alpha of 76 out of 255, about 30% opacity, tints the icon over the bar colour; pressing
      // uses the darker system colour.
      pic.BackColor = System.Drawing.Color.FromArgb(76, System.Drawing.SystemColors.ControlDark);
    }
    private void closeIcon_MouseEnter(object sender, EventArgs e)
    {
      PictureBox pic = (PictureBox)sender;
      pic.BackColor = System.Drawing.Color.FromArgb(76, System.Drawing.SystemColors.ControlLight);
      // Keeps the bar highlighted while the mouse is over the close icon, which has its own enter
      // and leave handlers.
      this.showHighlighted();
    }
    private void closeIcon_MouseLeave(object sender, EventArgs e)
    {
      PictureBox pic = (PictureBox)sender;
      pic.BackColor = System.Drawing.Color.Transparent;
      this.showNormal();
    }
    private void closeIcon_MouseUp(object sender, MouseEventArgs e)
    {
      PictureBox pic = (PictureBox)sender;
      // Returns to the hover tint, not transparent, because the mouse is still over the icon.
      pic.BackColor = System.Drawing.Color.FromArgb(76, System.Drawing.SystemColors.ControlLight);
    }


    #endregion

    private void buttonFixIt_Click(object sender, System.EventArgs e)
    {
      if (this.FixItClickedEvent != null)
      {
        // The sender is this control, not the button; the button's event args are passed through.
        this.FixItClickedEvent(this, e);
      }
    }

    private void label_Message_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (this.m_messageClickRaised)
      {
        // The Click handler already raised the event for this mouse click.
        this.m_messageClickRaised = false;
        return;
      }
      if (this.MessageLinkClickedEvent != null)
      {
        this.MessageLinkClickedEvent(this, new InformationBarMessageLinkClickedEventArgs(e));
      }
    }

    private void label_Message_Click(object sender, EventArgs e)
    {
      // A click anywhere on the label goes through the link-click path as a left-button click,
      // with the first link or null when the label has none.
      if (!this.m_linkEnabled)
      {
        return;
      }
      label_Message_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(label_Message.Links.Count > 0 ? label_Message.Links[0] : null, MouseButtons.Left));
      this.m_messageClickRaised = true;
    }

    private void label_Message_MouseDown(object sender, MouseEventArgs e)
    {
      // Cleared when a click starts, not when it ends: the label raises MouseUp before it raises
      // LinkClicked, and Click before both.
      this.m_messageClickRaised = false;
    }

    private void label_Message_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // A key press comes before the LinkClicked it may raise, so a click outside the link text
      // does not swallow a later keyboard click.
      this.m_messageClickRaised = false;
    }

    private void InformationDisplayControl_Load(object sender, EventArgs e)
    {
      // Covers bars that are already visible when loaded, since VisibleChanged may not fire for
      // them.
      this.updateControlZOrder();
    }

    private void InformationDisplayControl_VisibleChanged(object sender, EventArgs e)
    {
      // Only becoming visible reorders; hiding leaves the child order unchanged.
      if (this.Visible)
      {
        this.updateControlZOrder();
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationDisplayControl));
      this.panel_Main = new System.Windows.Forms.Panel();
      this.label_Message = new System.Windows.Forms.LinkLabel();
      this.iconImage = new System.Windows.Forms.PictureBox();
      this.closeIcon = new System.Windows.Forms.PictureBox();
      this.mOverflowToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.buttonFixIt = new System.Windows.Forms.Button();
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.mFixitToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.panel_Main.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.iconImage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.closeIcon)).BeginInit();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel_Main
      // 
      this.panel_Main.Controls.Add(this.label_Message);
      this.panel_Main.Controls.Add(this.iconImage);
      this.panel_Main.Controls.Add(this.closeIcon);
      resources.ApplyResources(this.panel_Main, "panel_Main");
      this.panel_Main.Name = "panel_Main";
      // 
      // label_Message
      // 
      resources.ApplyResources(this.label_Message, "label_Message");
      this.label_Message.AutoEllipsis = true;
      this.label_Message.DisabledLinkColor = System.Drawing.Color.Blue;
      this.label_Message.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
      this.label_Message.LinkColor = System.Drawing.Color.Blue;
      this.label_Message.Name = "label_Message";
      this.label_Message.TabStop = true;
      this.label_Message.UseCompatibleTextRendering = true;
      this.label_Message.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_Message_LinkClicked);
      this.label_Message.Click += new System.EventHandler(this.label_Message_Click);
      // 
      // iconImage
      // 
      resources.ApplyResources(this.iconImage, "iconImage");
      this.iconImage.Name = "iconImage";
      this.iconImage.TabStop = false;
      // 
      // closeIcon
      // 
      resources.ApplyResources(this.closeIcon, "closeIcon");
      this.closeIcon.BackColor = System.Drawing.Color.Transparent;
      this.closeIcon.Name = "closeIcon";
      this.closeIcon.TabStop = false;
      this.closeIcon.Click += new System.EventHandler(this.closeIcon_Click);
      this.closeIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.closeIcon_MouseDown);
      this.closeIcon.MouseEnter += new System.EventHandler(this.closeIcon_MouseEnter);
      this.closeIcon.MouseLeave += new System.EventHandler(this.closeIcon_MouseLeave);
      this.closeIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.closeIcon_MouseUp);
      // 
      // mOverflowToolTip
      // 
      this.mOverflowToolTip.AutoPopDelay = 10000;
      this.mOverflowToolTip.InitialDelay = 500;
      this.mOverflowToolTip.ReshowDelay = 100;
      // 
      // buttonFixIt
      // 
      resources.ApplyResources(this.buttonFixIt, "buttonFixIt");
      this.buttonFixIt.BackColor = System.Drawing.Color.Transparent;
      this.buttonFixIt.Name = "buttonFixIt";
      this.mOverflowToolTip.SetToolTip(this.buttonFixIt, resources.GetString("buttonFixIt.ToolTip"));
      this.mFixitToolTip.SetToolTip(this.buttonFixIt, resources.GetString("buttonFixIt.ToolTip1"));
      this.buttonFixIt.UseVisualStyleBackColor = false;
      this.buttonFixIt.Click += new System.EventHandler(this.buttonFixIt_Click);
      // 
      // tableLayoutPanel
      // 
      resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
      this.tableLayoutPanel.Controls.Add(this.buttonFixIt, 0, 0);
      this.tableLayoutPanel.Controls.Add(this.panel_Main, 1, 0);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      // 
      // InformationDisplayControl
      // 
      this.BackColor = System.Drawing.SystemColors.Info;
      this.Controls.Add(this.tableLayoutPanel);
      this.Name = "InformationDisplayControl";
      resources.ApplyResources(this, "$this");
      this.Load += new System.EventHandler(this.InformationDisplayControl_Load);
      this.VisibleChanged += new System.EventHandler(this.InformationDisplayControl_VisibleChanged);
      this.panel_Main.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.iconImage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.closeIcon)).EndInit();
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }	
}
