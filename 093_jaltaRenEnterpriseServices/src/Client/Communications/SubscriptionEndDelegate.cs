/*
 * Handler signature for the end of a subscription, taking the sender and its ReceivedEventArgs.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    public delegate void SubscriptionEndDelegate(object sender, ReceivedEventArgs e);
}
