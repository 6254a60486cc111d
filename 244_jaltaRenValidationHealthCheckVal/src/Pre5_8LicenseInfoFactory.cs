/*
 * Builds a Pre5_8LicenseInformation from a license file read through the PFREADLICENSELib COM
 * interop component, then derives summary flags from it. CreatePre5_8LicenseInformation runs three
 * steps in a fixed order. FillLicenseInfo reads the file and works out the warranty days.
 * FillIsLicensedInfo then derives product flags from the totals the first step copied in.
 * FillProServInfo last adds installed professional-services details. The file path comes from the
 * static LicenceFileLocation and LicenceFileName settings unless a caller passes one explicitly.
 * These settings are shared by every caller in the process.
 */
namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    using Interop.PFREADLICENSELib;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Runtime.InteropServices;
    using System.IO;

    
    public static class Pre5_8LicenseInfoFactory
    {
        /// <summary>
        /// Directory of the license file, used by LicenseFullPath. It has no default, so it must be
        /// set before any overload that does not take a file name is called.
        /// </summary>
        public static string LicenceFileLocation { get; set; }
        
        /// <summary>
        /// Backing field for LicenceFileName. LicenseFullPath reads this field directly, so
        /// assigning LicenceFileName changes the file every later default-path call reads.
        /// </summary>
        private static string c_LICFILENAME = "PFLicense.lis";
        public static string LicenceFileName
        { 
            get { return c_LICFILENAME; }
            set { c_LICFILENAME = value; }
        }
        
        /// <summary>
        /// Resolves the default path via LicenseFullPath and delegates to the two-argument
        /// overload.
        /// </summary>
        public static Pre5_8LicenseInformation CreatePre5_8LicenseInformation(bool ignoreAllocationInformation)
        {
            return CreatePre5_8LicenseInformation(ignoreAllocationInformation, LicenseFullPath);
        }
        
        /// <summary>
        /// The call order matters. FillIsLicensedInfo reads the totals, and possibly IsLicensed, as
        /// FillLicenseInfo left them, so swapping the first two steps would derive flags from
        /// unfilled values. Exceptions from reading the file are not caught here and reach the
        /// caller.
        /// </summary>
        public static Pre5_8LicenseInformation CreatePre5_8LicenseInformation(bool ignoreAllocationInformation,string pfLicenseFileName)
        {
            Pre5_8LicenseInformation info = new Pre5_8LicenseInformation();
            FillLicenseInfo(ref info, pfLicenseFileName);
            FillIsLicensedInfo(ref info);
            FillProServInfo(ref info);
            return info;
        }

        
        /// <summary>
        /// Same as calling the one-argument overload with false, reading from the default path.
        /// </summary>
        public static Pre5_8LicenseInformation CreatePre5_8LicenseInformation()
        {
            return CreatePre5_8LicenseInformation(false);
        }
        
        /// <summary>
        /// Resets every derived flag to false first, so an unlicensed result keeps them all false
        /// even if the object was filled before. It then sets each flag from the totals. It also
        /// counts how many separately licensed components are present to decide
        /// IsMultimediaEnterprise.
        /// </summary>
        private static void FillIsLicensedInfo(ref Pre5_8LicenseInformation info)
        {
            info.IsCallAccountingWithVoiceEnterprise = false;
            info.IsLicensedForInteractiveContactCentre = false;
            info.IsLicensedForContactCentreScheduling = false;
            info.IsLicensedForEmail = false;
            info.IsLicensedForIQR = false;
            info.IsLicensedForCallAccounting = false;
            info.IsLicensedForChat = false;
            info.IsLicensedForFax = false;
            info.IsLicensedForVoice = false;
            info.IsMultimediaEnterprise = false;
            info.IsOnlyCallAccountingEnterprise = false;
            info.IsOnlyVoiceEnterprise = false;
            
            
            // Everything below runs only when IsLicensed is true. In ReadLicFile, an expired demo
            // sets IsLicensed to false, so an expired demo keeps every flag false.
            if (info.IsLicensed)
            {
                //Determine if it is multimedia based on several components below being licensed.
                Int32 multimediaQty = 0;

                if (info.TotalCallAccountingNodeConnectionPoints > 0 && info.TotalVoiceAgentLicenses > 0)
                {
                    info.IsCallAccountingWithVoiceEnterprise = true;
                    // It now counts as a multimedia license
                    multimediaQty++;
                }

                if (info.TotalInteractiveMediaServerConnectionPoints > 0)
                {
                    info.IsLicensedForInteractiveContactCentre = true;
                    multimediaQty++;
                }

                if (info.TotalContactCentreSchedulingEmployeeLicenses > 0)
                {
                    info.IsLicensedForContactCentreScheduling = true;
                    multimediaQty++;
                }

                if (info.TotalEmailMediaServerLicenses > 0)
                {
                    info.IsLicensedForEmail = true;
                    multimediaQty++;
                }

                if (info.TotalIQRMediaServerLicenses > 0)
                {
                    info.IsLicensedForIQR = true;
                    multimediaQty++;
                }

                // Sets IsLicensedForCallAccounting without incrementing multimediaQty.
                if (info.TotalCallAccountingNodeConnectionPoints > 0)
                {
                    info.IsLicensedForCallAccounting = true;
                }

                if (info.TotalChatMediaServerLicenses > 0)
                {
                    info.IsLicensedForChat = true;
                    multimediaQty++;
                }

                if (info.TotalFaxMediaServerLicenses > 0)
                {
                    info.IsLicensedForFax = true;
                    multimediaQty++;
                }
                // Voice node connection points set IsLicensedForVoice but are not counted toward
                // multimedia.
                if (info.TotalVoiceEnterpriseNodeConnectionPoints > 0)
                {
                    info.IsLicensedForVoice = true;
                }

                //If "Traffic Reporting" is licensed, it also counts towards multimedia.
                try 
                { 
                    // Any exception from reading IsLicensedForTrafficReporting is swallowed here,
                    // and traffic reporting is then simply not counted.
                    if (info.IsLicensedForTrafficReporting) 
                        multimediaQty++; 
                }
                catch{}

                // Needs at least two counted components. For example, email plus chat gives 2 and
                // sets the flag, while fax alone gives 1 and leaves it false.
                if (multimediaQty > 1)
                {
                    info.IsMultimediaEnterprise = true;
                }

                // Requires call accounting points with no voice agents and no multimedia agents;
                // any agent license of either kind rules it out.
                if (info.TotalCallAccountingNodeConnectionPoints > 0 &&
                    info.TotalVoiceAgentLicenses == 0 &&
                    info.TotalMultimediaAgentLicenses == 0)
                {
                    info.IsOnlyCallAccountingEnterprise = true;
                }

                // Checks only that none of the other products are present; it does not test any
                // voice total. A license with none of these products is therefore marked
                // voice-only.
                if (info.TotalEmailMediaServerLicenses == 0 &&
                    info.TotalFaxMediaServerLicenses == 0 &&
                    info.TotalChatMediaServerLicenses == 0 &&
                    info.TotalCallAccountingNodeConnectionPoints == 0 &&
                    info.TotalContactCentreSchedulingEmployeeLicenses == 0 &&
                    info.TotalIQRMediaServerLicenses == 0 &&
                    !info.IsLicensedForTrafficReporting)
                {
                    info.IsOnlyVoiceEnterprise = true;
                }
            }
        }
       
        /// <summary>
        /// Reads the file first, so WarrantyExpiresDate is filled before the remaining days are
        /// computed from it.
        /// </summary>
        private static void FillLicenseInfo(ref Pre5_8LicenseInformation info, String fileName)
        {
            ReadLicFile(ref info, fileName);
            
            // TimeSpan.Days truncates toward zero, so 12 hours left gives 0 days, and
            // IsWarrantyExpired becomes true on the last partial day as well as afterwards.
            TimeSpan span = info.WarrantyExpiresDate - DateTime.Now;

            info.DaysRemainingBeforeWarrantyExpires = span.Days;
            info.IsWarrantyExpired = (info.DaysRemainingBeforeWarrantyExpires <= 0);
        }
        
        /// <summary>
        /// Each value starts at null, DateTime.MinValue or 0. Every variable is passed by ref to
        /// the COM reader, which fills them, and only afterwards are they copied or converted onto
        /// info. Integer "isLicensedFor" values are flags converted to bool later.
        /// </summary>
        private static void ReadLicFile(ref Pre5_8LicenseInformation info, String file)
        {
            //ADS License Values
            string
                subLicVersion = null,
                yyyymmHistory = null,
                psiteKey = null,
                companyName = null,
                companyAddress1 = null,
                companyAddress2 = null,
                companyAddress3 = null;

            DateTime
                warrantyStartDate = DateTime.MinValue,
                warrantyExpiresDate = DateTime.MinValue;

            int beginSubMonth = 0;
            DateTime demoExpiresDate = DateTime.MinValue;
            string customReports = null;
            int totalApClusters = 0,
                totalVoiceEnterpriseNodeLicenses = 0,
                totalAuTemplates = 0,
                totalEmailMediaServerLicenses = 0,
                totalFaxMediaServerLicenses = 0,
                totalChatMediaServerLicenses = 0,
                totalIciLicenses = 0,
                totalIggLicenses = 0,
                totalIQueueNodes = 0,
                totalVoiceAgentLicenses = 0,
                totalMultimediaAgentLicenses = 0,
                totalContactCentreSchedulingEmployeeLicenses = 0,
                svLrLicensesQty = 0,
                totalCallAccountingMediaServerLicenses = 0,
                totalCallAccountingExtensionLicenses = 0,
                isLicensedForRealTimeScheduleAherence = 0,
                isLicensedForTrafficReporting = 0,
                isLicensedForCallAccountingSubscriber = 0,
                totalTrafficTSpansLicenses = 0,
                totalSubscriberExtensionLicenses = 0,
                totalCcConnectorWebpointLicenses = 0,
                totalCaIciLicenses = 0,
                totalCaVoiceNodeConnectionPoints = 0,
                isLicensedForAcdStatusBoards = 0,
                totalContractCentrePhonesetLicenses = 0,
                totalContactCenterSoftphoneLicenses = 0,
                isLicensedForIqContactCentreTheWorks = 0,
                totalInteractiveMediaServerLicenses = 0,
                totalInteractiveMediaServerGatewayLicenses = 0,
                isLicensedForIqContactcentreOnline = 0,
                totalIQueueNodeGateways = 0,
                totalIQueueConnectionPoints = 0,
                totalVisualQueueLicenses = 0,
                totalVisualQueueGatewayLicenses = 0,
                totalVisualQueueConnectionPoints = 0,
                totalVoiceEnterpriseNodeGatewayLicenses = 0,
                maxPBXLicensePoints = 0,
                totalCALicensedPorts = 0,
                totalIQRMediaServerLicenses = 0,
                totalIQueueVoiceCallbackLicenses = 0,
                totalIQueueWebCallbackLicenses = 0,
                totalIQueueANIDNISRouting = 0,
                totalIQueueCollectDTMF = 0,
                totalIQueueRemoteDatabaseVerification = 0,
                totalIQueueAgentRecording = 0,
                isLicensedForIQueueTheWorks = 0,
                warrantyType = 0,
                totalIQueueServers = 0,
                totalIQueuePortsPerServer = 0,
                totalResilientEmployeeLicenses = 0,
                isLicensedForResilientCallAccountingReporting = 0,
                isLicensedForVisualArchitect = 0,
                isLicensedForChatIntegration = 0,
                isLicensedForFlexibleReporting = 0,
                isLicensedForWorkforceManagementConnector = 0,
                isLicensedForScreenPop = 0,
                isLicensedForScreenPopCRM = 0,
                isLicensedForScreenPopSalesForce = 0,
                totalScreenPopAgentLicenses = 0,
                isLicensedForHighAvailability = 0,
                isLicensedForMccTheWorks = 0,
                isLicensedForVerintCallRecording = 0,
                isLicensedForOasisCallRecording = 0,
                availLicensedPorts = 0,
                isLicensedForEmployeeSelfService = 0,
                isLicensedForThirdPartyCallRecording = 0,
                mediaServLicQty = 0,
                totalAPIClientLicenses = 0,
                totalAPIServerLicenses = 0,
                isLicensedForEmployeePortal = 0,
                totalSalesForceAgents = 0;


            PFReadV4LicenseClass v4License = null;
            try
            {
                // The COM object is created before the file check so that the finally block can
                // release it on every path, including a missing file.
                v4License = new PFReadV4LicenseClass();

                // A missing file raises ApplicationException inside the try, so the catch below
                // logs it the same way as a reader failure and rethrows it.
                if (!File.Exists(file))
                    throw new ApplicationException(string.Format("The file {0} does not exit", file));

                v4License.ReadPFLicenseV5dot5(file,
                    ref subLicVersion,
                    ref yyyymmHistory,
                    ref psiteKey,
                    ref companyName,
                    ref companyAddress1,
                    ref companyAddress2,
                    ref companyAddress3,
                    ref warrantyStartDate,
                    ref warrantyExpiresDate,
                    ref beginSubMonth,
                    ref demoExpiresDate,
                    ref customReports,
                    ref totalApClusters,
                    ref totalVoiceEnterpriseNodeLicenses,
                    ref totalAuTemplates,
                    ref totalEmailMediaServerLicenses,
                    ref totalFaxMediaServerLicenses,
                    ref totalChatMediaServerLicenses,
                    ref totalIciLicenses,
                    ref totalIggLicenses,
                    ref totalIQueueNodes,
                    ref totalVoiceAgentLicenses,
                    ref totalMultimediaAgentLicenses,
                    ref totalContactCentreSchedulingEmployeeLicenses,
                    ref svLrLicensesQty,
                    ref totalCallAccountingMediaServerLicenses,
                    ref totalCallAccountingExtensionLicenses,
                    ref isLicensedForRealTimeScheduleAherence,
                    ref isLicensedForTrafficReporting,
                    ref isLicensedForCallAccountingSubscriber,
                    ref totalTrafficTSpansLicenses,
                    ref totalSubscriberExtensionLicenses,
                    ref totalCcConnectorWebpointLicenses,
                    ref totalCaIciLicenses,
                    ref totalCaVoiceNodeConnectionPoints,
                    ref isLicensedForAcdStatusBoards,
                    ref totalContractCentrePhonesetLicenses,
                    ref totalContactCenterSoftphoneLicenses,
                    ref isLicensedForIqContactCentreTheWorks,
                    ref totalInteractiveMediaServerLicenses,
                    ref totalInteractiveMediaServerGatewayLicenses,
                    ref isLicensedForIqContactcentreOnline,
                    ref totalIQueueNodeGateways,
                    ref totalIQueueConnectionPoints,
                    ref totalVisualQueueLicenses,
                    ref totalVisualQueueGatewayLicenses,
                    ref totalVisualQueueConnectionPoints,
                    ref totalVoiceEnterpriseNodeGatewayLicenses,
                    ref maxPBXLicensePoints,
                    ref totalCALicensedPorts,
                    ref totalIQRMediaServerLicenses,
                    ref totalIQueueVoiceCallbackLicenses,
                    ref totalIQueueWebCallbackLicenses,
                    ref totalIQueueANIDNISRouting,
                    ref totalIQueueCollectDTMF,
                    ref totalIQueueRemoteDatabaseVerification,
                    ref totalIQueueAgentRecording,
                    ref isLicensedForIQueueTheWorks,
                    ref warrantyType,
                    ref totalIQueueServers,
                    ref totalIQueuePortsPerServer,
                    ref totalResilientEmployeeLicenses,
                    ref isLicensedForResilientCallAccountingReporting,
                    ref isLicensedForVisualArchitect,
                    ref isLicensedForChatIntegration,
                    ref isLicensedForFlexibleReporting,
                    ref isLicensedForWorkforceManagementConnector,
                    ref isLicensedForScreenPop,
                    ref isLicensedForScreenPopCRM,
                    ref isLicensedForScreenPopSalesForce,
                    ref totalScreenPopAgentLicenses,
                    ref isLicensedForHighAvailability,
                    ref isLicensedForMccTheWorks,
                    ref isLicensedForVerintCallRecording,
                    ref isLicensedForOasisCallRecording,
                    ref availLicensedPorts,
                    ref isLicensedForEmployeeSelfService,
                    ref isLicensedForThirdPartyCallRecording,
                    ref mediaServLicQty,
                    ref totalAPIClientLicenses,
                    ref totalAPIServerLicenses,
                    ref isLicensedForEmployeePortal,
                    ref totalSalesForceAgents);

            }
            catch (Exception ex)
            {
                // Logs and rethrows with the original stack trace, so a failed read stops the
                // whole Create call and no partly filled info is returned.
                Logger.Log(Level.Error, "Error calling interop component - ReadPFLicenseV5dot5 {0}", ex);
                throw;
            }
            finally
            {
                // Releases the COM reference whether or not the read succeeded.
                Marshal.ReleaseComObject(v4License);
            }
            
            info.CompanyName = companyName;
            info.CompanyAddress1 = companyAddress1;
            info.CompanyAddress2 = companyAddress2;
            info.CompanyAddress3 = companyAddress3;
            
            // The license file does not supply these version fields, so they are set to empty
            // strings.
            info.SoftwareVersion = string.Empty;
            info.SoftwareInformationalVersion = string.Empty;
            info.ServicePackLevel = string.Empty;
            info.SiteKey = psiteKey;
            info.WarrantyExpiresDate = warrantyExpiresDate;


            //Provide the License File Version
            String
                delimitedString = subLicVersion.Replace("PFV", string.Empty);

            // Fallback version, kept when parsing fails.
            System.Version
                licFileVersion = new System.Version("5.0");

            try
            {
                // System.Version needs at least major and minor parts, so a bare "5" or any
                // non-numeric text throws. That is logged below, and 5.0 stays in use.
                licFileVersion = new System.Version(delimitedString);
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, "Can't parse version number {0}", ex);
            }

            // Stores the normalised form, so the fallback reports "5.0".
            info.LicenseFileVersion = licFileVersion.ToString();

            //Only provide demo info for 5.2x, 5.4x, 5.5x, 5.6x, 5.7x licenses 
            System.Version
                demoCheck;

            demoCheck = new System.Version("5.2");

            // Demo details apply only to files of version 5.2 or later whose demo expiry falls on
            // a later day than warranty start. If the reader left both dates at DateTime.MinValue,
            // the comparison is false and no demo fields are set.
            if (info.IsLicensed
                && (licFileVersion >= demoCheck)
                && (demoExpiresDate.Date > warrantyStartDate.Date))
            {
                // Compares against the current local time to the moment, not just the date.
                if (DateTime.Now > demoExpiresDate)
                {
                    // An expired demo turns off IsLicensed. Because FillIsLicensedInfo runs
                    // afterwards, all derived product flags stay false.
                    info.IsLicensed = false;
                    info.IsDemo = false;
                    info.IsDemoExpired = true;
                    info.DemoExpiresDate = demoExpiresDate;

                    TimeSpan
                        tmpSpan;

                    tmpSpan = demoExpiresDate - DateTime.Now;
                    // The expiry is in the past, so the result is zero or negative. The cast
                    // truncates toward zero, so 2.5 days past expiry gives -2.
                    info.DaysRemainingBeforeDemoExpires = (int)tmpSpan.TotalDays;
                }
                else
                {
                    // Demo is still running. The remaining days are positive, truncated the same
                    // way, so 0.9 days left gives 0.
                    Logger.Log(Level.Verbose, "This is a try before you buy. Demo Expires {0}", demoExpiresDate);
                    info.IsDemo = true;
                    info.IsDemoExpired = false;
                    info.DemoExpiresDate = demoExpiresDate;
                    
                    TimeSpan
                        tmpSpan;

                    tmpSpan = demoExpiresDate - DateTime.Now;
                    info.DaysRemainingBeforeDemoExpires = (int)tmpSpan.TotalDays;
                }
            }

            info.TotalVoiceEnterpriseNodeLicenses = totalVoiceEnterpriseNodeLicenses;
            info.TotalVoiceEnterpriseNodeGatewayLicenses = totalVoiceEnterpriseNodeGatewayLicenses;
            info.TotalVoiceAgentLicenses = totalVoiceAgentLicenses;
            info.TotalIQRMediaServerLicenses = totalIQRMediaServerLicenses;
            info.TotalContactCentreSchedulingEmployeeLicenses = totalContactCentreSchedulingEmployeeLicenses;
            info.IsLicensedForRealTimeScheduleAherence = System.Convert.ToBoolean(isLicensedForRealTimeScheduleAherence);
            
            // The interactive media server totals are copied only when the "the works" flag is
            // non-zero; otherwise they keep whatever value info already had.
            if (System.Convert.ToBoolean(isLicensedForIqContactCentreTheWorks))
            {
                info.TotalInteractiveMediaServerLicenses = totalInteractiveMediaServerLicenses;
                info.TotalInteractiveMediaServerGatewayLicenses = totalInteractiveMediaServerGatewayLicenses;
            }


            info.TotalMultimediaAgentLicenses = totalMultimediaAgentLicenses;
            info.TotalEmailMediaServerLicenses = totalEmailMediaServerLicenses;
            info.TotalFaxMediaServerLicenses = totalFaxMediaServerLicenses;
            info.TotalChatMediaServerLicenses = totalChatMediaServerLicenses;
            info.CustomReports = customReports;
            info.TotalCallAccountingExtensionLicenses = totalCallAccountingExtensionLicenses;
            info.TotalCallAccountingMediaServerLicenses = totalCallAccountingMediaServerLicenses;
            info.TotalCallAccountingNodeConnectionPoints = totalCALicensedPorts;
            // Convert.ToBoolean on an int is true for any non-zero value, so the reader's 0/1
            // style flags map to false/true.
            info.IsLicensedForTrafficReporting = Convert.ToBoolean(isLicensedForTrafficReporting);
            info.IsLicensedForCallAccountingSubscriber = Convert.ToBoolean(isLicensedForCallAccountingSubscriber);
            info.TotalTrafficTSpansLicenses = totalTrafficTSpansLicenses;
            info.TotalSubscriberExtensionLicenses = totalSubscriberExtensionLicenses;
            info.TotalContractCentrePhonesetLicenses = totalContractCentrePhonesetLicenses;
            // Derived from the total just assigned, so this line must stay after the assignment
            // above it.
            info.IsLicensedForContactCentrePhoneset = info.TotalContractCentrePhonesetLicenses > 0;
            info.TotalContactCentreSoftphoneLicenses = totalContactCenterSoftphoneLicenses;
            info.IsLicensedForContactCentreSoftphone = info.TotalContactCentreSoftphoneLicenses > 0;
            info.TotalVisualQueueLicenses = totalVisualQueueLicenses;
            info.TotalVisualQueueGatewayLicenses = totalVisualQueueGatewayLicenses;
            info.IsLicensedForVisualQueue = info.TotalVisualQueueConnectionPoints > 0;
            info.IsLicensedForVisualArchitect = Convert.ToBoolean(isLicensedForVisualArchitect);
            info.IsLicensedForFlexibleReporting = Convert.ToBoolean(isLicensedForFlexibleReporting);
            info.IsLicensedForChatIntegration = Convert.ToBoolean(isLicensedForChatIntegration);
            // An unchecked cast; a number with no matching WarrentyType member is stored without
            // error.
            info.WarrentyType = (WarrentyType)warrantyType;
            info.TotalIQueueServers = totalIQueuePortsPerServer;
            info.TotalIQueuePorts = totalIQueueServers;
            info.TotalIQueueNodes = totalIQueueNodes;
            info.TotalIQueueNodeGateways = totalIQueueNodeGateways;
            info.TotalIQueueConnectionPoints = totalIQueueConnectionPoints;
            info.TotalIQueueVoiceCallbackLicenses = totalIQueueVoiceCallbackLicenses;
            info.TotalIQueueWebCallbackLicenses = totalIQueueWebCallbackLicenses;
            info.TotalIQueueANIDNISRouting = totalIQueueANIDNISRouting;
            info.TotalIQueueCollectDTMF = totalIQueueCollectDTMF;
            info.TotalIQueueAgentRecording = totalIQueueAgentRecording;
            info.TotalIQueueRemoteDatabaseVerification = totalIQueueRemoteDatabaseVerification;
            info.IsLicensedForIQueueTheWorks = Convert.ToBoolean(isLicensedForIQueueTheWorks);
            // Depends on TotalIQueueServers, which was assigned two lines earlier.
            info.IsLicensedForIQueue = info.TotalIQueueServers > 0;
            info.MaxPBXCollectionPoints = maxPBXLicensePoints;
            info.MaxCAPBXCollectionPoints = info.TotalCallAccountingNodeConnectionPoints;
            info.TotalResilientEmployeeLicenses = totalResilientEmployeeLicenses;
            info.IsLicensedForResilientCallAccountingReporting = Convert.ToBoolean(isLicensedForResilientCallAccountingReporting);
            info.IsLicensedForWorkforceManagementConnector = Convert.ToBoolean(isLicensedForWorkforceManagementConnector);
            info.IsLicensedForScreenPop = Convert.ToBoolean(isLicensedForScreenPop);
            info.IsLicensedForScreenPopCRM = Convert.ToBoolean(isLicensedForScreenPopCRM);
            info.IsLicensedForScreenPopSalesForce = Convert.ToBoolean(isLicensedForScreenPopSalesForce);
            info.TotalScreenPopAgentLicenses = totalScreenPopAgentLicenses;
            info.IsLicensedForHighAvailability = Convert.ToBoolean(isLicensedForHighAvailability);
            info.IsLicensedForMCCTheWorks = Convert.ToBoolean(isLicensedForMccTheWorks);
            info.IsLicensedForVerientCallRecording = Convert.ToBoolean(isLicensedForVerintCallRecording);
            info.IsLicensedForOasisCallRecording = Convert.ToBoolean(isLicensedForOasisCallRecording);
            info.IsLicensedForThirdPartyCallRecordingConnector = Convert.ToBoolean(isLicensedForThirdPartyCallRecording);
            // SMS is treated as licensed whenever the media server quantity is above zero.
            info.IsLicensedForSMS = mediaServLicQty > 0;
            info.TotalAPIClientLicenses = totalAPIClientLicenses;
            info.TotalAPIServerLicenses = totalAPIServerLicenses;
            info.IsLicensedForEmployeePortal = Convert.ToBoolean(isLicensedForEmployeePortal);
            info.TotalSalesForceAgents = totalSalesForceAgents;
        }
        
        /// <summary>
        /// Joins LicenceFileLocation and the file name, adding a backslash only when the location
        /// lacks one. Both "C:\Lic" and "C:\Lic\" give "C:\Lic\PFLicense.lis" with the default
        /// name.
        /// </summary>
        private static String LicenseFullPath
        {
            get
            {
                String
                    licenseFilePath;
                
                licenseFilePath = LicenceFileLocation;

                if (!licenseFilePath.EndsWith("\\"))
                    licenseFilePath += "\\";
                    
                return licenseFilePath + c_LICFILENAME;
            }
        }
        
        /// <summary>
        /// Records whether professional-services work is installed and, if it is, appends the
        /// installed extensions. AddRange appends to the list rather than replacing it, so calling
        /// this twice on the same info would list each extension twice.
        /// </summary>
        private static void FillProServInfo(ref Pre5_8LicenseInformation info)
        {
            info.IsProfessionalServicesWorkInstalled = jaltaRen.Configuration.EnterpriseServices.Management.ProfessionalServicesInfo.IsProfessionalServicesWorkInstalled;
            if(info.IsProfessionalServicesWorkInstalled)
            {
                info.InstalledProfessionalServicesExtensions.AddRange(jaltaRen.Configuration.EnterpriseServices.Management.ProfessionalServicesInfo.GetInstalledExtensions());
            }
        }
    }
}
