/*
 * Decides whether a task may run: it needs an authenticated identity and then a connected realtime
 * client, and returns false with a message naming the check that failed, leaving the message null
 * on success.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
    public class MonitorTaskValidator : ITaskValidator
    {
        #region ITaskValidator Members

        public bool ValidateTask(string taskName, out string message)
        {
            message = null;
            bool lCanRun = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().IsAuthenticated;

            if(lCanRun)
            {
                // The connection is tested only after authentication passes, so an unauthenticated
                // user gets the authentication message even when the client is also disconnected.
                lCanRun = RealTimeFactory.GetRealtimeClient().IsConnected;
                if (!lCanRun)
                {
                    message = Strings.CANT_CONNECT_REALTIME;
                }
            }
            else
            {
                message = Strings.NOT_AUTHENTICATED;
            }

            return lCanRun;
        }

        #endregion
    }
}
