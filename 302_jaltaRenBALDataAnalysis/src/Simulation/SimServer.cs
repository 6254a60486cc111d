using jaltaRen.Net.Sockets;

namespace jaltaRen.BAL.DataAnalysis.Simulation
{
    /// <summary>
    /// Server specific for simulation.
    /// </summary>
    public class SimServer : BaseServer<string>
    {
        /// <summary>
        /// Out-buffer size handed to every SimClient that connects.
        /// </summary>
        private const int OUT_BUFFER_SIZE = 19;

        /// <summary>
        /// Creates new client
        /// </summary>
        /// <param name="clientHandler">Async socket handler for client</param>
        protected override void OnClientConnected(ClientHandler clientHandler)
        {
            base.OnClientConnected (clientHandler);
            // Clients are stored by socket handle so that Broadcast can reach every one of them.
            m_clients.Add(clientHandler.Handle, new SimClient (clientHandler, OUT_BUFFER_SIZE));
        }
    }
}
