/*
 * Signature for handlers of global events carrying GlobalEventEventArgs.
 */
namespace jaltaRen.Framework.Common.EventBroker
{
    public delegate void GlobalEventHandler(object sender, GlobalEventEventArgs e);
}
