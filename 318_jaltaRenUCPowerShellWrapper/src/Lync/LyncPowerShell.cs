/*
 * Gives Lync wrapper objects a shared base over PowerShellBase. The base supplies a topology
 * refresh that runs Enable-CsTopology, raises OnRefreshTopology and logs the outcome. Derived
 * classes must supply Register, Remove, Save, Reload and IsRegistered.
 */
using System;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public abstract class LyncPowerShell : PowerShellBase, ILyncPowerShell
    {
        /// <summary>
        /// Event name tag passed into every LyncEventArgs this class raises.
        /// </summary>
        private string baseEventName = string.Empty;

        /// <summary>
        /// Trigger when topology need to be refreshed
        /// </summary>
        public event EventHandler<LyncEventArgs> OnRefreshTopology;

        public LyncPowerShell() { }
        /// <summary>
        /// Lets derived classes run their commands on a PowerShell connection supplied by the
        /// caller.
        /// </summary>
        public LyncPowerShell(System.Management.Automation.PowerShell psConnection) : base(psConnection) { }

        #region ILyncPowerShell implmentation

        /// <summary>
        /// On success the event is raised with the command only. On CmdletInvocationException it is
        /// raised with the exception, which is logged and not rethrown. Any other exception is
        /// logged and rethrown without raising the event.
        /// </summary>
        public virtual void RefreshTopology()
        {
            string psCommand = string.Format("Enable-CsTopology");
            baseEventName = "Base:OnRefreshTopology";
            try
            {
                //Execute Power Shell
                ExecutePowerShellCommand(psCommand);

                //Raise Event
                LyncEventArgs eArgs = new LyncEventArgs(psCommand, baseEventName);
                TriggerEvent(OnRefreshTopology, this, eArgs);

                Logger.Log(Level.Information, logHeader, string.Format("Successfully refreshed topology."));
            }
            catch (System.Management.Automation.CmdletInvocationException ex)
            {
                LyncEventArgs eArgs = new LyncEventArgs(psCommand, ex, baseEventName);
                TriggerEvent(OnRefreshTopology, this, eArgs);

                Logger.Log(Level.Error, logHeader, string.Format("ComdletInvocationException: Failed to refresh topology. Error: [{0}]. Check if the CentralManagement Store is accessible.", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, string.Format("Failed to refresh topology. Error: [{0}].", ex.ToString()));
                // Rethrow keeping the original stack trace.
                throw;
            }
        }

        #endregion

        #region ILyncPowerShell

        public abstract void Register();

        public abstract void Remove();

        public abstract void Save();

        public abstract void Reload();

        public abstract bool IsRegistered();
        #endregion

    }
}
