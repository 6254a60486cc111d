using System;

namespace jaltaRen.Ccmwa;

/// <summary>
/// Where a chat proxy connects: the base address of the Ccmwa chat server.
/// </summary>
public class ChatProxyConfig
{
    public ChatProxyConfig(Uri baseAddress)
    {
        this.BaseAddress = baseAddress;
    }

    public Uri BaseAddress { get; }
}
