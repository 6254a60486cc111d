/*
 * Event data naming a process to restart. It is marked for both binary and data-contract
 * serialization, and ProcessName is its only data member.
 */
using System;
using jaltaRen.EnterpriseServices.Scheduling.Types;
using System.Runtime.Serialization;

namespace jaltaRen.EnterpriseServices.Management.Types
{
    [Serializable()]
    [DataContract()]
    public class RestartProcessEventArgs : EventArgs
    {
        #region Fields
        private string m_processName;
        #endregion
        #region Class Constructor
        /// <summary>
        /// Serializers need this parameterless form; ProcessName stays null until set.
        /// </summary>
        public RestartProcessEventArgs()
        {

        }
        public RestartProcessEventArgs(string processName)
        {
            this.m_processName = processName;
        }
        #endregion
        #region Properties

        [DataMember()]
        public string ProcessName
        {
            get { return this.m_processName; }
            set { this.m_processName = value; }
        }
        #endregion
    }
}
