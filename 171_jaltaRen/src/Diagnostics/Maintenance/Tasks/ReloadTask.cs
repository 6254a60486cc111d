/*
 * Asks listening components to reload their configuration by firing a remote configuration-changed
 * event that carries the name of the server configuration element, after first raising a status
 * event with no message text. A failure in the status handler or while firing the event is logged
 * as an error and not rethrown, so the caller always sees Process return normally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    class ReloadTask : ITask
    {
        public List<TaskParameter> Parameters { get; set; }

        public void Process()
        {

            try
            {
                this.RaiseStatusChange();

                Logger.Log(Level.Info, "Firing Reload Config Event");

                RemoteEvent _re = new RemoteEvent("http://www.jaltaren.com/events/configurationdatachanged.evt");
                _re.Fire(new Message(jaltaRen.Lookup.ConfigurationElement.Server.ToString()));
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Firing Reload Config Event Failed. {0}", e);
            }

        }

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        private void RaiseStatusChange()
        {
            if (this.TaskProgressStatus != null)
            {
                // Raised with an empty TaskStatusEventArgs, so subscribers receive no status text
                // from this task.
                this.TaskProgressStatus(this, new TaskStatusEventArgs());
            }
        }
    }
}
