/*
 * Translates result codes from several real-time sources into one CommandResult value. It handles
 * HTTP status codes, and server acknowledgements that carry a return-code family tag plus a raw
 * integer code. The public SrvrAckEventArgs converter logs the ack and reads the family tag. It
 * then casts the raw code to that family's enum and hands it to a private per-family overload.
 * Those overloads map known success and timeout codes, and either default everything else to Fail
 * or log it and return Unknown.
 */
using System.Net;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.Interfaces.MiTAI;

using jaltaRen.RTClient;

using jaltaRen.RTStream;

namespace jaltaRen.Application.Data.RealTime.Commands
{
    public static class CommandUtils
    {
        // private members
        private static readonly Token mLogToken = new Token(typeof(CommandUtils));

        #region public CommandResult ToCommandResult(HttpStatusCode statusCode)

        /// <summary>
        /// This method will convert an HTTP status code to a typed CommandResult object.
        /// </summary>
        /// <param name="statusCode">The HTTP status code</param>
        /// <returns></returns>
        public static CommandResult ToCommandResult(this HttpStatusCode statusCode)
        {
            // Only 200 OK and 202 Accepted count as success, so 201 Created or 204 NoContent fall
            // through to Fail, as do all redirects and every error code other than the two
            // timeouts.
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.Accepted:
                    return CommandResult.Success;

                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.GatewayTimeout:
                    return CommandResult.Timeout;

                default:
                    return CommandResult.Fail;
            }
        }

        #endregion

        #region public clientCommandResult toClientCommandResult(SrvrAckEventArgs args)

        /// <summary>
        /// This method will convert a srvrAck object to a typed CommandResult object.
        /// </summary>
        /// <param name="args">The SrvrAckEventArgs event arguments</param>
        /// <returns></returns>
        public static CommandResult ToCommandResult(this SrvrAckEventArgs args)
        {
            // args and its Msg are dereferenced without checks, so a null args or null Msg throws
            // here before anything is logged.
            SrvrAckMsg msg = args.Msg;

            Logger.Log(Level.Debug,
                mLogToken, "Received server {0} ack with return code {1}", msg.RCType, msg.RC);

            // RCType decides how the integer RC is interpreted; the same raw RC value is cast to a
            // different enum per family, so the resulting CommandResult depends entirely on this
            // tag.
            switch (msg.RCType)
            {
                // An explicit Unknown tag returns Unknown quietly, without the error log below.
                case RealtimeRCType.Unknown:
                    {
                        return CommandResult.Unknown;
                    }
                case RealtimeRCType.RTClient:
                    return ((RTClientReturnCode)msg.RC).ToCommandResult();

                case RealtimeRCType.RTServer:
                    return ((RTServerReturnCode)msg.RC).ToCommandResult();

                case RealtimeRCType.MiTAI:

                    return ((MITAI_RETURN_CODE)msg.RC).ToCommandResult();

                case RealtimeRCType.MCCRoutingEngine:

                    return ((MCCRoutingRCTypes)msg.RC).ToCommandResult();
            }

            // Reached only for RCType values with no case above, such as an out-of-range integer
            // held in the enum, which is logged as an error.
            Logger.Log(Level.ERROR,
                mLogToken, "RT {0} message has unknown RCType {1}", msg.MsgType, msg.RCType);
            return CommandResult.Unknown;
        }

        #endregion

        #region enum to converters

        #region clientReturnCode
        /// <summary>
        /// Only Success and AckTimeout are recognized; every other client code is logged as an
        /// error and reported as Unknown rather than Fail.
        /// </summary>
        private static CommandResult ToCommandResult(this RTClientReturnCode statusCode)
        {
            switch (statusCode)
            {
                case RTClientReturnCode.Success: // interesting case as the none type is the success state?!?
                    return CommandResult.Success;
                case RTClientReturnCode.AckTimeout:
                    return CommandResult.Timeout;
            }

            Logger.Log(Level.ERROR,
                mLogToken, "Unknown RT client return code found {0}", statusCode);
            return CommandResult.Unknown;
        }
        #endregion

