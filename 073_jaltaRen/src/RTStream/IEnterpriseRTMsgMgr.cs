/*
 * Declares the operations a real-time message manager must offer: handlers for device, MCC,
 * call-detail, annotation, alarm and data-link messages, lookups of per-media time data and
 * per-node stream and alarm data, client login authentication, agent logout, and injection of ACD
 * records or conversation events under a media key.
 */
using System;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.RTStream
{
    public interface IEnterpriseRTMsgMgr
    {
        /// <summary>
        /// The control handlers also receive the sender's client handle, machine IP and user name;
        /// the detail and alarm handlers get only the message.
        /// </summary>
        void OnDeviceCtrl(DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string userName);
        void OnMCCCtrl(MCCCtrlMsg msg, long clientHandle, string clientMachineIP, string userName);
        void OnMCCMessageDetails(ClientCallDetailMsg msg);
        void OnOffboardMessageDetails(ClientCallDetailMsg msg);
        void OnOffboardCallAnnotations(ClientCallAnnotationMsg msg);
        void OnClearAlarm(ClearAlarmMsg msg);
        void OnResetDataLink(ResetDataLinkMsg msg);
        void OnForceAlarm(ForceAlarmMsg msg);
        VoiceMediaServerTimeData GetTimeData(Guid mediaPkey);
        /// <summary>
        /// Stream statistics are keyed by node plus stream type, alarm data by node alone.
        /// </summary>
        IStreamStatsData GetStreamStats(int node, StreamType streamType);
        IAlarmData GetAlarmData(int node);
        RTServerReturnCode Authenticate(ClientLoginMsg aMsg);
        void LogoutMCCAgentsOnIgniteDisconnect(string userName);
        void LogoutOffBoardAgents(string userName);
        void LeaveAllRooms(string agentpkey, string conversationID);
        void OnSoftphoneClientMessage(SoftphoneClientMsg msg, jaltaRen.RTServer.RTClientProxy rtClientProxy);
        void OnSoftphoneClientDisconnected(jaltaRen.RTServer.RTClientProxy rtClientProxy);
        void InjectACDRecord(Guid media, string record);
        void InjectConversationEvent(Guid media, ConversationEvent evt);
    }
}
