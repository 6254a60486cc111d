/*
 * Serves license queries, license violation logging and registration over a WCF contract. Every
 * operation catches its own exceptions and returns them in the response's HasErrors and Error
 * fields instead of throwing. Because the service runs per call, the only state shared between
 * calls is the static memory cache. That cache holds built license information under one key for
 * full results and another for partial results. ReloadLicenseInformation builds on
 * GetLicenseInformation and feeds any over-allocation into ReportLicenseViolation, which writes
 * through a stored-procedure command; GetLicenseViolationData reads those records back.
 * Registration and update go through a DesawareManager and then rewrite the license text file.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Management {
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Types;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.DataAccess.Commands.Management;
    using System.Data.SqlTypes;
    using System.Data;
    
    /// <summary>
    /// A new instance is created for each call, so instance fields carry nothing between requests;
    /// shared data lives in the static cache.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class LicenseService : ILicenseService, IExtensibleDataObject {

        /// <summary>
        /// Shared by all instances and calls; filled by GetLicenseInformation and read back by it
        /// on later calls and when a build fails.
        /// </summary>
        private static MemoryCacheProvider m_memoryCacheProvider;

        /// <summary>
        /// Runs once before first use, so the cache and its file dependency exist before any
        /// operation reads the cache.
        /// </summary>
        static LicenseService () {
            m_memoryCacheProvider = new MemoryCacheProvider();
            // Clears whatever dependencies the provider starts with, so the license file path
            // added below is the only one.
            m_memoryCacheProvider.FileCacheDependancies.Clear();
            string filePath = LicenseInfoFactory.LicenceFileLocation;
            if (!filePath.EndsWith("\\")) {
                filePath += "\\";
            }
            // This manager is used only to produce the license file path that is added to the
            // cache's file dependencies.
            DesawareManager m = new DesawareManager();
            m.LicenseFilePath = LicenseInfoFactory.LicenceFileLocation;
            m_memoryCacheProvider.FileCacheDependancies.Add(m.LicenseFilePath);
        }
                        
        #region ILicenseService Members
             
        /// <summary>
        /// Returns cached license data when allocation details are not asked for, otherwise builds
        /// fresh data. A fresh build is cached for later calls, and a failed build falls back to
        /// the cached full result if one exists.
        /// </summary>
        public GetLicenseInformationResponse GetLicenseInformation (GetLicenseInformationRequest request) {
            GetLicenseInformationResponse response = null;


            // Requests with allocation details always skip the cache and rebuild. Requests without
            // them accept the cached full result first, then the partial one.
            if (!request.IncludeAllocationInformation) {
                response = m_memoryCacheProvider.Get(request.GetType().FullName) as GetLicenseInformationResponse;
                if (response != null) {
                    return response;
                }

                response = m_memoryCacheProvider.Get(request.GetType().FullName + "_partial") as GetLicenseInformationResponse;
                if (response != null) {
                    return response;
                }
            }
            
            response = new GetLicenseInformationResponse();

            try {
                response.License = LicenseInfoFactory.CreateLicenseInformation(request.IncludeAllocationInformation);

                // The text file is written only on a rebuild; a cache hit returns early and writes
                // nothing, even if the request asks for the file.
                if (request.WriteLicenseInformationTextFile) {
                    LicenseInformation.WriteLicenseInfoTextFile(response.License, jaltaRen.BAL.Settings.Server.InstallDir);
                }   
            
                // Full results are stored under the request type's name and partial ones under
                // that name plus "_partial", matching the two lookups above.
                if (request.IncludeAllocationInformation) {
                    m_memoryCacheProvider.Insert(request.GetType().FullName, response);
                } else {
                    m_memoryCacheProvider.Insert(request.GetType().FullName + "_partial", response);
                }
            }
            catch (Exception ex) {
                Logger.Log(Level.Alert, "GetLicenseInformation ERROR: {0}", ex);
                // Only the full-result key is consulted here. A partial request that fails while
                // only a partial copy is cached therefore still reports the error.
                GetLicenseInformationResponse cachedResponse = m_memoryCacheProvider.Get(request.GetType().FullName) as GetLicenseInformationResponse;
                if (cachedResponse != null) {
                    Logger.Log(Level.Critical, "GetLicenseInformation Using Cached Copy");
                    response = cachedResponse;
                } else {
                    Logger.Log(Level.Critical, "No cache available returning as ERROR:");
                    // License may or may not be set on this response, depending on whether the
                    // build or the text-file write threw.
                    response.HasErrors = true;
                    response.Error = ESException.FromException(ex);
                }
            }
            return response;
        }

        /// <summary>
        /// Fetches the license through GetLicenseInformation and records a violation for each
        /// allocation count that has gone negative. Any error, including a failed violation report,
        /// becomes HasErrors on this response.
        /// </summary>
        public ReloadLicenseInformationResponse ReloadLicenseInformation (ReloadLicenseInformationRequest request) {  

            ReloadLicenseInformationResponse response = new ReloadLicenseInformationResponse();

            try {
                // A default request is used, so the result may come from the cache rather than a
                // fresh read.
                GetLicenseInformationResponse licenseResponse = GetLicenseInformation(new GetLicenseInformationRequest());
                if (licenseResponse.HasErrors) {
                    throw ESException.FromESException(licenseResponse.Error);
                }

                // A negative remainder means more were allocated than licensed; a remainder of -1,
                // for example, records one ToManyMediaServers violation. If this report fails, the
                // throw skips the extension check below.
                if (licenseResponse.License.GetAllocation().RemainingVoiceEnterpriseNodeLicenses < 0) {
                    ReportLicenseViolationRequest reportLicenseViolationRequest = new ReportLicenseViolationRequest();
                    reportLicenseViolationRequest.DateOfViolation = DateTime.Now;
                    reportLicenseViolationRequest.ViolationType = ViolationType.ToManyMediaServers;
                    ReportLicenseViolationResponse reportLicenseViolationResponse = this.ReportLicenseViolation(reportLicenseViolationRequest);
                    if (reportLicenseViolationResponse.HasErrors) {
                        throw ESException.FromESException(reportLicenseViolationResponse.Error);
                    }
                }
                // Checked independently of the media server check, so both violations can be
                // recorded in one reload.
                if (licenseResponse.License.GetAllocation().RemainingCallAccountingExtensionLicenses < 0) {
                    ReportLicenseViolationRequest reportLicenseViolationRequest = new ReportLicenseViolationRequest();
                    reportLicenseViolationRequest.DateOfViolation = DateTime.Now;
                    reportLicenseViolationRequest.ViolationType = ViolationType.ToManyExtensions;
                    ReportLicenseViolationResponse reportLicenseViolationResponse = this.ReportLicenseViolation(reportLicenseViolationRequest);
                    if (reportLicenseViolationResponse.HasErrors) {
                        throw ESException.FromESException(reportLicenseViolationResponse.Error);
                    }
                }

            } catch (Exception ex) {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }


            return response;
        }

        /// <summary>
        /// Records one violation row through the stored-procedure command. NoViolation is rejected
        /// as an argument error and returned in the response like any other failure.
        /// </summary>
        public ReportLicenseViolationResponse ReportLicenseViolation (ReportLicenseViolationRequest request) {
            ReportLicenseViolationResponse response = new ReportLicenseViolationResponse();

            try {
                if (request.ViolationType == ViolationType.NoViolation) {
                    throw new ArgumentException("NoViolation is not a valid violation type", "ViolationType");
                }

                Cmd_proc_InsertUpdateLicenseViolation cmd = new Cmd_proc_InsertUpdateLicenseViolation();

                // The employee is stored only for concurrent agent logins; every other type gets
                // Guid.Empty.
                if (ViolationType.ConcurrentEmployeeAgentLogin == request.ViolationType) {
                    cmd.PIn_FKEmployee = request.EmployeeID;
                } else {
                    cmd.PIn_FKEmployee = Guid.Empty;
                }

                // The enum is passed as its hash code, which for an int-backed enum equals its
                // numeric value.
                cmd.PIn_ViolationType = request.ViolationType.GetHashCode();

                cmd.Execute();
           
            } catch (Exception ex) {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }


            return response;
        }

        /// <summary>
        /// Reads the violations for the requested number of days into the typed DSLicenseViolation
        /// data set.
        /// </summary>
        public GetLicenseViolationDataResponse GetLicenseViolationData (GetLicenseViolationDataRequest request) {
            GetLicenseViolationDataResponse response = new GetLicenseViolationDataResponse();
            
            try {                
                Cmd_proc_GetLicenseViolations cmd = new Cmd_proc_GetLicenseViolations();
                cmd.PIn_numberOfDays = request.Days;
                DataSet resultDataSet = cmd.ExecuteDataSet();
                response.LicenseViolationData = new DSLicenseViolation();                               
                // Merge matches tables by name, so renaming the first result table makes its rows
                // land in tblLicense_Violation instead of a new table. A result with no tables
                // throws here and is returned as an error.
                resultDataSet.Tables[0].TableName = response.LicenseViolationData.tblLicense_Violation.TableName;
                response.LicenseViolationData.Merge(resultDataSet.Tables[0]);
                                
            } catch (Exception ex) {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            
            return response;
        }

        /// <summary>
        /// Installs either a demo or a full license into the install directory. A registration type
        /// other than Demo or Full leaves the response empty with no error.
        /// </summary>
        public RegisterSoftwareResponse RegisterSoftware(RegisterSoftwareRequest request) {        
            RegisterSoftwareResponse response = new RegisterSoftwareResponse();

            try {                
                DesawareManager man = new DesawareManager();                
                man.LicenseFilePath = jaltaRen.BAL.Settings.Server.InstallDir;

                switch (request.RegisterSoftwareAs) {                    
                    case RegistrationType.Demo:
                        response.InstallErrorResults = man.InstallDemo();
                        break;
                    case RegistrationType.Full:                        
                        response.InstallErrorResults = man.InstallLicense(request.SerialNumber);
                        // Only full registration rewrites the license text file, built from the
                        // freshly installed license.
                        LicenseInformation.WriteLicenseInfoTextFile(LicenseInfoFactory.CreateLicenseInformation(), man.LicenseFilePath);
                        break;
                }
                        
            } catch (Exception ex) {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
             

        /// <summary>
        /// The text file is rewritten after the update whatever result code the update returned, as
        /// long as nothing threw.
        /// </summary>
        public UpdateLicenseResponse UpdateLicense(UpdateLicenseRequest aRequest) {            
            UpdateLicenseResponse response = new UpdateLicenseResponse();

            try {
                DesawareManager man = new DesawareManager();                                
                InstallErrorResults resultResults = man.UpdateLicense();

                response.InstallErrorResults =resultResults;
                response.InstallErrorDescription = man.GetInstallErrorDescription(resultResults);

                LicenseInformation.WriteLicenseInfoTextFile(LicenseInfoFactory.CreateLicenseInformation(), man.LicenseFilePath);

            } catch (Exception ex) {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            
            return response;
        }

        /// <summary>
        /// Asks the activation server for its current time, passing the request's wait time through
        /// unchanged.
        /// </summary>
        public GetActivationServerTimeResponse GetActivationServerTime(GetActivationServerTimeRequest aRequest) {
            GetActivationServerTimeResponse response = new GetActivationServerTimeResponse();
            try {
                DesawareManager man = new DesawareManager();
                response.ActivationServerCurrentDateTime = man.GetActivationServerTime(aRequest.WaitTime);
            } catch (Exception ex) {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
                
        #endregion


        #region IExtensibleDataObject Members

        /// <summary>
        /// Get/Set the ExtensionData object for this instance.
        /// </summary>
        public virtual ExtensionDataObject ExtensionData {
            get { return mExtensionData; }
            set { mExtensionData = value; }
        }

        /// <summary>
        /// Holds XML elements the data contract serializer could not map to known members, so they
        /// round-trip unchanged.
        /// </summary>
        private ExtensionDataObject mExtensionData;

        #endregion
    }
}