        #region MiTAI RC
        /// <summary>
        /// Unlike the client, server and routing overloads, unlisted MiTAI codes return Fail with
        /// no log, so any code other than SX_OK and the server-timeout code counts as a plain
        /// failure.
        /// </summary>
        private static CommandResult ToCommandResult(this MITAI_RETURN_CODE statusCode)
        {
            switch (statusCode)
            {
                case MITAI_RETURN_CODE.SX_OK:
                    return CommandResult.Success;

                case MITAI_RETURN_CODE.SXERR_MITAI_SERVER_TIMEOUT_ERROR:
                    return CommandResult.Timeout;

                default:
                    return CommandResult.Fail;
            }
        }
        #endregion

        #region MCC RC
        /// <summary>
        /// No routing code maps to Timeout; the listed invalid-request and cache codes become Fail,
        /// and any other value is logged and becomes Unknown.
        /// </summary>
        private static CommandResult ToCommandResult(this MCCRoutingRCTypes statusCode)
        {
            switch (statusCode)
            {
                case MCCRoutingRCTypes.Success:
                    return CommandResult.Success;
                case MCCRoutingRCTypes.MCC_ROUTING_INVALID_REQUEST:
                case MCCRoutingRCTypes.CACHE_INVALID_TRANSACTION_REQUEST:
                case MCCRoutingRCTypes.CACHE_INVALID_REQUEST:
                case MCCRoutingRCTypes.CACHE_NO_RECORD_FOUND:
                case MCCRoutingRCTypes.CACHE_INVALID_STATE:
                case MCCRoutingRCTypes.CACHE_CLIENT_SIDE_FAILURE:
                    return CommandResult.Fail;

            }
            Logger.Log(Level.ERROR,
                mLogToken, "Unknown RT client return code found {0}", statusCode);
            return CommandResult.Unknown;
        }
        #endregion

        #region RT server RC
        /// <summary>
        /// Every listed backend, database and request error collapses to the same Fail, so the
        /// caller learns only that the command failed and not which server error occurred; codes
        /// missing from the list are logged and return Unknown.
        /// </summary>
        private static CommandResult ToCommandResult(this RTServerReturnCode statusCode)
        {
            switch (statusCode)
            {
                case RTServerReturnCode.Success:
                    return CommandResult.Success;

                case RTServerReturnCode.SRC_CDR_READ_FAILURE:
                case RTServerReturnCode.SRC_AGENT_NOT_FOUND_EXTN_DNLIB:
                case RTServerReturnCode.SRC_INVALID_MSG_DATA_EMPTY:
                case RTServerReturnCode.SRC_NORESP_BACKEND_PROCESS_REQ:
                case RTServerReturnCode.SRC_NORESP_BACKEND_REALTIME_SERVER:
                case RTServerReturnCode.SRC_NORESP_BACKEND_CONFIG_SERVER:
                case RTServerReturnCode.SRC_NORESP_BACKEND_WORKERMANAGER:
                case RTServerReturnCode.SRC_FAILED_AMQ_CONSUME_THREAD:
                case RTServerReturnCode.SRC_CACHE_FAILURE:
                case RTServerReturnCode.SRC_MITAI_SWITCHED_NO_RESPONSE:
                case RTServerReturnCode.SRC_MITAI_EXTN_MODE_NO_RESPONSE:
                case RTServerReturnCode.InternalError:
                case RTServerReturnCode.SRC_INVALID_REQUEST:
                case RTServerReturnCode.SRC_REALTIME_DATABASE_DOWN:
                case RTServerReturnCode.SRC_CMS_DATABASE_ACCESS_FAILED:
                case RTServerReturnCode.SRC_FAILED_TO_CONNECT_TO_CMSDB:
                case RTServerReturnCode.SRC_NET_NOT_FOUND:
                    return CommandResult.Fail; // DO NOT EXPOSE TO CALLER
            }

            Logger.Log(Level.ERROR,
                mLogToken, "Unknown RT server return code found {0}", statusCode);
            return CommandResult.Unknown;
        }
        #endregion

        #endregion
    }
}
