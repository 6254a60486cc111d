/*
 * Answers real-time server requests for the auditor through the enterprise message manager
 * interface. Authenticate is the one member that computes a result, looking up the login name in
 * the employee table of the site configuration dataset. OnSoftphoneClientDisconnected returns
 * without doing anything, and every other member throws when called. No state is kept between
 * calls, so the members can be called in any order.
 */
using System;
using System.Linq;


using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.CallControl.Events;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.BAL.DataAnalysis.SuperAuditor
{
    /// <summary>
    /// RealTimeMessageMgr Class
    /// Implements IEnternrpiseRTMesssageManager
    /// Currently is a stub mainly as the server functionality we need
    /// is not yet implemented.
    /// </summary>
    internal class RealTimeMessageMgr : IEnterpriseRTMsgMgr
    {
        //Implements IEnterpriseRTMgr functionality
        public void OnDeviceCtrl(DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string userName)
        {
            // Callers get a plain Exception here, as in most members. Several later members throw
            // NotImplementedException instead, so a handler that filters on one of these types
            // does not catch the other.
            throw new Exception("The method or operation is not implemented.");
        }
        
        public void OnMCCCtrl(MCCCtrlMsg msg, long clientHandle, string clientMachineIP, string userName)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        
        public void OnClearAlarm(ClearAlarmMsg msg)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        
        public void OnForceAlarm( ForceAlarmMsg msg )
        {
            throw new NotImplementedException( );
        }
        
        public void OnResetDataLink(ResetDataLinkMsg msg)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Gets stats for a specified node.
        /// </summary>
        /// <param name="node">The node to retrieve stats for.</param>
        public IStreamStatsData GetStreamStats(int node, StreamType streamType)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IAlarmData GetAlarmData( int node )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// Only the user name is read from the login message. The result depends solely on whether
        /// an employee row has a matching LoginUserName.
        /// </summary>
        public RTServerReturnCode Authenticate(ClientLoginMsg aLoginMsg)
        {
            // The result starts as Success and only an empty lookup changes it to NoSuchUser.
            // Before the lookup, a null name becomes empty and each single quote is doubled for
            // the DataTable.Select filter, so O'Neil is matched as the literal 'O''Neil' instead
            // of ending the quoted string early.
            RTServerReturnCode result = RTServerReturnCode.Success;

            // If we find that the user name is not in our employee block then we return no such user code.
            if (CollectionUtil.IsNullOrEmpty( YoursiteDS.tblConfig_Attributes_User_Employee.Select( string.Format( "LoginUserName = '{0}'", ( aLoginMsg.UserName ?? string.Empty ).Replace( "'", "''" ) ) ) ))
                result = RTServerReturnCode.NoSuchUser;

            // A name that matches any row returns Success, and a name shared by several rows is
            // treated the same way.
            return result;
        }

        public void LogoutMCCAgentsOnIgniteDisconnect( string userName ) {
            throw new NotImplementedException( "The method or operation is not implemented." );
        }

        public void LogoutOffBoardAgents( string userName ) {
            throw new NotImplementedException( "The method or operation is not implemented." );
        }

        public void LeaveAllRooms(string agentpkey, string conversationID)
        {
            throw new NotImplementedException();
        }

        public VoiceMediaServerTimeData GetTimeData( Guid mediaPkey )
        {
            throw new NotImplementedException();
        }

        public void OnSoftphoneClientMessage(SoftphoneClientMsg msg, jaltaRen.RTServer.RTClientProxy rtClientProxy)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The empty body lets a disconnect notice pass with no effect and no exception, unlike
        /// OnSoftphoneClientMessage above.
        /// </summary>
        public void OnSoftphoneClientDisconnected(jaltaRen.RTServer.RTClientProxy rtClientProxy)
        {
        }

        public void InjectACDRecord(Guid media, string record)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void InjectBaseEvent(BaseQueueEvent evt)
        {
            throw new NotImplementedException();
        }

        public void InjectConversationEvent(Guid media, ConversationEvent evt)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// The MCC and offboard detail handlers take the same ClientCallDetailMsg type but are
        /// separate interface entry points, and both throw.
        /// </summary>
        public void OnMCCMessageDetails(ClientCallDetailMsg msg)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void OnOffboardMessageDetails(ClientCallDetailMsg msg)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void OnOffboardCallAnnotations(ClientCallAnnotationMsg msg)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
