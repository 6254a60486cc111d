/*
 * Declares the operations a collector needs from a CTI link: connection lifecycle, SIP node
 * loading, device monitoring, and call control by call ID and device.
 */
namespace jaltaRen.Services.Collector.CTI
{
    public interface ICTIConnection
    {
        void Connect();
        void Disconnect();
        void Pulse();
        void Dispose();

        bool IsConnected { get; }
        string ConnectionUri { get; }

        void LoadNode(SIPNode sipNode, bool updateNode);

        bool SetDeviceMonitor(CollectorDevice device);
        bool RemoveDeviceMonitor(CollectorDevice device);

        /// <summary>
        /// Call-control methods report their outcome as a CTIReturnCode rather than a bool.
        /// </summary>
        CTIReturnCode AnswerCall(int callID, string device);

        CTIReturnCode HoldCall(int callID, string device);
        CTIReturnCode RetrieveCall(int callID, string device);

        CTIReturnCode ClearCall(int callID, string device);
    }
}
