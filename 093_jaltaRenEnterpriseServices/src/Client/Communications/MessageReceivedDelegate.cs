/*
 * Handler signature for a received message, taking the sender and its ReceivedEventArgs.
 */
namespace jaltaRen.EnterpriseServices.Client.Communications
{
    public delegate void MessageReceivedDelegate(object sender, ReceivedEventArgs e);
}
