/*
 * Declares ACD event codes plus two ways of describing an idle agent's Dnd and Mkb state:
 * combinable bits and single enumerated choices.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Acd
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting or reordering one
    /// shifts every later value.
    /// </summary>
    public enum AcdFunctionCode
    {
        AgentLogin,
        AgentLogout,
        AgentSetDnd,
        AgentRemoveDnd,
        AgentSetMakeBusy,
        AgentRemoveMakeBusy,
        AgentAnswerAcd,
        AgentAnswerPersonal,
        AgentOutbound,
        AgentIdle,
        AgentStartWorkTimer,
        AgentRemoveWorkTimer,
        Hold,
        HoldRetrieve,
        HoldAbandon,
        QueueStatistics,
        Time,
        RingingAcd,
        QueueSetDnd,
        QueueRemoveDnd,
        QueueSetDndRequest,
        QueueRemoteDndRequest,
        AgentLoginRequest,
        AgentLogoutRequest,
        AgentSetMakeBusyRequest,
        AgentRemoveMakeBusyRequest,
        AgentSetDndRequest,
        AgentRemoveDndRequest,
        CallControlEvent,
        AgentCancelTimerRequest,
        AgentJoinGroupRequest,
        AgentLeaveGroupRequest,
        AgentJoinAllGroupsRequest,
        AgentLeaveAllGroupsRequest,
    }
    /// <summary>
    /// Dnd and Mkb combine bitwise; both set gives 0x0003.
    /// </summary>
    [Flags]
    public enum IdleModifierFlag : int
    {
        Dnd = 0x0001,
        Mkb = 0x0002
    }
    /// <summary>
    /// These are plain values, not flags: MkbSet equals Dnd|Mkb numerically (0x0003) yet means only
    /// Mkb.
    /// </summary>
    public enum IdleAgentModifier
    {
        Unknown = 0x0000,
        NoDndOrMkbSet = 0x0001,
        DndSet = 0x0002,
        MkbSet = 0x0003,
        MkbAndDndSet = 0x0004
    }
}
