/*
 * Holds the task contract members of CheckFileTask, which is declared partial: the parameter list,
 * the TaskProgressStatus event and a helper that raises it, plus a static list of four collection
 * types.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    internal partial class CheckFileTask : ITask
    {
        /// <summary>
        /// Because the field is static and read-only, every instance shares this one list. The
        /// reference cannot be reassigned, but the List itself can still be changed.
        /// </summary>
        private static readonly List<Type> mColList = new List<Type>() { typeof(SongCollection), typeof(CallflowCollection), typeof(SubroutineCollection), typeof(PromptMemberCollection) };

        #region Constructors
        #endregion ~ Constructors

        #region ITask Members

        #region Events
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        #endregion ~ Events

        #region Properties
        public List<TaskParameter> Parameters
        {
            get;
            set;
        }
        #endregion ~ Properties

        #region Methods
        #endregion ~ Methods
        #endregion

        /// <summary>
        /// Raises the event with an argument-less TaskStatusEventArgs and logs nothing; with no
        /// handler attached the call does nothing.
        /// </summary>
        private void RaiseStatusChange()
        {
            if (TaskProgressStatus != null)
            {
                TaskProgressStatus(this, new TaskStatusEventArgs());
            }
        }
    }
}
