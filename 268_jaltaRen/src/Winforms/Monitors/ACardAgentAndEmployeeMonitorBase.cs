using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using jaltaRen.CCS.Data;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Card monitor base for agent cards; every member reads through CardMonitorState, so that
    /// state must be an AgentStateMonitorState or the cast throws InvalidCastException on first
    /// use.
    /// </summary>
    public class ACardAgentMonitorBase : ACardMonitorBase
    {
        public AgentStateMonitorState AgentStateMonitorState
        {
            // Hard cast, not "as": a mismatched state fails loudly here instead of surfacing later
            // as a null reference.
            get { return (AgentStateMonitorState) CardMonitorState; }
        }

        /// <summary>
        /// This flag affects the processing the MonitorPacketDataSet.  When
        /// a new data for a card is received a 'dispatch' is invoked on all
        /// ACardMonitors.  If this flag is set to true, then the dispatch results
        /// will always invoke a 'Refresh' on the CardMonitor, even if the 'frequency'
        /// property has not expired.
        /// 
        /// This could used within monitor forms that used the .IsResilient flag to
        /// ensure that the monitor will remain resilent (i.e it will process all the
        /// data it was sent).
        /// </summary>
        public override bool IsResilient { get { return AgentStateMonitorState.IsResilient; } }

        /// <summary>
        /// A Dictionary of integers describing why an agent's state maybe red.
        /// </summary>
        public override IDictionary Alarms { get { return AgentStateMonitorState.Alarms; } }
              

        /// <summary>
        /// Found the monitor state row for the associated Monitor
        /// </summary>
        /// <param name="aRow"></param>
        public override DataRow StateData(int aRow)
        { return AgentStateMonitorState.DeviceData.AgentState[aRow]; }


        /// <summary>
        /// Find an AgentState row with the associated MonitorState primary key.
        /// </summary>
        /// <param name="aPkey"></param>
        /// <returns></returns>
        public override DataRow FindRowBy( Guid aPkey )
        { return AgentStateMonitorState.DeviceData.AgentState.FindByPkey( aPkey ); }

        /// <summary>
        /// Shared properties are resolved by the agent monitor state; the flag is passed through
        /// unchanged, so its scoping rule lives there, not in this card.
        /// </summary>
        public override object GetSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
        {
            return AgentStateMonitorState.GetSharedProperty(aPropertyName, aIsGlobalToAllTypes);
        }

    }


    /// <summary>
    /// Employee counterpart of ACardAgentMonitorBase; same contract, but CardMonitorState must be
    /// an EmployeeStateMonitorState and rows come from the EmployeeState table.
    /// </summary>
    public class ACardEmployeeMonitorBase : ACardMonitorBase
    {
        public EmployeeStateMonitorState EmployeeStateMonitorState
        {
            // Throws InvalidCastException if the base state is of another type, e.g. an agent
            // state attached to an employee card.
            get { return (EmployeeStateMonitorState)CardMonitorState; }
        }

        /// <summary>
        /// A Dictionary of integers describing why an employee's state maybe red.
        /// </summary>
        public override IDictionary Alarms { get { return EmployeeStateMonitorState.Alarms; } }

        /// <summary>
        /// This flag affects the processing the MonitorPacketDataSet.  When
        /// a new data for a card is received a 'dispatch' is invoked on all
        /// ACardMonitors.  If this flag is set to true, then the dispatch results
        /// will always invoke a 'Refresh' on the CardMonitor, even if the 'frequency'
        /// property has not expired.
        /// 
        /// This could used within monitor forms that used the .IsResilient flag to
        /// ensure that the monitor will remain resilent (i.e it will process all the
        /// data it was sent).
        /// </summary>
        public override bool IsResilient { get { return EmployeeStateMonitorState.IsResilient; } }

        /// <summary>
        /// Found the monitor state row for the associated Monitor
        /// </summary>
        /// <param name="aRow"></param>
        /// <returns></returns>
        public override DataRow StateData(int aRow)
        { return EmployeeStateMonitorState.DeviceData.EmployeeState[aRow]; }


        /// <summary>
        /// Find a MonitorState with the associated MonitorState primary key.
        /// </summary>
        /// <param name="aPkey"></param>
        /// <returns></returns>
        public override DataRow FindRowBy(Guid aPkey)
        { return EmployeeStateMonitorState.DeviceData.EmployeeState.FindByPkey(aPkey); }

        /// <summary>
        /// Delegates to the employee state's own GetSharedProperty, so agent and employee cards
        /// keep separate property sets even under the same name.
        /// </summary>
        public override object GetSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
        {
            return EmployeeStateMonitorState.GetSharedProperty(aPropertyName, aIsGlobalToAllTypes);
        }
    }
}
