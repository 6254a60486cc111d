namespace jaltaRen.Windows.Forms.Controls
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Raised when the link in an InformationDisplayControl's message is clicked; carries the
  /// label's own link-click arguments.
  /// </summary>
  public class InformationBarMessageLinkClickedEventArgs : EventArgs
  {
    public InformationBarMessageLinkClickedEventArgs(LinkLabelLinkClickedEventArgs linkClickedEventArgs)
    {
      this.LinkClickedEventArgs = linkClickedEventArgs;
    }

    public LinkLabelLinkClickedEventArgs LinkClickedEventArgs { get; private set; }

    /// <summary>The clicked link; null when the message has none.</summary>
    public LinkLabel.Link Link
    {
      get { return this.LinkClickedEventArgs == null ? null : this.LinkClickedEventArgs.Link; }
    }
  }
}
