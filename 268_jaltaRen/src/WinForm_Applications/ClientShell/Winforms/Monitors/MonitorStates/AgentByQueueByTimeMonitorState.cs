/*
 * Holds serializable monitor state for an agent-state view that is narrowed to one queue. Every
 * constructor forwards its arguments unchanged to AgentStateMonitorState. The only added behavior
 * turns a device selection into the key of a single queue, which it looks up through DeviceData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Common;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates
{
	[Serializable]
    public class AgentByQueueByTimeMonitorState : AgentStateMonitorState
	{
        #region Constructors
        public AgentByQueueByTimeMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

		/// <summary>
		/// The serialization formatter calls this constructor. It adds no fields, so the base
		/// restores all of the state.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter=true )]
        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		protected AgentByQueueByTimeMonitorState(SerializationInfo si, StreamingContext context)
            : base( si, context )
        {
		}

		public AgentByQueueByTimeMonitorState()
        {
        }

        public AgentByQueueByTimeMonitorState( Guid taskId )
            : base( taskId )
        {
        }

        public AgentByQueueByTimeMonitorState( Guid taskId, string navGraph )
            : base( taskId, navGraph )
        {
        }

        public AgentByQueueByTimeMonitorState( Guid taskId, string navGraph, string currentView )
            : base( taskId, navGraph, currentView )
        {
        }

        public AgentByQueueByTimeMonitorState( Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence )
            : base( taskId, navigationGraph, currentView, navigateValue, statePersistence )
        {
        }
        #endregion Constructors


        /// <summary>
        /// Maps the selected devices to their queues and returns a list that holds at most one key,
        /// the Pkey of the first queue found. If the selection resolves to three queues, the result
        /// has one entry. If it resolves to none, the result is an empty list, not null.
        /// </summary>
        public override IList<Guid> FilterSelectedDevices( IList<Guid> aSelectedDevices )
        {
            var retVal = new List<Guid>();

            var queues = DeviceData.GetQueuesFor(aSelectedDevices);
            if (queues.Any())
            {
                retVal.Add(queues.First().Pkey);
            }

            return retVal;
        }
    }
}
