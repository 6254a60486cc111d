/*
 * Connection states reported by IChatProxy.State; the default zero is Unknown, which is distinct
 * from Disconnected.
 */
namespace jaltaRen.Ccmwa;

public enum ChatProxyState
{
    Unknown = 0,

    Disconnected = 1,

    Connecting = 2,

    Connected = 3
}
