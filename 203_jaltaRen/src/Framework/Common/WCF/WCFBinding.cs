/*
 * Bit flags naming WCF binding kinds; each is a distinct power of two, so BasicHttpBinding |
 * NetTcpBinding is 33.
 */
using System;

namespace jaltaRen.Framework.Common.WCF
{
    [Flags]
    public enum WCFBinding
    {
        BasicHttpBinding = 1,
        CustomBinding = 2,
        MsmqBinding = 4,
        NetNamedPipeBinding = 8,
        NetPeerTcpBinding = 16,
        NetTcpBinding = 32,
        WebHttpBinding = 64,
        WSDualHttpBinding = 128,
        WSHttpBindingBase = 256,
        WSDuplexMsmq = 512,
    }
}
