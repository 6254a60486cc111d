/*
 * Turns wire strings into typed collector messages and back. Each Deserialize asks the base
 * message class for the type of the raw string, then builds the matching message subclass from
 * that same string, while each Serialize returns the message's ToString. Client messages go
 * through CollectorClientMsgSerializer and server messages through CollectorServerMsgSerializer,
 * and the two classes share no state. Both Deserialize methods return null instead of throwing
 * when a type has no case or parsing fails, so a caller has to check for null.
 */
using System;

namespace jaltaRen.Interfaces
{
    public class CollectorClientMsgSerializer
    {
        /// <summary>
        /// Returns null in two cases: a type with no case below, which logs "Invalid msg type", or
        /// an exception from GetMsgType or a message constructor, which is logged with its stack
        /// trace at Info level. Each constructor receives the whole unchanged string and parses it
        /// itself.
        /// </summary>
        public static CollectorClientMsg Deserialize(string strMsg)
        {
            CollectorClientMsg message = null;

            try
            {
                switch (CollectorClientMsg.GetMsgType(strMsg))
                {
                    case CollectorClientMsgType.BufferedRecordsEnd:
                        message = new CollectorEndBufferSendMsg(strMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecord:
                        message = new CollectorBufferedRecordMsg(strMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecordsStart:
                        message = new CollectorStartBufferSendMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DataBlock:
                        message = new CollectorDataBlockMsg(strMsg);
                        break;
                    // These three types have no subclass and are built as the plain base message,
                    // so the class of the returned object alone cannot tell them apart.
                    case CollectorClientMsgType.Login:
                    case CollectorClientMsgType.Logout:
                    case CollectorClientMsgType.WatchDog:
                        message = new CollectorClientMsg(strMsg);
                        break;
                    case CollectorClientMsgType.NewRecord:
                        message = new CollectorRecordMsg(strMsg);
                        break;
                    case CollectorClientMsgType.Alarm:
                        message = new CollectorAlarmMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DeviceControlRC:
                        message = new CollectorDeviceControlRCMsg(strMsg);
                        break;
                    case CollectorClientMsgType.QueueControlRC:
                        message = new CollectorQueueControlRCMsg(strMsg);
                        break;
                    case CollectorClientMsgType.MitaiIPAddress:
                        message = new CollectorMiTAIIPAddressMsg(strMsg);
                        break;
                    case CollectorClientMsgType.ConnectionStatus:
                        message = new CollectorConnectionStatusMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DeviceSnapShotQuery:
                        message = new CollectorDeviceSnapShotMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DeviceFeatureStateQuery:
                        message = new CollectorDeviceFeatureStateMsg(strMsg);
                        break;
                    default:
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Invalid msg type");
                        break;
                }
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "{0} {1}", e.Message, e.StackTrace);
            }
            return message;
        }

        /// <summary>
        /// A null message throws NullReferenceException here; unlike Deserialize, nothing is
        /// caught.
        /// </summary>
        public static string Serialize(CollectorClientMsg message)
        {
            return message.ToString();
        }
    }

    public class CollectorServerMsgSerializer
    {
        /// <summary>
        /// The wire form is whatever the message's ToString produces, as on the client side.
        /// </summary>
        public static string Serialize(CollectorServerMsg message)
        {
            return message.ToString();
        }

        /// <summary>
        /// Unlike the client version there is no default case: an unhandled type leaves serverMsg
        /// null and logs nothing. An exception is logged together with the string that failed.
        /// </summary>
        public static CollectorServerMsg Deserialize(string message)
        {
            CollectorServerMsg serverMsg = null;

            try
            {
                switch (CollectorServerMsg.GetMsgType(message))
                {
                    case CollectorServerMsgType.ServerLogin:
                        serverMsg = new ServerLoginMsg(message);
                        break;
                    case CollectorServerMsgType.ServerLogout:
                        serverMsg = new ServerLogoutMsg(message);
                        break;
                    // All eight of these types map to the plain base class, so the class of the
                    // returned object cannot distinguish them.
                    case CollectorServerMsgType.ServerConnect:
                    case CollectorServerMsgType.DBUpdateStart:
                    case CollectorServerMsgType.DBUpdateNode:
                    case CollectorServerMsgType.DBUpdateEnd:
                    case CollectorServerMsgType.DBSync:
                    case CollectorServerMsgType.WatchDog:
                    case CollectorServerMsgType.RequestAlarms:
                    case CollectorServerMsgType.ClearAlarms:
                        serverMsg = new CollectorServerMsg(message);
                        break;
                    case CollectorServerMsgType.QueueControl:
                        serverMsg = new QueueControlMsg(message);
                        break;
                    case CollectorServerMsgType.DeviceControl:
                        serverMsg = new DeviceControlMsg(message);
                        break;
                    case CollectorServerMsgType.BufferedRecordsReceived:
                        serverMsg = new BufferedRecordsReceivedMsg(message);
                        break;
                    case CollectorServerMsgType.ResetDataLink:
                        serverMsg = new ResetDataLinkMsg(message);
                        break;
                    case CollectorServerMsgType.DataBlockAck:
                        serverMsg = new DataBlockReceivedMsg(message);
                        break;
                    case CollectorServerMsgType.MiTAIMonitor:
                        serverMsg = new MiTAIMonitorMsg(message);
                        break;
                    case CollectorServerMsgType.MediaServerTime:
                        serverMsg = new MediaServerTimeMsg(message);
                        break;
                    case CollectorServerMsgType.DeviceStateQuery:
                        serverMsg = new DeviceStateQueryMsg(message);
                        break;
                }
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Encountered error '{0}' trying to deserialise '{1}'\n{2}", e.Message,message, e.StackTrace);
            }

            return serverMsg;
        }
    }
}
