/*
 * Delegate type that delivers a sender and DeviceEventQueueArgs to subscribers.
 */
namespace ObveRa
{
    public delegate void NewItemEventHandler(object sender, DeviceEventQueueArgs e);
}
