using System;
using System.Net.NetworkInformation;

using Csla;

using jaltaRen.Framework.Common;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class PingCommand : CommandBase
    {
        public PingCommand(string ipAddress)
        {
            IPAddress = ipAddress;
        }

        public IPStatus IPStatus { get; set; }
        public string IPAddress { get; set; }

        /// <summary>
        /// On an exception it is logged and IPStatus is set to Unknown, so callers
        /// can tell failure from that status.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            Ping ping = new Ping();
            try
            {
                PingReply pr = ping.Send(IPAddress);
                IPStatus = pr.Status;
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
                IPStatus = IPStatus.Unknown;
            }
            finally
            {
                ping.Dispose();
            }
        }
    }
}
