/*
 * Keeps global string-keyed maps of ports, layers and exit codes. AddPortKey registers a port in
 * the global port map and, when the port's media server is an IQMediaServer, in that server's own
 * port map as well. Null keys are ignored, and so is any key a map already holds.
 */
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class  IQDevices
    {
        public Dictionary<string, IQPort>      Ports { get; private set; }
        public Dictionary<string, IQLayer>     Layers { get; private set; }
        public Dictionary<string, IQExitCode>  ExitCodes { get; private set; }

        public IQDevices()
        {
            Ports = new Dictionary<string, IQPort>();
            Layers = new Dictionary<string, IQLayer>();
            ExitCodes = new Dictionary<string, IQExitCode>();
        }

        public void AddPortKey(IQPort port, string key)
        {
            if (key == null)
                return;

            // IQDevices has a public Dictionary list of ports for all servers.  
            // Server-specific lists are available via cast as IQMediaServer.
            if (!Ports.ContainsKey(key))
            {
                // The first port stored under a key is kept. A later port with the same key is
                // never stored in this map, and for the same server it is not stored in the server
                // map either.
                Ports.Add(key, port);
            }

            IQMediaServer imstemp = port.MediaServer as IQMediaServer;
            if (imstemp != null && !imstemp.Ports.ContainsKey(key))
            {
                imstemp.Ports.Add(key, port);
            }
        }
    }
}
