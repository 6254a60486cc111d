/*
 * Turns one raw message into the matching MsgHeader subclass. It reads the registry to choose
 * between agent and employee variants, picks the class from the header keyword, creates the object
 * and lets it parse itself. Any exception along the way is logged as critical and gives null, so
 * callers get either a parsed message or null.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WFM.Controller.Common;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class MsgFactory
    {
        public static MsgHeader Deserialize(int heartBeatInterval, string msg)
        {
            // A STATREQ, STATACK or STATCHG maps to the employee variant only when the registry
            // type is Rennovan and multimedia is "Y". Otherwise these map to the agent variant.
            bool isRennovan = false;
            // The registry is read before parsing, so a flag that a LOGIN message writes in its
            // own Deserialize only affects later calls.
            RegistryManager rm = RegistryManager.GetInstance();

            if (rm.Type == "Rennovan" && rm.Rennovan_Include_Multimedia == "Y")
            {
                isRennovan = true;
            }
            MsgHeader retMsg = null;

            try
            {
                // A null msg throws here; the catch below logs it and returns null.
                string[] records = msg.Split(',');
                if (records.Length == 0)
                    return null;

                string[] fields = records[0].Split('|');

                // The header needs five pipe fields before the first comma, for example
                // "0|STATREQ|1|x|ABCD". A shorter header returns null without logging.
                if (fields.Length < 5)
                    return null;

                // Keywords match regardless of case because of ToUpper. An unknown keyword leaves
                // retMsg null, and that null is returned.
                switch (fields[1].ToUpper())
                {

                    case "LOGIN":
                        retMsg = new LoginMsg();
                        break;
                    case "INIT":
                        // The interval argument is used only for INIT messages.
                        retMsg = new InitMsg(heartBeatInterval);
                        break;
                    case "STATREQ":
                        if (isRennovan)
                        {
                            retMsg = new RennovanEmployeeStatusReqMsg();
                        }
                        else
                        {
                            retMsg = new AgentStatusReqMsg();
                        }
                        break;
                    case "EMPSTATS":
                        retMsg = new RennovanEmployeeStatusDownloadMsg();
                        break;
                    case "AGTSTATS":
                        retMsg = new AgentStatusDownloadMsg();
                        break;
                    case "STATACK":
                        if (isRennovan)
                        {
                            retMsg = new RennovanEmployeeStatusAckMsg();
                        }
                        else
                        {
                            retMsg = new AgentStatusAckMsg();
                        }
                        break;
                    case "STATCHG":
                        if (isRennovan)
                        {
                            retMsg = new RennovanEmployeeStatusChangeMsg(null);
                        }
                        else
                        {
                            retMsg = new AgentStatusChangeMsg(null);
                        }

                        break;
                    case "BEATREQ":
                        retMsg = new HeartbeatReqMsg();
                        break;
                    case "HRTBEAT":
                        retMsg = new HeartbeatResponseMsg();
                        break;
                    case "TERM":
                        retMsg = new SessionTerminationMsg();
                        break;
                    case "REJECT":
                        retMsg = new RejectionMsg();
                        break;
                }

                // The bool result is not used, so a message whose body checks fail is still
                // returned with whatever fields it had set.
                if (retMsg != null)
                    retMsg.Deserialize(msg);
            }
            catch (System.Exception ex)
            {
                // Exceptions from parsing inside subclasses, such as int.Parse on a count that is
                // not a number, end up here.
                retMsg = null;
                Logger.Log(Level.Critical, string.Format("Error encountered in {0}: {1}. StackTrace: {2}",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    ex.Message,
                    ex.StackTrace));
            }

            return retMsg;
        }

    }

}
