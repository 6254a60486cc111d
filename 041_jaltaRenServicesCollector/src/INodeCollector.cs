/*
 * Contract for a node collector: connect, disconnect, check whether connected, and collect.
 */
namespace jaltaRen.Services.Collector {
    public interface INodeCollector {
        void Connect();
        void Disconnect();
        bool IsConnected();
        void Collect();
    }
}
