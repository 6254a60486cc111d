/*
 * Serializable grid monitor state for the current state of extensions. It displays voice
 * extensions, allows both voice extensions and ports to be selected, and supplies an
 * ExtensionStateMonitorHelper for the grid. GetView builds a data view over the ExtensionNow table
 * in DeviceData for the devices the base state reports as displayed. The constructors only forward
 * to GridMonitorState, and the protected one is used when the state is deserialized.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Runtime.Serialization;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.Configuration;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates
{
    [Serializable]
    public class ExtensionNowMonitorState : GridMonitorState
    {
        #region Constructors
        public ExtensionNowMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        public ExtensionNowMonitorState()
        {
        }

        public ExtensionNowMonitorState(Guid taskId)
            : base(taskId)
        {
        }

        public ExtensionNowMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        public ExtensionNowMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public ExtensionNowMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }
        #endregion Constructors

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected ExtensionNowMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }

        /// <summary>
        /// Each read creates a new ExtensionStateMonitorHelper, so no helper instance is shared
        /// between reads.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return new ExtensionStateMonitorHelper();
            }
        }

        public override DeviceTypes DisplayedDeviceType
        {
            get { return DeviceTypes.VoiceExtension; }
        }

        /// <summary>
        /// The displayed voice extension type comes first, then ports. A new list is returned on
        /// every read, so a caller that changes it does not affect later reads.
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
			get
			{
				return new List<DeviceTypes>
				{
					DisplayedDeviceType,
					jaltaRen.Lookup.DeviceTypes.Port
				};
			}
		}

        /// <summary>
        /// Gives CreateView the ExtensionNow table and a pair of its Pkey column with the keys from
        /// GetDisplayedDevices. The view therefore reflects the devices displayed at the moment of
        /// the call, not at construction.
        /// </summary>
        public DataView GetView()
        {
            return jaltaRen.Application.Data.Configuration.ApplicationDataUtil.CreateView(DeviceData.ExtensionNow, new Pair<DataColumn, IEnumerable<Guid>>(DeviceData.ExtensionNow.PkeyColumn, GetDisplayedDevices()));
        }
    }
}
