/*
 * Saves the exchange-based role of a queue through stored procedures. The role covers a public
 * mail address, back-office URL and public folder, interflow, requeue, hold and non-available
 * timings, a priority, response settings, a maximum route count, and modem and SMS settings.
 * AddNew and Update write the procedure names directly instead of going through getStoredProc.
 * They share the private parameter-name constants, so both calls send the same names. An empty
 * Guid for the interflow queue or either response becomes database NULL, and the other strings and
 * numbers are passed as given. getStoredProc resolves only the read of one record and throws for
 * delete and list.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Data
{
    public class QueueExchangeRole : BaseDeviceData
    {

        #region  Constants/Enumerations  

        /// <summary>
        /// Parameter names used by both AddNew and Update. Changing one changes what both calls
        /// send, so it must still match the names the procedures declare.
        /// </summary>
        private const string SPROC_PARAM_PUBLIC_MAIL_ADDRESS = "@PublicMailaddress";
        private const string SPROC_PARAM_BACK_OFFICE_URL = "@BackOfficeURL";
        private const string SPROC_PARAM_INTERFLOW_TIME = "@InterflowTime";
        private const string SPROC_PARAM_REQUEUE_TIME = "@RequeueTime";
        private const string SPROC_PARAM_PRIORITY = "@Priority";
        private const string SPROC_PARAM_HOLD_REQUEUE_TIMEOUT = "@HoldRequeueTimeOut";
        private const string SPROC_PARAM_NON_AVAILABLE_REQUEUE_TIME = "@NonAvailableRequeueTime";
        private const string SPROC_PARAM_IS_INTERFLOW_EXTERNAL = "@IsInterflowExternal";
        private const string SPROC_PARAM_EXTERNAL_INTERFLOW_POINT = "@ExternalInterflowPoint";
        private const string SPROC_PARAM_INTERFLOW_QUEUE = "@InterflowQueue";
        private const string SPROC_PARAM_RESPONSE = "@Response";
        private const string SPROC_PARAM_FKQUEUE = "@FKQueue";

        /// <summary>
        /// Modem and SMS parameter names, also shared by both write methods so the insert and
        /// update stay in step.
        /// </summary>
        private const string SPROC_PARAM_MODEM_COM_PORT = "@ModemCOMPort";
        private const string SPROC_PARAM_MODEM_PHONE_NUMBER = "@ModemPhoneNumber";
        private const string SPROC_PARAM_MODEM_IS_SMSQUEUE = "@IsSMSQueue";
        private const string SPROC_PARAM_SMS_FINDER_SERVER = "@SMSFinderServer";
        private const string SPROC_PARAM_SMS_USERNAME = "@SMSUsername";
        private const string SPROC_PARAM_SMS_PASSWORD = "@SMSPassword";
        private const string SPROC_PARAM_SMS_REMOTEPORT = "@SMSRemotePort";

        #endregion

        /// <summary>
        /// Only forwards the connection string to the base class. The _objCNN connection used by
        /// both write methods is not declared in this class.
        /// </summary>
        public QueueExchangeRole(string vstrConnString) : base(vstrConnString) { }

        /// <summary>
        /// Adds a new queue exchange based role to a queue in the Call Management system directory.
        /// </summary>
        /// <remarks>Stored Procedure: legacy_proc_Config_AddQueueExchangeRole</remarks>
        public Guid AddNew(string vstrPublicMailAddress,
                            string vstrBackOfficeURL,
                            string vPublicFolderName,
                            int vintInterflowTime,
                            int vintRequeueTime,
                            int vintPriority,
                            int vintHoldRequeueTimeOut,
                            int vintNonAvailableRequeueTime,
                            bool vblnIsInterflowExternal,
                            string vstrExternalInterflowPoint,
                            Guid vintInterflowQueueID,
                            Guid vintResponse,
                            Guid vintResponseOutSideHours,
                            Guid vintFKQueue,
                            bool ResponseEnabled,
                            int iMaxRouteToAgent,
                            string vModemCOMPort,
                            string vModemPhoneNumber,
                            bool vblnIsSMSQueue,
                            string SMSFinderServer,
                            string SMSUsername,
                            string SMSPassword,
                            string SMSRemotePort)
        {

            // Returns the Guid produced by ExecuteSprocAddNew for the inserted role. vintFKQueue
            // is sent as is even when it is Guid.Empty. The interflow queue, response and
            // outside-hours response go through Interaction.IIf, which turns Guid.Empty into
            // DBNull.Value. The interflow-external and response-enabled flags are converted to 1
            // or 0, while vblnIsSMSQueue is passed as a bool. For example, ResponseEnabled = true
            // goes out as @ResponseEnabled = 1. The string arguments, including the SMS and modem
            // values, are passed as given with no empty-to-NULL mapping.
            return DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddQueueExchangeRole", _objCNN,
                        new SqlParameter(SPROC_PARAM_PUBLIC_MAIL_ADDRESS, vstrPublicMailAddress),
                        new SqlParameter(SPROC_PARAM_BACK_OFFICE_URL, vstrBackOfficeURL),
                        new SqlParameter("@PublicFolderName", vPublicFolderName),
                        new SqlParameter(SPROC_PARAM_INTERFLOW_TIME, vintInterflowTime),
                        new SqlParameter(SPROC_PARAM_REQUEUE_TIME, vintRequeueTime),
                        new SqlParameter(SPROC_PARAM_PRIORITY, vintPriority),
                        new SqlParameter(SPROC_PARAM_HOLD_REQUEUE_TIMEOUT, vintHoldRequeueTimeOut),
                        new SqlParameter(SPROC_PARAM_NON_AVAILABLE_REQUEUE_TIME, vintNonAvailableRequeueTime),
                        new SqlParameter(SPROC_PARAM_IS_INTERFLOW_EXTERNAL, Convert.ToInt32(vblnIsInterflowExternal)),
                        new SqlParameter(SPROC_PARAM_EXTERNAL_INTERFLOW_POINT, vstrExternalInterflowPoint),
                        new SqlParameter(SPROC_PARAM_INTERFLOW_QUEUE, Interaction.IIf(vintInterflowQueueID.Equals(Guid.Empty), DBNull.Value, vintInterflowQueueID)),
                        new SqlParameter(SPROC_PARAM_RESPONSE, Interaction.IIf(vintResponse.Equals(Guid.Empty), DBNull.Value, vintResponse)),
                        new SqlParameter("@ResponseOutsideHours", Interaction.IIf(vintResponseOutSideHours.Equals(Guid.Empty), DBNull.Value, vintResponseOutSideHours)),
                        new SqlParameter(SPROC_PARAM_FKQUEUE, vintFKQueue),
                        new SqlParameter("@ResponseEnabled", Convert.ToInt32(ResponseEnabled)),
                        new SqlParameter("@MaxRouteToAgent",iMaxRouteToAgent),
                        new SqlParameter(SPROC_PARAM_MODEM_COM_PORT, vModemCOMPort),
                        new SqlParameter(SPROC_PARAM_MODEM_PHONE_NUMBER, vModemPhoneNumber),
                        new SqlParameter(SPROC_PARAM_MODEM_IS_SMSQUEUE, vblnIsSMSQueue),
                        new SqlParameter(SPROC_PARAM_SMS_FINDER_SERVER, SMSFinderServer),
                        new SqlParameter(SPROC_PARAM_SMS_USERNAME, SMSUsername),
                        new SqlParameter(SPROC_PARAM_SMS_PASSWORD, SMSPassword),
                        new SqlParameter(SPROC_PARAM_SMS_REMOTEPORT, SMSRemotePort));

        }

        /// <summary>
        /// Updates an existing queue exchange based role to a queue in the Call Management system directory.
        /// </summary>
        /// <remarks>Stored Procedure: legacy_proc_Config_UpdateQueueExchangeRole</remarks>
        public void Update(Guid vintID,
                                   string vstrPublicMailAddress,
                                   string vstrBackOfficeURL,
                                   string vPublicFolderName,
                                   int vintInterflowTime,
                                   int vintRequeueTime,
                                   int vintPriority,
                                   int vintHoldRequeueTimeOut,
                                   int vintNonAvailableRequeueTime,
                                   bool vblnIsInterflowExternal,
                                   string vstrExternalInterflowPoint,
                                   Guid vintResponseOutSideHours,
                                   Guid vintInterflowQueueID,
                                   Guid vintResponse,
                                   bool ResponseEnabled,
                                   int iMaxRouteToAgent,
                                    string vModemCOMPort,
                                    string vModemPhoneNumber,
                                    bool vblnIsSMSQueue,
                                    string smsFinderServer,
                                    string smsUsername,
                                    string smsPassword,
                                    string smsRemotePort)

        {

            // Updates the role identified by vintID through ExecuteSproc and returns nothing. Its
            // signature takes vintResponseOutSideHours before vintInterflowQueueID and
            // vintResponse, which differs from AddNew's order, so a caller passing arguments by
            // position has to follow this order. There is no @FKQueue parameter, so an update
            // never sends the queue link. NULL mapping and flag conversion follow AddNew: empty
            // interflow and response Guids become NULL, two flags become 1 or 0, and the SMS queue
            // flag stays a bool.
            DataUtilities.ExecuteSproc("legacy_proc_Config_UpdateQueueExchangeRole", ref _objCNN,
                        new SqlParameter(SPROC_PARAM_PUBLIC_MAIL_ADDRESS, vstrPublicMailAddress),
                        new SqlParameter("@ID", vintID),
                         new SqlParameter("@PublicFolderName", vPublicFolderName),
                        new SqlParameter(SPROC_PARAM_BACK_OFFICE_URL, vstrBackOfficeURL),
                        new SqlParameter(SPROC_PARAM_INTERFLOW_TIME, vintInterflowTime),
                        new SqlParameter(SPROC_PARAM_REQUEUE_TIME, vintRequeueTime),
                        new SqlParameter(SPROC_PARAM_PRIORITY, vintPriority),
                        new SqlParameter(SPROC_PARAM_HOLD_REQUEUE_TIMEOUT, vintHoldRequeueTimeOut),
                        new SqlParameter(SPROC_PARAM_NON_AVAILABLE_REQUEUE_TIME, vintNonAvailableRequeueTime),
                        new SqlParameter(SPROC_PARAM_IS_INTERFLOW_EXTERNAL, Convert.ToInt32(vblnIsInterflowExternal)),
                        new SqlParameter(SPROC_PARAM_EXTERNAL_INTERFLOW_POINT, vstrExternalInterflowPoint),
                        new SqlParameter(SPROC_PARAM_INTERFLOW_QUEUE, Interaction.IIf(vintInterflowQueueID.Equals(Guid.Empty), DBNull.Value, vintInterflowQueueID)),
                        new SqlParameter("@ResponseOutsideHours", Interaction.IIf(vintResponseOutSideHours.Equals(Guid.Empty), DBNull.Value, vintResponseOutSideHours)),
                        new SqlParameter(SPROC_PARAM_RESPONSE, Interaction.IIf(vintResponse.Equals(Guid.Empty), DBNull.Value, vintResponse)),
                        new SqlParameter("@ResponseEnabled", Convert.ToInt32(ResponseEnabled)),
                        new SqlParameter("@MaxRouteToAgent",iMaxRouteToAgent),
                        new SqlParameter(SPROC_PARAM_MODEM_COM_PORT, vModemCOMPort),
                        new SqlParameter(SPROC_PARAM_MODEM_PHONE_NUMBER, vModemPhoneNumber),
                        new SqlParameter(SPROC_PARAM_MODEM_IS_SMSQUEUE, vblnIsSMSQueue),
                        new SqlParameter(SPROC_PARAM_SMS_FINDER_SERVER, smsFinderServer),
                        new SqlParameter(SPROC_PARAM_SMS_USERNAME, smsUsername),
                        new SqlParameter(SPROC_PARAM_SMS_PASSWORD, smsPassword),
                        new SqlParameter(SPROC_PARAM_SMS_REMOTEPORT, smsRemotePort));

        }

        /// <summary>
        /// Gives the stored procedure name given the stored procedure enumeration.
        /// </summary>
        /// <returns>Stored Procedure Name</returns>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {

            // Starts as null. The method returns that null for AddNew, Update and any other
            // operation without a case, because those write methods name their procedures
            // directly.
            string strStoredProcName = default;

            switch (vintStoredProc)
            {
                // Delete and getAll are refused with NotImplementedException. A caller that asks
                // for either fails at this call before any procedure is named or run.
                case enuStoredProcName.Delete:
                        throw new NotImplementedException("The requested role action will be handled by database triggers, not directly callable via code.");
                case enuStoredProcName.getAll:
                        throw new NotImplementedException("The requested role action will be handled by database triggers, not directly callable via code.");
                // Reading one role's attributes is the only operation this method resolves to a
                // procedure name.
                case enuStoredProcName.getIndividual:
                    strStoredProcName = "legacy_proc_Config_getQueueExchangeAttributes";
                    break;
            }

            return strStoredProcName;

        }

    }
}
