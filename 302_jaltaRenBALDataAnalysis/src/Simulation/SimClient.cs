using System;
using jaltaRen.Net.Sockets;

namespace jaltaRen.BAL.DataAnalysis.Simulation
{
    /// <summary>
    /// Client specific for simulation.
    /// </summary>
    public class SimClient : BaseClient<String>
    {
        /// <summary>
        /// Initializes client with client_handler and out_buffer_size for <see cref="jaltaRen.Net.Sockets.BaseClient"/>.
        /// </summary>
        /// <param name="clientHandler">Async socket hanlder <see cref="jaltaRen.Net.Sockets.ClientHandler"/></param>
        /// <param name="outBufferSize">Buffer size for blocks of data</param>
        public SimClient(ClientHandler clientHandler, int outBufferSize) :
            base (clientHandler, outBufferSize)
        {
        }
    }
}
