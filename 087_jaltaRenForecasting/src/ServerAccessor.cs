/*
 * Gives forecasting code one IForecastingServer object that reaches the server over one of two
 * transports, chosen once in the constructor and never changed. In WCF mode each call builds a
 * fresh service client from ServiceFactory and wraps its arguments in a request message. In
 * remoting mode calls are forwarded to a proxy created by Activator.GetObject. Most reads log a
 * failure and return null (or false) instead of throwing. StoreForecastData, the WCF licensing
 * check and the WCF-unsupported GetSchedules and dated schedule read let exceptions reach the
 * caller.
 */
using System;
using System.Data;
using System.Linq;
using Csla;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Forecasting
{
    /// <summary>
    /// Central place for locking with the server
    /// </summary>
    public class ServerAccessor : IForecastingServer
    {
        #region Member Variables

        /// <summary>
        /// Set once in the constructor; every method branches on it to choose WCF or remoting.
        /// </summary>
        private readonly bool _mUseWcf;
        /// <summary>
        /// Used only for logging and for creating the remoting proxy.
        /// </summary>
        private readonly string _mRemoteUri;
        /// <summary>
        /// Assigned only on the remoting path and stays null in WCF mode, so only branches where
        /// _mUseWcf is false dereference it.
        /// </summary>
        private readonly IForecastingServer m_RemoteForecasting;

        #endregion

        /// <summary>
        /// Creates the connection to the Forecasting Server  using the specified server config for
        /// MarshalByRef reference 
        /// </summary>
        /// <param name="forecastingServerUri">URI (tcp) of the server</param>
        public ServerAccessor(bool useWcf, string strForecastingServerUri)
        {
            _mUseWcf = useWcf;
            _mRemoteUri = strForecastingServerUri;

            // WCF mode needs an authenticated session before any service call; remoting mode needs
            // a proxy instead.
            if (_mUseWcf)
            {
                Logger.Log(Level.Info, "ServerAccessor:: Using ServerAccessor over WCF");

                //check to see if already logged in. could be due to windows authentication
                if (!Authentication.Instance.IsLoggedIn)
                {
                    Logger.Log(Level.Info, "ServerAccessor:: Not already logged in to EnterpriseServices. Attempting to log in to " + strForecastingServerUri);
                    var uri = new Uri(strForecastingServerUri);
                    var host = uri.Host;
                    Authentication.Instance.LoginProcess(host);
                }
            }
            else
            {
                Logger.Log(Level.Info, "ServerAccessor:: Using Remoting to retrieve DeviceDataset: RemoteUri = ", _mRemoteUri);
                // GetObject only builds a proxy without contacting the server; the device query
                // that follows makes the first round trip, so an unreachable server throws out of
                // the constructor. The returned dataset is discarded.
                m_RemoteForecasting = (IForecastingServer)Activator.GetObject(typeof(IForecastingServer), _mRemoteUri);

                // Retrieve some sample data from the device
                DeviceDataset tmpDeviceDataset = m_RemoteForecasting.GetForecastingDevices(EDeviceType.eVoice);
            }
        }

        /// <summary>
        /// Passes its arguments unchanged to whichever transport is active and returns null when
        /// either path fails, so callers must check for null.
        /// </summary>
        public ForecastingData GetForecastingData(Guid deviceId, bool isQueue, bool overMidnight, DateTime[] forecastingDates, int FKLowTimeInterval, int FKHighTimeInterval, int FKReportPeriodInterval)
        {
            ForecastingData forecastingDataset;
            if (_mUseWcf)
            {
                try
                {
                    Logger.Log(Level.Info, "ServerAccessor::GetForecastingData: connecting to EnterpriseReportingService over WCF");

                    // A new client is created per call; no connection is kept across methods.
                    var enterpriseReportingService = ServiceFactory.Reporting.CreateEnterpriseReportingService();

                    var request = new GetForecastingHistoricalDataRequest
                    {
                        DeviceID = deviceId,
                        IsQueue = isQueue,
                        OverMidnight = overMidnight,
                        ForecastingDates = forecastingDates,
                        LowTimeInterval = FKLowTimeInterval,
                        HighTimeInterval = FKHighTimeInterval,
                        ReportPeriodInterval = FKReportPeriodInterval
                    };
                    var response = enterpriseReportingService.GetForecastingHistoricalData(request);
                    // Any exception from the service call or from this check lands in the catch
                    // below, which logs it and yields null.
                    response.CheckErrorsAndThrow();
                    if (response.HasErrors)
                    {
                        Logger.Log(Level.Error, "ServerAccessor::GetForecastingData: error retrieving historical data from EnterpriseServicesReporting: " + response.Error.InnerExceptionMessage);
                    }
                    forecastingDataset = response.ForecastingData;
                }
                catch (Exception e)
                {
                    // Logs the inner exception's message when there is one, so a wrapped remoting
                    // or service fault shows its cause; otherwise the exception's own message.
                    Logger.Log(Level.Error, "ServerAccessor::GetForecastingData: Unable to retrieve VoiceForecastingData. EnterpriseReportingSevice error was: " + (e.InnerException ?? e).Message);
                    forecastingDataset = null;
                }
            }
            else
            {
                // Retrieve some sample data from the device
                try
                {
                    Logger.Log(Level.Detailed, "ServerAccessor::GetForecastingData: retrieving historical data using Remoting");
                    forecastingDataset = this.m_RemoteForecasting.GetForecastingData(deviceId, isQueue, overMidnight, forecastingDates, FKLowTimeInterval, FKHighTimeInterval, FKReportPeriodInterval);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "ServerAccessor::GetForecastingData: Error, unable to retrieve historical data using Remoting.  Setting dataset to null.  Error was: " + (e.InnerException ?? e).Message);
                    forecastingDataset = null;
                }
            }

            return forecastingDataset;
        }

        /// <summary>
        /// Gets stored forecasted data for the selected schedule. Overloaded to allow an optional start date
        /// </summary>
        /// <param name="SchedCode">The guid of the selected schedule</param>
        /// <param name="startDate">The earliest forecast date to get</param>
        /// <returns>Dataset with FKSchedule (guid), Date and all relavent distributions</returns>
        public DSForecasting GetStoredForecastDataForSchedule(Guid schedCode, DateTime startDate, DateTime endDate)
        {
            // Throws before any logging, so a WCF caller gets NotImplementedException rather than
            // null.
            if (_mUseWcf)
                throw new NotImplementedException("GetStoredForecastDataForSchedule is not implemented for WCF access");

            DSForecasting DS;
            try
            {
                Logger.Log(Level.Detailed, "ServerAccessor::GetStoredForecastDataForSchedule: Retrieving forecasted data for schedule " + schedCode + ", startdate = " + startDate.ToShortDateString() + ", enddate = " + endDate.ToShortDateString() + ".");
                // The dates are passed unchanged; no check is made that startDate precedes
                // endDate.
                DS = m_RemoteForecasting.GetStoredForecastDataForSchedule(schedCode, startDate, endDate);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "ServerAccessor::GetStoredForecastDataForSchedule: Error, unable to retrieve forecasted data for schedule " + schedCode + ".  Setting dataset to null.  Error was: " + (e.InnerException ?? e).Message);
                DS = null;
            }

            return DS;
        }

        /// <summary>
        /// Gets stored forecasted data for the selected schedule. All stored dates for the schedule
        /// will be retried.
        /// </summary>
        /// <param name="SchedCode">The guid of the selected schedule</param>
        /// <returns>Dataset with FKSchedule (guid), Date and all relavent distributions</returns>
        public DSForecasting GetStoredForecastDataForSchedule(Guid schedCode)
        {
            DSForecasting DS;
            try
            {
                Logger.Log(Level.Detailed, "ServerAccessor::GetStoredForecastDataForSchedule: Retrieving forecasted data for schedule " + schedCode + ".");
                // Unlike the dated overload, this asks for every stored date of the schedule.
                DS = m_RemoteForecasting.GetStoredForecastDataForSchedule(schedCode);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "ServerAccessor::GetStoredForecastDataForSchedule: Error, unable to retrieve forecasted data for schedule " + schedCode + ".  Setting dataset to null.  Error was: " + (e.InnerException ?? e).Message);
                DS = null;
            }

            return DS;
        }

        /// <summary>
        /// Gets an array of dates that the specified schedule has saved forecasting data for
        /// </summary>
        /// <param name="SchedCode">Guid of the schedule of interest</param>
        /// <returns>Array of type DateTime</returns>
        public DateTime[] GetDaysWithStoredForecastDataForSchedule(Guid schedCode)
        {
            // Starts as null, and WCF mode returns it without any call, so callers see the same
            // null as for a failed remoting request.
            DateTime[] DatesWithStoredForecastData = null;

            if (!_mUseWcf)
            {
                try
                {
                    Logger.Log(Level.Detailed, "ServerAccessor::GetDaysWithStoredForecastDataForSchedule: Retrieving array of forecasted dates for schedule " + schedCode + ".");
                    DatesWithStoredForecastData = m_RemoteForecasting.GetDaysWithStoredForecastDataForSchedule(schedCode);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "ServerAccessor::GetDaysWithStoredForecastDataForSchedule: Error, unable to retrieve array of forecasted dates for schedule " + schedCode + ".  Array set to null. Error was: " + (e.InnerException ?? e).Message);
                    DatesWithStoredForecastData = null;
                }
            }
            return DatesWithStoredForecastData;
        }

        /// <summary>
        /// Stores the distributions supplied in the DSForecasting dataset to the database
        /// </summary>
        /// <param name="forecastData">A DSForecasting dataset containing formatted data</param>
        public void StoreForecastData(DSForecasting forecastData)
        {
            // Only the SchedNameCode and ForecastedData tables are merged into a new
            // DSForecasting, so any other tables in forecastData are not sent. This branch has no
            // try, so service errors reach the caller unlogged.
            if (_mUseWcf)
            {
                var enterpriseReportingService = ServiceFactory.Reporting.CreateEnterpriseReportingService();
                var request = new StoreForecastDataRequest();
                request.DSForecasting = new DSForecasting();
                request.DSForecasting.Merge(forecastData.SchedNameCode);
                request.DSForecasting.Merge(forecastData.ForecastedData);
                enterpriseReportingService.StoreForecastData(request).CheckErrorsAndThrow();
            }
            else
            {
                // Remoting failures are logged and rethrown, so the caller can tell whether the save
                // succeeded.
                try
                {
                    Logger.Log(Level.Detailed, "ServerAccessor::StoreForecastData");
                    // Remoting sends the caller's whole dataset rather than a copy of two tables.
                    m_RemoteForecasting.StoreForecastData(forecastData);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "ServerAccessor::StoreForecastData: Error, unable to save forecasted data. Error was: " + (e.InnerException ?? e).Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the a DataSet containing all the forecastable [Voice/Email] contact centre devices (currently queues or queue groups)
        /// </summary>
        /// <returns>A device dataset containing id, name of queue / queuegroup</returns>
        public DeviceDataset GetForecastingDevices(EDeviceType deviceType)
        {
            DeviceDataset deviceDataset;
            if (_mUseWcf)
            {
                try
                {
                    Logger.Log(Level.Detailed, "ServerAccessor::GetForecastingDevices");

                    // The WCF service returns all queue configuration, so the deviceType filter is
                    // applied here on the client.
                    var enterpriseConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                    var request = new GetQueueDataRequest();
                    var response = enterpriseConfigService.GetQueueData(request);
                    response.CheckErrorsAndThrow();

                    deviceDataset = new DeviceDataset();
                    // A queue is kept when its node's FKNodeType matches deviceType through
                    // isCorrectType; rows are added with the queue's Pkey and Name.
                    foreach (var queueRow in response.Data.tblConfig_Queue)
                    {
                        if (isCorrectType(deviceType, queueRow.tblEnterpriseConfig_NodeRow.FKNodeType))
                            deviceDataset.Queues.AddQueuesRow(queueRow.Pkey, queueRow.Name);
                    }

                    // A queue group is kept when at least one member queue matches; a group with
                    // no members is dropped because Any over no rows is false.
                    foreach (var queueGroupRow in response.Data.tblConfig_QueueGroup)
                    {
                        if (containsCorrectType(deviceType, queueGroupRow))
                            deviceDataset.QueueGroups.AddQueueGroupsRow(queueGroupRow.Pkey, queueGroupRow.Name);
                    }
                }
                catch (Exception e)
                {
                    // WCF failures are shown to the user in a message box rather than logged, then
                    // null is returned.
                    System.Windows.Forms.MessageBox.Show("ServerAccessor::GetForecastingDevices  Exception calling service: " + e.Message);
                    deviceDataset = null;
                }
            }
            else
            {
                try
                {
                    Logger.Log(Level.Detailed, "ServerAccessor::GetForecastingDevices");
                    // Remoting passes deviceType to the server and returns its dataset as is.
                    deviceDataset = m_RemoteForecasting.GetForecastingDevices(deviceType);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "ServerAccessor::GetForecastingDevices: Unable to retrieve forecasting devices (queues or queue groups). Setting DeviceDataset to null. Error was: " + (e.InnerException ?? e).Message);
                    deviceDataset = null;
                }
            }

            return deviceDataset;
        }

        /// <summary>
        /// Retrieves a DSForecasting dataset that includes the schedule code and schedule name
        /// </summary>
        /// <returns>DSForecasting dataset</returns>
        public DSForecasting GetSchedules()
        {
            if (_mUseWcf)
            {
                // Thrown before the try below, so it reaches the caller instead of becoming null.
                throw new NotImplementedException("GetSchedules is not implemented for webservices");
            }
            try
            {
                Logger.Log(Level.Detailed, "ServerAccessor::GetSchedules");
                return m_RemoteForecasting.GetSchedules();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "ServerAccessor::GetSchedules: Unable to retrieve schedules. Setting dataset to null. Error was: " + (e.InnerException ?? e).Message);
                return null;
            }
        }

        /// <summary>
        /// Checks whether the current CMB installation is licences for 6120 (or license any forecastable component)
        /// </summary>
        /// <returns>True if licensed</returns>
        public bool Is6120Licensed()
        {
            if (_mUseWcf)
            {
                // Asks for allocation details too and returns only
                // IsLicensedForContactCentreScheduling; service errors are thrown rather than
                // turned into false.
                var response = ServiceFactory.Management.CreateLicensingService().
                    GetLicenseInformation(new GetLicenseInformationRequest { IncludeAllocationInformation = true });
                response.CheckErrorsAndThrow();

                return response.License.IsLicensedForContactCentreScheduling;
            }

            bool licensed;
            try
            {
                licensed = m_RemoteForecasting.Is6120Licensed();
                Logger.Log(Level.Detailed, "ServerAccessor::Is6120Licensed = " + licensed);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "ServerAccessor::Is6120Licensed: can't determine WFS licensing status. Setting to false. Error = " + (e.InnerException ?? e).Message);
                // A remoting failure is treated as unlicensed.
                licensed = false;
            }

            return licensed;
        }

        #region Utility methods

        /// <summary>
        /// Maps a device type to the node type codes it accepts: eVoice accepts eight codes,
        /// eEMail, eChat and Dialer one each, and any other device type matches nothing. For
        /// example eVoice with 15 gives true, while eEMail with 15 gives false.
        /// </summary>
        public bool isCorrectType(EDeviceType deviceType, int nodeType)
        {
            var correctType = false;

            if (deviceType == EDeviceType.eVoice)
            {
                correctType = nodeType == 1 || //Inbound voice
                              nodeType == 2 || //Outbound voice
                              nodeType == 3 || //Blended voice
                              nodeType == 4 || //Inbound IVR
                              nodeType == 5 || //Inbound VMI
                              nodeType == 15 || //Callback Queues
                              nodeType == 16 || //VaE Queues
                              nodeType == 19;//VaE VoiceEmail Queues
            }
            else if (deviceType == EDeviceType.eEMail)
            {
                correctType = nodeType == 7;
            }
            else if (deviceType == EDeviceType.eChat)
            {
                correctType = nodeType == 17;
            }
            else if (deviceType == EDeviceType.Dialer)
            {
                correctType = nodeType == 14;
            }

            return correctType;
        }

        /// <summary>
        /// Walks each member row to its queue row and that queue's node row, returning true at the
        /// first member whose node type matches.
        /// </summary>
        public bool containsCorrectType(EDeviceType deviceType, DSQueue.tblConfig_QueueGroupRow queueGroupRow)
        {
            return queueGroupRow.GettblConfig_QueueGroupMembersRows().Any(queueGroupMemberRow => isCorrectType(deviceType, queueGroupMemberRow.tblConfig_QueueRow.tblEnterpriseConfig_NodeRow.FKNodeType));
        }

        #endregion
    }
}
