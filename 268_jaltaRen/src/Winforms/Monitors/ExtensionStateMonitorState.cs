using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Lookup;
using System.Runtime.Serialization;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// State of the extension card monitor. It shows extensions together with subs and adds the
    /// general business view setting.
    /// </summary>
    [Serializable]
    public class ExtensionStateMonitorState : CardMonitorState
    {
        /// <summary>
        /// This constant represents the key which will get persisted in the serialized data
        /// for general business view.
        /// </summary>
        private const string CARD_GENERAL_BUSINESS_VIEW = "GeneralBusinessView";

        /// <summary>
        /// This default value will be assigned as true when object created.
        /// But persisted value will be used when object created via deserialization
        /// </summary>
        private bool m_bGeneralBusinessView = true;

        public ExtensionStateMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
            // Reassignment needed only because this is the value used on first creation; saved
            // workspaces override it.
            m_bGeneralBusinessView = true;
        }

        /// <summary>
        /// deserialization consteructor
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
            SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected ExtensionStateMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
            // Workspaces saved without this key make GetBoolean throw. The default of true is then
            // used.
            try
            {
                m_bGeneralBusinessView = si.GetBoolean(CARD_GENERAL_BUSINESS_VIEW);
            }
            catch (Exception)
            {
                //eat the exception if the key can not be fetched from deserialized data
                //it means this is a new feature and will only be triggered when
                // deserializing alrady saved workspace
                //pass in the default value instead
                m_bGeneralBusinessView = true;
            }
        }

        public ExtensionStateMonitorState()
        {
        }

        public ExtensionStateMonitorState(Guid taskId) : base(taskId)
        {
        }

        public ExtensionStateMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        public ExtensionStateMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph,
            currentView)
        {
        }

        public ExtensionStateMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
            IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue,
            statePersistence)
        {
        }

        public override IMonitorHelper MonitorHelper
        {
            get { return new ExtensionStateMonitorHelper(); }
        }

        public override DeviceTypes DisplayedDeviceType
        {
            get { return DeviceTypes.VoiceExtension; }
        }

        public override System.Collections.Generic.IList<DeviceTypes> SelectedDeviceTypes
        {
            get { return new System.Collections.Generic.List<DeviceTypes> {DisplayedDeviceType, DeviceTypes.Sub}; }
        }

        public bool GeneralBusinessViewEnabled
        {
            get { return m_bGeneralBusinessView; }
            set { m_bGeneralBusinessView = value; }
        }

        /// <summary>
        /// Runs on the caller's thread, unlike the employee monitor, which marshals the update
        /// through Invoke.
        /// </summary>
        public void IMStateProvider_IMStateChanged(object sender,
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.IMStateChangedEventArgs e)
        {
            // update all the displayed extensions affected by this IM State change
            foreach (var devID in GetDisplayedDevices())
            {
                // Displayed devices that are not extensions, for example subs, have no row here
                // and are skipped.
                var extensionRow = DeviceData.ExtensionState.FindByPkey(devID);

                if (extensionRow != null)
                {
                    // check if the extension affectd is the same as this extensionRow
                    // or if it is linked to this extension via agent or employee
                    if (isExtDeviceLinkedToIMChange(extensionRow.Pkey, extensionRow.IsFKAgentNull() ? Guid.Empty : extensionRow.FKAgent, e.EmployeeID,
                        e.Extension == extensionRow.Reporting))
                        extensionRow.IMState = e.IMState;
                }
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key must match the one read in the deserialization constructor.
            info.AddValue(CARD_GENERAL_BUSINESS_VIEW, m_bGeneralBusinessView);
        }

        protected override string PrimaryTableName
        {
            get { return "tblConfig_Extension"; }
        }

        protected override string StateTableName
        {
            get { return "tblExtensionState"; }
        }

        /// <summary>
        /// The match is decided in this order: the agent linked to the extension, then a single
        /// employee member of the extension, then the reporting-number comparison.
        /// </summary>
        private bool isExtDeviceLinkedToIMChange(Guid extID, Guid agentID, Guid empID, bool areExtensionsSame)
        {
            if (agentID != Guid.Empty)
            {
                // When the agent has an employee, that answer is final, even if it does not match.
                var agentRow = DeviceData.tblConfig_Agent.FindByPkey(agentID);

                if (agentRow != null && !agentRow.IsFKEmployeeNull())
                    return empID == agentRow.tblConfig_EmployeeRow.Pkey;
            }

            // Assumes the extension exists in the configuration table. A missing row would throw
            // on the next line.
            var extRow = DeviceData.tblConfig_Extension.FindByPkey(extID);

            var empExtMemberRows = extRow.GettblConfig_EmployeeExtensionMembersRows();

            // An extension shared by several employees cannot be attributed to one of them, so
            // only a single member counts.
            if (empExtMemberRows != null && empExtMemberRows.Length == 1)
                return empID == empExtMemberRows[0].FKEmployee;

            //return default
            return areExtensionsSame;
        }
    }
}
