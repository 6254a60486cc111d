namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
  /// <summary>
  /// Represents the method that handles a JaltaRenMC Message Received (single message received) event.
  /// </summary>
  /// <param name="sender">The object where the event handler is attached.</param>
  /// <param name="args">A <see cref="ReceivedEventArgs"/> that contains the event data.</param>
  public delegate void MessageReceivedDelegate(object sender, ReceivedEventArgs args);
}
