/*
 * Sends a configured command to the first member node of a SIP media server found by id, and
 * records the outcome instead of throwing. The action picks the HTTP client: Outbound passes an
 * empty second argument to SIPAdapterHelper and Inbound passes "managed". The command must be run
 * through the CSLA data portal before Result and Exception are read; any exception while looking
 * up the server or sending sets Failure and is kept in Exception.
 */
using System;
using System.Linq;
using System.Net.Http;

using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.SIP;


namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class SIPConnectionVerificationCommand : Csla.CommandBase
    {
        private ConnectionTestResult mResult;
        private Exception mException;
        private Guid mId;
        private string mCommand;

        /// <summary>
        /// Only Outbound and Inbound are acted on; any other value sends nothing and leaves mResult
        /// at its initial value.
        /// </summary>
        private SIPConnectionEnumAction mEnumAction;

        public SIPConnectionVerificationCommand(Guid Id, string command, SIPConnectionEnumAction enumAction)
        {
            mId = Id;
            mCommand = command;
            mEnumAction = enumAction;
        }

        public ConnectionTestResult Result
        {
            get { return mResult; }
        }

        public Exception Exception
        {
            get { return mException; }
        }

        protected override void DataPortal_Execute()
        {
            try
            {
                // The as cast gives null for a server that is not a SIPMediaServer; the
                // NullReferenceException that follows is caught and reported as Failure.
                var asd = MediaServerBase.GetByID(mId) as SIPMediaServer;
                asd.NodeMemberHelper.Members.Load();
                // Members are loaded first, and only the first is used; with no members the null
                // member fails on ComputerIP and ends up as Failure.
                SIPMediaServerMember sipMediaServerMember = asd.NodeMemberHelper.Members.FirstOrDefault<SIPMediaServerMember>();
                if (mEnumAction == SIPConnectionEnumAction.Outbound)
                {
                    using (var client = SIPAdapterHelper.GetHttpClientForMediaServer(sipMediaServerMember.ComputerIP, "")) 
                    {
                        SIPAdapterHelper.ExecuteCommandToFreeSwitchWebServer(mCommand, client);
                        // Success is set only after the command call returns, so an exception from
                        // it skips this line and goes to the catch.
                        mResult = ConnectionTestResult.Success;
                    }
                }
                else
                {
                    if (mEnumAction == SIPConnectionEnumAction.Inbound)
                    {
                        using (var client = SIPAdapterHelper.GetHttpClientForMediaServer(sipMediaServerMember.ComputerIP, "managed"))
                        {
                            SIPAdapterHelper.ExecuteCommandToFreeSwitchWebServer(mCommand, client);
                            mResult = ConnectionTestResult.Success;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mResult = ConnectionTestResult.Failure;
                // The exception is kept for the caller instead of thrown, so DataPortal_Execute
                // does not propagate it.
                mException = ex;
            }
        }

    }

}
