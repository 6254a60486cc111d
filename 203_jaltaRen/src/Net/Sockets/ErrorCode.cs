namespace jaltaRen.Net.Sockets
{
    /// <summary>
    /// Socket error codes as SocketException.ErrorCode gives them (the Windows Sockets numbers);
    /// -1 stands for a failure that is not a socket error. Other codes pass through uncast.
    /// </summary>
    public enum ErrorCode
    {
        NotASocketError = -1,
        ConnectionAborted = 10053,
        ConnectionResetByPeer = 10054,
        TimedOut = 10060
    }
}
