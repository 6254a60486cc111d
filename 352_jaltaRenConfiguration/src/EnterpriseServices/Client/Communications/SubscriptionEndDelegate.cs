namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
  /// <summary>
  /// Represents the method that handles a jaltaRen Subscription End (unsolicited unsubscribe via service) event.
  /// </summary>
  /// <param name="sender">The object where the event handler is attached.</param>
  /// <param name="args">A <see cref="ReceivedEventArgs"/> that contains the event data.</param>
  public delegate void SubscriptionEndDelegate(object sender, ReceivedEventArgs args);
}
