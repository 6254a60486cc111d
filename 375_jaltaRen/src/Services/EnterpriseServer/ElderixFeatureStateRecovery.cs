/*
 * Replays a device feature state report onto one node's voice media server as injected ACD records
 * or extension feature events, so local agent and extension state match the report.
 * ProcessFeatureStateData drives everything: it finds the node's VoiceMediaServer, then resolves
 * the report's device as a switch-owned extension or, failing that, as an agent. On each path it
 * compares the reported logged-in agent, DND and MKB flags with the local objects and builds only
 * the records that change state. Records go through the realtime server's InjectACDRecord, and
 * each inject helper clears the string it sent so one variable can carry every record in turn.
 * Construct with the report, node and server, then call ProcessFeatureStateData.
 */
using System;
using System.Text;

namespace jaltaRen.Services.EnterpriseServer
{
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
    using jaltaRen.Configuration;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Interfaces.Instrumentation;

    public class ElderixFeatureStateRecovery
    {
        /// <summary>
        /// mAgent and mExtn are filled by InitAgent, InitExtn and the lookup in
        /// ProcessFeatureStateData; the other references come from the constructor.
        /// </summary>
        private jaltaRen.BAL.DataAnalysis.Devices.Agent mAgent = null;
        private VoiceExtn mExtn = null;
        private SmdrNode mNode = null;
        private DeviceFeatureStateData mFeatureStateInfo = null;
        private EnterpriseServer mEnterpriseServer = null;
        /// <summary>
        /// Values placed in the event built by CreateMiTAIExtnFeatureEvent; the logout path picks
        /// the enabled or disabled state to match the reported DND flag.
        /// </summary>
        protected const string EXTN_TYPE_ACTIVATE_FEATURE = "3027";
        protected const string EXTN_FEATURE_TYPE_DND = "1001";
        protected const string EXTN_FEATURE_STATE_ENABLED = "13";
        protected const string EXTN_FEATURE_STATE_DISABLED = "12";

        /// <summary>
        /// Only stores the references; a null report or node surfaces later inside
        /// ProcessFeatureStateData, where its outer handler logs the exception.
        /// </summary>
        public ElderixFeatureStateRecovery(DeviceFeatureStateData featureStateInfo, SmdrNode node, EnterpriseServer enterpriseServer)
        {
            this.mNode = node;
            this.mFeatureStateInfo = featureStateInfo;
            this.mEnterpriseServer = enterpriseServer;
        }

