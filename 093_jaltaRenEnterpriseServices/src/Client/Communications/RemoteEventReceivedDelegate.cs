/*
 * Handler signature for a received remote event, taking the sender and its ReceivedEventArgs.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    public delegate void RemoteEventReceivedDelegate(object sender, ReceivedEventArgs e);
}