        /// <summary>
        /// Builds two dashes, the type char, the ACD time as HHmmss, then extension and agent ids
        /// each left-aligned and padded to 7 characters, then the language code. For type 'C', time
        /// 09:05:30 and ids 2001 and 2001 it gives "--C0905302001   2001   00"; longer ids are not
        /// cut. On failure the error is logged and an empty string returned, which the inject
        /// helpers skip.
        /// </summary>
        private string GenerateACDRecord(VoiceMediaServer media, string extnID, string agentID, char recordType)
        {
            string Language = "00";
            string Record = string.Empty;

            try
            {
                Record = string.Format("--{0}{1}{2,-7}{3,-7}{4}", recordType, media.ACDTime.ToString("HHmmss"), extnID, agentID, Language);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return Record;
        }

        /// <summary>
        /// Same field layout as GenerateACDRecord but prefixed "00" instead of "--", with no
        /// exception handling, so a null media throws to the caller. The time arrives already
        /// formatted as a string. For 'A', 14:02:09, extension 3005 and agent 77 it gives
        /// "00A1402093005   77     00".
        /// </summary>
        public string CreateACDLoginLogout(VoiceMediaServer media, string extnID, string agentID, char recordType)
        {
            string result = String.Format("{0}{1}{2:HHmmss}{3,-7}{4,-7}{5}",
                                          "00", /*EventID*/
                                          recordType, /*Category*/
                                          media.ACDTime.ToString("HHmmss"), /*Time*/
                                          extnID, /*DN*/
                                          agentID, /*Agent ID*/
                                          "00"); /*Language*/

            return result;
        }

        /// <summary>
        /// Looks the agent up by reporting DN on this node with the report's device id; the cast
        /// yields null for anything that is not a VoiceAgent. Returns false and logs an error
        /// whenever mAgent ends null, including when the lookup threw.
        /// </summary>
        private bool InitAgent()
        {
            bool Success = true;

            try
            {
                //Get the agent
                this.mAgent = this.mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(this.mNode.Id.ToString(), this.mFeatureStateInfo.DeviceID) as VoiceAgent;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            finally
            {
                if (this.mAgent == null)
                {
                    Success = false;
                    Logger.Log(Level.ERROR, "{0} - Failed to InitAgent for DeviceID: [{1}]", this, this.mFeatureStateInfo.DeviceID);
                }
            }

            return Success;
        }

        /// <summary>
        /// Resolves the device id as an extension on this node. An extension created from the SMDR
        /// stream is discarded, so ProcessFeatureStateData falls through to the agent path, which
        /// searches any media server for the registration DN. Returns false and logs when no usable
        /// extension remains.
        /// </summary>
        private bool InitExtn()
        {
            bool Success = true;

            try
            {
                //Get the extn
                this.mExtn = this.mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetExtn(this.mNode.Id.ToString(), this.mFeatureStateInfo.DeviceID) as VoiceExtn;

                //If the extn was created from the SMDR stream (DMR remote extension), set it to null so the recovery can search the other media server manager
                if (this.mExtn != null && this.mExtn.IsCreatedFromStream)
                    this.mExtn = null;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            finally
            {
                if (this.mExtn == null)
                {
                    Success = false;
                    Logger.Log(Level.ERROR, "{0} - Failed to InitExtn for DeviceID: [{1}]", this, this.mFeatureStateInfo.DeviceID);
                }
            }

            return Success;
        }

        public void ProcessFeatureStateData()
        {
            try
            {
                Logger.Log(Level.DEBUG, "Received FeatureStateData - {0}", this.mFeatureStateInfo.ToString());

                // With no media server nothing is processed; GetVoiceMediaServer has already
                // logged the failure.
                VoiceMediaServer Media = this.GetVoiceMediaServer();
                // Every record reuses ACDRecord; the inject helpers skip a null or empty value and
                // reset it to null after sending, so a step that builds nothing sends nothing.
                string ACDRecord = null;
                string MiTAIExtnFeatureEvent = null;

                // The extension path is tried first; the agent path runs only when no switch-owned
                // extension matches the device id.
                if (Media != null)
                {
                    //Initialize the agent object and query for the extension since Feature State Change won't send the registration DN on a Hotdesking extension
                    if (this.InitExtn())
                    {
                        //Agent Login
                        if (!string.IsNullOrEmpty(this.mFeatureStateInfo.AgentLoggedIn))
                        {
                            //Create the agent LogIn only if the agent is not LoggedIn (ie, in this node), or the extension do not agree with Elderix
                            if (this.mExtn.AssocAgent == null || (this.mExtn.AssocAgent != null && !this.mExtn.AssocAgent.LoggedIn) || (this.mExtn.AssocAgent.LoggedIn && this.mExtn.AssocAgent.ID != this.mFeatureStateInfo.AgentLoggedIn))
                            {
                                //Log the extn off, only if is not Hotdesking in node - In Spectrum, we can get a hotdesking logout before a regular login
                                VoiceAgent ExtnAssocAgent = this.mExtn.AssocAgent;
                                // Extension the currently associated agent is logged into, kept
                                // only when it is a VoiceExtn.
                                VoiceExtn ExtnAssocAgentExtn = null;

                                if (ExtnAssocAgent != null)
                                {
                                    if (ExtnAssocAgent.AssocExtn != null)
                                        ExtnAssocAgentExtn = ExtnAssocAgent.AssocExtn as VoiceExtn;

                                    // A logoff ('B') for the existing agent is sent first only
                                    // when a different, non-hotdesking agent is logged in on this
                                    // very extension; the login for the reported agent follows.
                                    if (ExtnAssocAgent.LoggedIn && ExtnAssocAgent.ID != this.mFeatureStateInfo.AgentLoggedIn && !ExtnAssocAgent.IsHotdesking && ExtnAssocAgentExtn != null && ExtnAssocAgentExtn.ID == this.mExtn.ID)
                                    {
                                        ACDRecord = this.CreateACDLoginLogout(Media, this.mExtn.ID, this.mExtn.AssocAgent.ID, 'B');
                                        this.InjectACDRecord(Media, ref ACDRecord);
                                    }
                                }

                                //Log the agent in
                                ACDRecord = this.CreateACDLoginLogout(Media, this.mExtn.ID, this.mFeatureStateInfo.AgentLoggedIn, 'A');

                                this.InjectACDRecord(Media, ref ACDRecord);
                            }

                            //DND
                            if (this.mFeatureStateInfo.IsDND)
                            {
                                // 'C' is built when the report has DND on but the agent does not;
                                // 'D' when the report has it off but the agent has it on. Matching
                                // states build nothing.
                                if (this.mExtn.AssocAgent != null && !this.mExtn.AssocAgent.IsDND)
                                {
                                    ACDRecord = this.GenerateACDRecord(Media, this.mExtn.ID, this.mExtn.AssocAgent.ID, 'C');
                                }
                            }
                            else
                            {
                                if (this.mExtn.AssocAgent != null && this.mExtn.AssocAgent.IsDND)
                                {
                                    ACDRecord = this.GenerateACDRecord(Media, this.mExtn.ID, this.mExtn.AssocAgent.ID, 'D');
                                }
                            }

                            this.InjectACDRecord(Media, ref ACDRecord);

                            //MKB
                            if (this.mFeatureStateInfo.IsMKB)
                            {
                                // ACDRecord holds a single record, so any DND record is injected
                                // above before the MKB record is built.
                                if (this.mExtn.AssocAgent != null && !this.mExtn.AssocAgent.IsMKB)
                                {
                                    // 'E' and 'F' mirror the DND pair for MKB: 'E' when the report
                                    // turns it on, 'F' when it turns it off.
                                    ACDRecord = this.GenerateACDRecord(Media, this.mExtn.ID, this.mExtn.AssocAgent.ID, 'E');
                                }
                            }
                            else
                            {
                                if (this.mExtn.AssocAgent != null && this.mExtn.AssocAgent.IsMKB)
                                {
                                    ACDRecord = this.GenerateACDRecord(Media, this.mExtn.ID, this.mExtn.AssocAgent.ID, 'F');
                                }
                            }

                            //Inject the ACD record
                            this.InjectACDRecord(Media, ref ACDRecord);
                        }
                        //Agent Logout
                        else if (string.IsNullOrEmpty(this.mFeatureStateInfo.HotdeskingUser))
                        {
                            //Log the extn's assigned user off
                            if (this.mExtn.AssocAgent != null && this.mExtn.AssocAgent.LoggedIn && this.mExtn.AssocAgent.AssocExtn.ID == this.mExtn.ID)
                            {
                                // Reached when the report names neither a logged-in agent nor a
                                // hotdesking user; a logoff is sent only if the extension's agent
                                // is logged in on this same extension.
                                ACDRecord = this.CreateACDLoginLogout(Media, this.mExtn.ID, this.mExtn.AssocAgent.ID, 'B');
                                this.InjectACDRecord(Media, ref ACDRecord);
                            }

                            // With no agent in the report, DND is compared against the extension's
                            // own flag and sent as a feature event, not as an ACD record.
                            if (this.mFeatureStateInfo.IsDND)
                            {
                                if (!this.mExtn.IsDND)
                                {
                                    // Sequence number 0 is written as "00" by
                                    // CreateMiTAIExtnFeatureEvent.
                                    MiTAIExtnFeatureEvent = this.CreateMiTAIExtnFeatureEvent(Media.ACDTime, this.mExtn.ID, 0, EXTN_TYPE_ACTIVATE_FEATURE, EXTN_FEATURE_TYPE_DND, EXTN_FEATURE_STATE_ENABLED).ToString();
                                }
                            }
                            else
                            {
                                if (this.mExtn.IsDND)
                                {
                                    MiTAIExtnFeatureEvent = this.CreateMiTAIExtnFeatureEvent(Media.ACDTime, this.mExtn.ID, 0, EXTN_TYPE_ACTIVATE_FEATURE, EXTN_FEATURE_TYPE_DND, EXTN_FEATURE_STATE_DISABLED).ToString();
                                }
                            }

                            // Sends the event only if one was built in either branch above.
                            this.InjectMiTAIExtnFeatureEvent(Media, ref MiTAIExtnFeatureEvent);
                        }
                    }
                    //Initialize the agent object and query the extension since Feature State Change won't send the registration DN on a Hotdesking extension
                    else if (this.InitAgent())
                    {
                        //Get the extension by acd dn
                        this.mExtn = this.mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetExtnAnyMediaServer(this.mNode.Id.ToString(), this.mFeatureStateInfo.RegistrationDN) as VoiceExtn;

                        //Agent Login
                        if (!string.IsNullOrEmpty(this.mFeatureStateInfo.AgentLoggedIn))
                        {
                            //Create the agent LogIn only if the agent is not LoggedIn (ie, in this node), or the extension do not agree with Elderix
                            if (!this.mAgent.LoggedIn || (this.mAgent.LoggedIn && this.mAgent.AssocExtn != null && this.mExtn != null && this.mAgent.AssocExtn.ID != this.mExtn.ID))
                            {
                                //Log the agent in
                                ACDRecord = this.CreateACDLoginLogout(Media, this.mExtn != null ? this.mExtn.ID : this.mAgent.ID, this.mFeatureStateInfo.AgentLoggedIn, 'A');

                                // Login is sent when the agent is logged out, or is logged in on
                                // an extension other than the one found by registration DN; the DN
                                // field falls back to the agent id when no extension was found.
                                this.InjectACDRecord(Media, ref ACDRecord);
                            }

                            //DND
                            if (this.mFeatureStateInfo.IsDND)
                            {
                                if (!this.mAgent.IsDND)
                                {
                                    // On the agent path every DND and MKB record carries the agent
                                    // id in both the DN and agent fields.
                                    ACDRecord = this.GenerateACDRecord(Media, this.mAgent.ID, this.mAgent.ID, 'C');
                                }
                            }
                            else
                            {
                                if (this.mAgent.IsDND)
                                {
                                    ACDRecord = this.GenerateACDRecord(Media, this.mAgent.ID, this.mAgent.ID, 'D');
                                }
                            }

                            this.InjectACDRecord(Media, ref ACDRecord);

                            //MKB
                            if (this.mFeatureStateInfo.IsMKB)
                            {
                                // As on the extension path, any DND record built just above is
                                // injected before the MKB record is built.
                                if (!this.mAgent.IsMKB)
                                {
                                    ACDRecord = this.GenerateACDRecord(Media, this.mAgent.ID, this.mAgent.ID, 'E');
                                }
                            }
                            else
                            {
                                if (this.mAgent.IsMKB)
                                {
                                    ACDRecord = this.GenerateACDRecord(Media, this.mAgent.ID, this.mAgent.ID, 'F');
                                }
                            }

                            //Inject the ACD record
                            this.InjectACDRecord(Media, ref ACDRecord);
                        }
                        //Agent Logout
                        else if (this.mAgent.LoggedIn)
                        {
                            // Logout here needs only the agent to be logged in; the agent id fills
                            // the DN field as well.
                            ACDRecord = this.CreateACDLoginLogout(Media, this.mAgent.ID, this.mAgent.ID, 'B');
                            this.InjectACDRecord(Media, ref ACDRecord);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a null report, node or server reference, is logged and
                // the remaining steps are abandoned; records injected before it stay sent.
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Uses the EnterpriseServer singleton, not the instance given to the constructor. Returns
        /// null and logs an error if the lookup throws or the media is not a VoiceMediaServer.
        /// </summary>
        private jaltaRen.BAL.DataAnalysis.Statistics.VoiceMediaServer GetVoiceMediaServer()
        {
            VoiceMediaServer Media = null;

            try
            {
                //Search for this extension elderix switch
                IStatisticsMedia media = EnterpriseServer.GetInstance().BALStateMachine.GetMediaServer(this.mNode.Id);

                Media = media as VoiceMediaServer;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            finally
            {
                if (Media == null)
                {
                    Logger.Log(Level.ERROR, "{0} - Failed to get MediaServer for DeviceID: [{1}]", this, this.mFeatureStateInfo.DeviceID);
                }
            }

            return Media;
        }

        /// <summary>
        /// The ref parameter lets it null the caller's variable after sending, so a later inject
        /// call in the same flow cannot resend the record.
        /// </summary>
        private void InjectACDRecord(VoiceMediaServer media, ref string acdRecord)
        {
            if (!string.IsNullOrEmpty(acdRecord))
            {
                Logger.Log(Level.DEBUG, "InjectACDRecord : {0}", acdRecord);
                EnterpriseServer.GetInstance().RealtimeServer.InjectACDRecord(media.PKey, acdRecord);
                acdRecord = null;
            }
        }
        /// <summary>
        /// Sends through the same realtime server injection as ACD records, first setting InService
        /// on the extension's ExtensionNow when that object exists; it reads mExtn, which the
        /// extension path that calls it has already set.
        /// </summary>
        private void InjectMiTAIExtnFeatureEvent(VoiceMediaServer media, ref string miTAIExtnFeatureEvent)
        {
            if (!string.IsNullOrEmpty(miTAIExtnFeatureEvent))
            {
                Logger.Log(Level.DEBUG, "InjectMiTAIExtnFeatureEvent: {0}", miTAIExtnFeatureEvent);
                if (this.mExtn.ExtensionNow != null)
                {
                    this.mExtn.ExtensionNow.InService = true;
                }
                EnterpriseServer.GetInstance().RealtimeServer.InjectACDRecord(media.PKey, miTAIExtnFeatureEvent);
                miTAIExtnFeatureEvent = null;
            }

        }

        /// <summary>
        /// Builds a pipe-delimited event: "--y", the record time as HHmmss, the two-digit sequence
        /// number, fixed fields, the extension id with a trailing dash, another fixed field, then
        /// type, feature type, state and a final 0. For 08:15:00, sequence 0 and extension 2001 it
        /// starts "--y081500|00|2|51|2001-|".
        /// </summary>
        private StringBuilder CreateMiTAIExtnFeatureEvent(DateTime recordTime, string extnId, int sequenceNumber, string type, string featureType, string state)
        {
            StringBuilder message = new StringBuilder(string.Format("--y{0:HHmmss}|{1}|2|51|{2}-|205815788|{3}|{4}|{5}|0|",
                                                                     recordTime,
                                                                     sequenceNumber.ToString("00"),
                                                                     extnId,
                                                                     type,
                                                                     featureType,
                                                                     state));
            return message;

        }

    }
}
