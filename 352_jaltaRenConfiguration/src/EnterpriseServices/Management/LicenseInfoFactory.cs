/*
 * Builds LicenseInformation objects and converts them to and from lists of name/value
 * DictionaryEntry pairs. CreateLicenseInformation refreshes the cached version settings and
 * validates the license file through DesawareManager. It then copies the license file's embedded
 * metadata, or a bundled demo license, onto matching properties by reflection. When asked, it also
 * loads used-license counts and visible custom report IDs from the database, and it always adds
 * professional-services details. The static version and location fields are shared by every caller
 * and are rewritten from settings on each build.
 */
#region Using Directives
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using DataAccess = jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

#endregion


namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    /// <summary>
    /// This is our license Factory.  It gets an instance of LicenseInformation
    /// and fills in the properties with data read from the license file, including
    /// used vs. max licenses.
    /// </summary>
    public static class LicenseInfoFactory
    {
        #region Class Members

        /// <summary>
        /// Seeded once from settings when the class is first used. The property setters change
        /// these for the whole process, but LoadRegistryValues overwrites each one again whenever
        /// its setting holds a real value.
        /// </summary>
        private static string c_LICFILEDIR = jaltaRen.BAL.Settings.Server.InstallDir;
        private static string c_SERVERINFORMATIONALVERSION = jaltaRen.BAL.Settings.Common.ServerInformationalVersion;
        private static string c_SERVICEPACKLEVEL = jaltaRen.BAL.Settings.Common.ServicePackLevel;
        private static string c_SERVERVERSION = jaltaRen.BAL.Settings.Common.ServerVersion;
        private static string c_PRODUCTVERSION = jaltaRen.BAL.Settings.Common.ProductVersion;

        #endregion

        #region Public Type Members

        /// <summary>
        /// Holds the location where to look on disk for our License
        /// file.
        /// </summary>
        /// <remarks>Our default is the installation folder.</remarks>
        public static string LicenceFileLocation
        {
            get { return c_LICFILEDIR; }
            set { c_LICFILEDIR = value; }
        }

        /// <summary>
        /// This holds the informational version placed on the entire
        /// server.
        /// </summary>
        public static string ServerInformationalVersion
        {
            get { return c_SERVERINFORMATIONALVERSION; }
            set { c_SERVERINFORMATIONALVERSION = value; }
        }

        /// <summary>
        /// This holds the current service pack level
        /// for our entire package.
        /// </summary>
        public static string ServicePackLevel
        {
            get { return c_SERVICEPACKLEVEL; }
            set { c_SERVICEPACKLEVEL = value; }
        }

        /// <summary>
        /// This is the version of our entire configurator server.
        /// </summary>
        public static string ServerVersion
        {
            get { return c_SERVERVERSION; }
            set { c_SERVERVERSION = value; }
        }

        /// <summary>
        /// This is the product version of our install package.
        /// This value is NOT the same as the SoftwareVersion.
        /// </summary>
        public static string ProductVersion
        {
            get { return c_PRODUCTVERSION; }
            set { c_PRODUCTVERSION = value; }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// This method creates our LicenseInformation class. It validates the license
        /// and then fills in the properties on our LicenseInformation class.
        /// </summary>
        /// <param name="aIncludeAllocationInformation">This value, when true, returns AS WELL filling in all allocation
        /// properties on the underlying returned  LicenseInformation class (licensing maximums AND usage) 
        /// which requires spawning a database connection and querying for current usage. When false, 
        /// this method only returns basic License information. A distinct and new
        /// instance of the license information class is always returned.</param>
        public static LicenseInformation CreateLicenseInformation(bool aIncludeAllocationInformation)
        {
            // generate new empty license information object.
            LicenseInformation InfoToReturn = new LicenseInformation();
            // Runs first so that validation results and imported metadata are in place before the
            // allocation step adds usage counts to the same object.
            FillLicenseInfo(ref InfoToReturn);
            if (aIncludeAllocationInformation)
            {
                // The allocation has to be attached here because FillLicenseAllocInfo writes every
                // count through GetAllocation and has nothing else to write into.
                InfoToReturn.SetAllocation(new LicenseAllocation(InfoToReturn));
                FillLicenseAllocInfo(ref InfoToReturn);
                // Custom report IDs are appended only on this path, so a basic request leaves
                // CustomReports as the license metadata set it.
                FillCustomRDLReports(ref InfoToReturn);
            }
            // Runs whether or not allocation was requested.
            FillProServInfo(ref InfoToReturn);
            return InfoToReturn;
        }

        /// <summary>
        /// This Overload returns the license information
        /// without any allocations being reported, which is a performance boost.
        /// </summary>
        /// <returns></returns>
        public static LicenseInformation CreateLicenseInformation()
        {
            return CreateLicenseInformation(false);
        }

        /// <summary>
        /// Appends the SecurityReportID of every visible RDL report to the comma-separated
        /// CustomReports string. Example: "12" from the license plus rows 5 and 7 gives "12,5,7,",
        /// so the list ends with a comma once any ID is added.
        /// </summary>
        private static void FillCustomRDLReports(ref LicenseInformation info)
        {
            // Adds a separator before the database IDs, but only when there is existing text, so
            // an empty list never starts with a comma.
            if (info.CustomReports.Length > 0 && !info.CustomReports.EndsWith(","))
            {
                info.CustomReports += ",";
            }

            // The using blocks close the connection and reader even if the query throws, and the
            // exception still reaches the caller.
            using (SqlConnection connection = new SqlConnection(DataAccess.ConnectionUtilty.GetConnectionString()))
            {
                using (SqlCommand command = new SqlCommand("select SecurityReportID from tblRDL_Reports where CustomReportIsVisible = 1", connection))
                {
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            info.CustomReports += reader[0].ToString() + ",";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fills in the used license counts of the allocation
        /// by querying the database for current usage.
        /// </summary>
        /// <param name="info"></param>
        private static void FillLicenseAllocInfo(ref LicenseInformation info)
        {
            // Copies the used counts for each license type from the first row returned by
            // proc_GetUsedLicenses into the allocation attached by CreateLicenseInformation.
            using (SqlConnection conn = new SqlConnection(DataAccess.ConnectionUtilty.GetConnectionString()))
            {
                conn.Open();
                using (SqlCommand cmdGetUsedLicenses = conn.CreateCommand())
                {
                    cmdGetUsedLicenses.CommandText = "proc_GetUsedLicenses";
                    cmdGetUsedLicenses.CommandType = CommandType.StoredProcedure;
                    using (SqlDataReader rdrUsedLicenses = cmdGetUsedLicenses.ExecuteReader())
                    {
                        // Only the first row is read. If the procedure returns no rows, the counts
                        // keep whatever values the LicenseAllocation constructor gave them.
                        if (rdrUsedLicenses.Read())
                        {
                            // Convert.ToInt32 throws on a DBNull column value, and the reader's
                            // indexer throws if a column name is not in the result, so either case
                            // aborts the whole call.
                            info.GetAllocation().UsedContactCentreSchedulingEmployeeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedCCSEmployees"]);
                            info.GetAllocation().UsedCallAccountingExtensionLicenses = Convert.ToInt32(rdrUsedLicenses["UsedCostingExtension"]);
                            info.GetAllocation().UsedVoiceEmployeeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedVoiceEmployeeLicenses"]);
                            info.GetAllocation().UsedCCSoftphoneLicenses = Convert.ToInt32(rdrUsedLicenses["UsedCCSoftphoneLicenses"]);
                            info.GetAllocation().UsedCCPremiumSupervisorLicenses = Convert.ToInt32(rdrUsedLicenses["UsedCCPremiumSupervisorLicenses"]);
                            info.GetAllocation().UsedMCCEmployeeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedMCCEmployeeLicenses"]);
                            info.GetAllocation().UsedContactCenterScreenPopLicenses = Convert.ToInt32(rdrUsedLicenses["UsedContactCenterScreenPopLicenses"]);
                            info.GetAllocation().UsedVoiceEnterpriseNodeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedVoiceEnterpriseNodeLicenses"]);
                            info.GetAllocation().UsedCallAccountingMediaServerLicenses = Convert.ToInt32(rdrUsedLicenses["UsedCallAccountingMediaServerLicenses"]);
                            info.GetAllocation().UsedEmailNodeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedEmailNodeLicenses"]);
                            // The open-media count comes from the UsedFaxNodeLicenses column.
                            info.GetAllocation().UsedOpenMediaNodeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedFaxNodeLicenses"]);
                            info.GetAllocation().UsedChatNodeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedChatNodeLicenses"]);
                            info.GetAllocation().UsedIVRPortLicenses = Convert.ToInt32(rdrUsedLicenses["UsedIVRPortLicenses"]);
                            info.GetAllocation().UsedIVRServerLicenses = Convert.ToInt32(rdrUsedLicenses["UsedIVRServerLicenses"]);
                            info.GetAllocation().UsedSIPCCNodeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedSIPCCNodeLicenses"]);
                            info.GetAllocation().UsedSMSNodeLicenses = Convert.ToInt32(rdrUsedLicenses["UsedSMSNodeLicenses"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills in all of our license information by instantiating
        /// a new DesawareManager object and using it
        /// to validate a license for us and fetch embedded MetaData
        /// tags from the license file that contain our configurator
        /// specific values.
        /// </summary>
        private static void FillLicenseInfo(ref LicenseInformation info)
        {
            // Refreshes the static version fields from settings so the copies below use current
            // values.
            LoadRegistryValues();
            info.SoftwareInformationalVersion = ServerInformationalVersion;
            info.ServicePackLevel = ServicePackLevel;
            info.ProductVersion = ProductVersion;

            // The finally block sets SoftwareVersion even when license validation or metadata
            // import throws. The exception still propagates to the caller.
            try
            {
                ReadDesaware(ref info);
            }
            finally
            {
                info.SoftwareVersion = ServerVersion;
            }
        }

        private static void LoadRegistryValues()
        {
            string controlManagerServerVersion = jaltaRen.BAL.Settings.Common.ServerInformationalVersion;
            string controlManagerServicePackLevel = jaltaRen.BAL.Settings.Common.ServicePackLevel;
            string controlManagerSoftwareVersion = jaltaRen.BAL.Settings.Common.ServerVersion;
            string controlManagerAssemblyVersion = jaltaRen.BAL.Settings.Common.ProductVersion;
            string finalLicenceFileLocation = jaltaRen.BAL.Settings.Server.InstallDir;

            ServerInformationalVersion = string.IsNullOrEmpty(controlManagerServerVersion) ? ServerInformationalVersion : controlManagerServerVersion;
            ServicePackLevel = controlManagerServicePackLevel.Equals("0") ? ServicePackLevel : controlManagerServicePackLevel;
            ServerVersion = controlManagerSoftwareVersion.Equals("0.0.0.0") ? ServerVersion : controlManagerSoftwareVersion;
            ProductVersion = controlManagerAssemblyVersion.Equals("0.0.0.0") ? ProductVersion : controlManagerAssemblyVersion;
            LicenceFileLocation = string.IsNullOrEmpty(finalLicenceFileLocation) ? LicenceFileLocation : finalLicenceFileLocation;

        }


        /// <summary>
        /// Reads our license data from the Desaware LicenseManager component.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static bool ReadDesaware(ref LicenseInformation info)
        {
            // ValidateLicense must run before any of the properties below are read, since they
            // copy its results.
            DesawareManager dw = new DesawareManager();
            dw.LicenseFilePath = LicenceFileLocation;
            dw.ValidateLicense();

            info.IsLicensed = dw.Licensed;

            info.IsDemo = dw.DemoLicense;
            info.IsDemoExpired = dw.DemoExpired;
            info.DemoExpiresDate = dw.DemoExpires;
            info.DaysRemainingBeforeDemoExpires = dw.DemoDaysRemaining;
            info.IsDeferredLicense = dw.DeferredLicense;
            info.InstallationDate = dw.InstallationDate;
            info.UniqueInstallID = dw.InstallationID;
            info.SubscriptionExpiration = dw.SubscriptionExpiration;
            info.SubscriptionDaysRemaining = dw.SubscriptionDaysRemaining;

            List<DictionaryEntry> serverMetaData = null;
            // && binds tighter than ||, so this means DemoLicense || (!Licensed && DemoExpired).
            // Example: Licensed=false, DemoExpired=true, DemoLicense=false takes the demo branch.
            // Licensed=true, DemoExpired=true, DemoLicense=false falls through to the file's own
            // metadata.
            if (dw.DemoLicense || !dw.Licensed && dw.DemoExpired)
            {
                info.IsDemo = true;
                serverMetaData = GetDemoLicense();
                // This is only a starting value. If the demo metadata holds a WarrantyExpiresDate
                // entry, the import below overwrites it.
                info.WarrantyExpiresDate = DateTime.MinValue;
            }
            else if (dw.ServerMetaData != null)
            {
                // OfType keeps only the DictionaryEntry elements of the metadata collection and
                // skips any others.
                serverMetaData = dw.ServerMetaData.OfType<DictionaryEntry>().ToList();
            }
            else
            {
                // With no embedded metadata, the installation is treated as a demo and uses the
                // bundled demo license values.
                Logger.Log(Level.Info, "There was no server meta data found embedded in your DLSC file.  We will revert to a demo license.  You should try updating your license or re-registering.");
                info.IsDemo = true;
                serverMetaData = GetDemoLicense();
                info.WarrantyExpiresDate = DateTime.MinValue;
            }

            // Metadata entries whose names match writable properties overwrite the values copied
            // from dw above, including IsDemo and IsLicensed. The result therefore reflects the
            // file's metadata last. FillLicenseInfo ignores the returned flag.
            info = ImportLicenseInfoFromDictionaryEntries(ref info, serverMetaData);
            return info.IsLicensed;
        }

        /// <summary>
        /// Loads the demo metadata bundled as an embedded resource, choosing the resource by
        /// platform. It returns the empty list created up front if the resource is missing or
        /// cannot be deserialized; that failure is written to Trace, not thrown.
        /// </summary>
        private static List<DictionaryEntry> GetDemoLicense()
        {
            List<DictionaryEntry> serverMetaData = new List<DictionaryEntry>();
            try
            {
                string lDemoLicensePath = "jaltaRen.Configuration.EnterpriseServices.Management.DemoLicense.PFDLSC";
                // Any platform value other than SIP keeps the default resource name set above.
                switch(jaltaRen.BAL.Settings.Common.DraleLioPlatform)
                {
                    case jaltaRen.BAL.DraleLioPlatform.MiVB:
                        lDemoLicensePath = "jaltaRen.Configuration.EnterpriseServices.Management.DemoLicense.PFDLSC";
                        break;
                    case jaltaRen.BAL.DraleLioPlatform.SIP:
                        lDemoLicensePath = "jaltaRen.Configuration.EnterpriseServices.Management.DemoAgnosticLicense.PFDLSC";
                        break;

                }
                // GetManifestResourceStream returns null when no resource has that name, which
                // leaves the empty list in place.
                Stream streamReader = Assembly.GetExecutingAssembly().GetManifestResourceStream(lDemoLicensePath);
                if (streamReader != null)
                {
                    using (XmlTextReader xmlDoc = new XmlTextReader(streamReader))
                    {
                        XmlSerializer mySerializer = new XmlSerializer(typeof(List<DictionaryEntry>));
                        serverMetaData = (List<DictionaryEntry>)mySerializer.Deserialize(xmlDoc);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Unable to deserialize demo license: " + e.Message);
            }
            return serverMetaData;
        }

        /// <summary>
        /// Loads the stream into an XmlDocument and writes the document back out as a string.
        /// Setting XmlResolver to null stops external DTDs or entities from being fetched while
        /// loading.
        /// </summary>
        public static string ConvertXmlDocumentToString(Stream aStream)
        {
            XmlDocument lXmlDoc = new XmlDocument();
            lXmlDoc.XmlResolver = null;
            lXmlDoc.Load(aStream);
            StringWriter lStringWriter = new StringWriter();
            XmlTextWriter lXmlWriter = new XmlTextWriter(lStringWriter);
            lXmlDoc.WriteTo(lXmlWriter);
            return lStringWriter.ToString();
        }

        /// <summary>
        /// Expects XML in the form XmlSerializer produces for List&lt;DictionaryEntry&gt;. It
        /// imports the entries into a fresh LicenseInformation, so properties with no entry keep
        /// their defaults.
        /// </summary>
        public static jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation ConvertDictionaryEntriesAsXmlToLicenseInfo(string aXml)
        {
            jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation info = new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation();
            using (StringReader lSR = new StringReader(aXml))
            using (XmlTextReader xmlDoc = new XmlTextReader(lSR))
            {
                // DTDs are rejected and no external resources are resolved while this text is
                // read.
                xmlDoc.DtdProcessing = DtdProcessing.Prohibit;
                xmlDoc.XmlResolver = null;
                XmlSerializer mySerializer = new XmlSerializer(typeof(List<DictionaryEntry>));
                List<DictionaryEntry> lMetaDataEntries = (List<DictionaryEntry>)mySerializer.Deserialize(xmlDoc);
                ImportLicenseInfoFromDictionaryEntries(ref info, lMetaDataEntries);
            }
            return info;
        }

        /// <summary>
        /// Copies each entry onto the LicenseInformation property whose name equals the key. Keys
        /// with no matching property, or whose property is read-only, are ignored. Entries are
        /// applied in list order, so a duplicate key leaves the later value. Values are converted
        /// for bool, string, int, DateTime and WarrantyType properties; any other type is passed
        /// through unchanged. A null list returns info untouched.
        /// </summary>
        public static LicenseInformation ImportLicenseInfoFromDictionaryEntries(ref LicenseInformation info, List<DictionaryEntry> lServerMetaData)
        {
            if (lServerMetaData != null)
            {
                // A ref parameter cannot be used inside an anonymous method, so the delegate works
                // on this local copy of the reference, which is assigned back afterwards.
                LicenseInformation lTempInfo = info;
                // Get property info for our License Info class 
                List<PropertyInfo> lLicInfoPropInfos = typeof(LicenseInformation).GetProperties().ToList();
                // convert the serverMetaData into settable properties in our class after matching them by name.
                lServerMetaData.ForEach(delegate (DictionaryEntry de)
                {
                    // First get our matching property information for each dictionary entry. If there are entries in the license file
                    // that are not also in our class, we ignore them.
                    PropertyInfo lThisPropInfo = lLicInfoPropInfos.FirstOrDefault(delegate (PropertyInfo pi)
                    {
                        // string.Equals is an ordinal, case-sensitive comparison, so a key must
                        // match the property name exactly.
                        return pi.Name.Equals(de.Key.ToString());
                    });

                    // if we find a matching property and it can be written to, convert the value and 
                    // set the property.
                    if (lThisPropInfo != null && lThisPropInfo.CanWrite)
                    {
                        object lOldPropertyValue = de.Value;
                        try
                        {
                            if (lThisPropInfo.PropertyType == typeof(bool))
                            {
                                // Null becomes false. An int is true when non-zero, which matches
                                // the 0/1 integers written by
                                // ConvertLicenseInfoToDictionaryEntries. Strings must be "True" or
                                // "False" in any case; a string such as "1" throws and is wrapped
                                // by the catch below.
                                lOldPropertyValue = lOldPropertyValue != null && Convert.ToBoolean(de.Value);
                            }
                            else if (lThisPropInfo.PropertyType == typeof(string))
                            {
                                lOldPropertyValue = lOldPropertyValue == null ? string.Empty : de.Value.ToString();
                            }
                            else if (lThisPropInfo.PropertyType == typeof(int))
                            {
                                // Null becomes 0. Anything Convert.ToInt32 cannot handle throws
                                // and is wrapped below.
                                lOldPropertyValue = lOldPropertyValue == null ? 0 : Convert.ToInt32(de.Value);
                            }
                            else if (lThisPropInfo.PropertyType == typeof(DateTime))
                            {
                                bool lParsed = false;

                                try
                                {
                                    // Null or empty text becomes DateTime.MinValue. Otherwise the
                                    // text must exactly match one of the invariant culture's
                                    // patterns, which include the format produced by
                                    // ToString(CultureInfo.InvariantCulture) in
                                    // ConvertLicenseInfoToDictionaryEntries.
                                    lOldPropertyValue = (lOldPropertyValue == null || string.IsNullOrEmpty(lOldPropertyValue.ToString())) ? DateTime.MinValue :
                                        DateTime.ParseExact(de.Value.ToString(), DateTimeFormatInfo.InvariantInfo.GetAllDateTimePatterns(), CultureInfo.InvariantCulture, DateTimeStyles.None);
                                    lParsed = true;
                                }
                                catch (Exception ex)
                                {
                                    lParsed = false;
                                    Logger.Log(Level.Warning, "Error trying to parse the date time value {0} for property {1} : {2} ", de.Value.ToString(), lThisPropInfo.Name, ex);
                                }

                                // try again with en-US date format settings.
                                if (!lParsed)
                                {
                                    // Date parse failures are caught here, not by the wrapping
                                    // catch. They fall back to the en-US patterns and then to the
                                    // current local time, so a bad date never stops the import.
                                    Logger.Log(Level.Info, "We will try using EN-US culture instead of invariant..");
                                    try
                                    {
                                        lOldPropertyValue = DateTime.ParseExact(de.Value.ToString(), CultureInfo.GetCultureInfo("en-US").DateTimeFormat.GetAllDateTimePatterns(), CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None);
                                        lParsed = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        lParsed = false;
                                        Logger.Log(Level.Warning, "Error trying to parse the date time value {0} using en-US culture for property {1} : {2} ", de.Value.ToString(), lThisPropInfo.Name, ex);
                                    }

                                    // Something is seriously wrong. Just set it to today.
                                    if (!lParsed)
                                    {
                                        Logger.Log(Level.Info, "Setting value to today's current date since we cannot parse the value {0} properly. Contact jaltaRen support to update your license file.", de.Value.ToString());
                                        lOldPropertyValue = DateTime.Now;

                                    }
                                }
                            }
                            else if (lThisPropInfo.PropertyType == typeof(WarrantyType))
                            {
                                // Null becomes WarrantyType.None. Otherwise the boxed value is
                                // unboxed straight to the enum, so a string value fails the cast
                                // and reaches the wrapping catch.
                                lOldPropertyValue = lOldPropertyValue == null ? WarrantyType.None : (WarrantyType)de.Value;
                            }
                        }
                        catch (Exception e)
                        {
                            // Format item {4} is a line break. The original exception is kept as
                            // the inner exception.
                            throw new Exception(string.Format("Error converting type: {0} with value: {1}{4} into this type: {2} for property: {3}",
                                lOldPropertyValue == null ? "NULL" : lOldPropertyValue.GetType().ToString(),
                                lOldPropertyValue == null ? "NULL" : lOldPropertyValue.ToString(),
                                lThisPropInfo.PropertyType.FullName,
                                lThisPropInfo.Name, Environment.NewLine), e);
                        }

                        try
                        {
                            // For types not converted above, the raw entry value is set as is, and
                            // a value whose type does not fit the property makes SetValue throw.
                            lThisPropInfo.SetValue(lTempInfo, lOldPropertyValue, null);
                        }
                        catch (Exception e)
                        {
                            throw new Exception(string.Format("Error setting this value: {0} of type: {1}{4} to this property: {2} of type: {3}",
                                lOldPropertyValue == null ? "NULL" : lOldPropertyValue.ToString(),
                                lOldPropertyValue == null ? "NULL" : lOldPropertyValue.GetType().ToString(),
                                lThisPropInfo.Name,
                                lThisPropInfo.PropertyType.FullName, Environment.NewLine), e);
                        }
                    }
                });

                info = lTempInfo;
            }
            return info;
        }

        /// <summary>
        /// This method takes the license info object and returns a list of
        /// dictionary entries for every property that is embedded in the license file.
        /// </summary>
        /// <param name="aLicenseInformation"></param>
        /// <returns></returns>
        public static List<DictionaryEntry> ConvertLicenseInfoToDictionaryEntries(LicenseInformation aLicenseInformation)
        {
            // Emits one entry per public property marked with EmbeddedInLicenseFileAttribute,
            // inherited attributes included, encoded so the import method can read it back.
            // WarrantyType and bool become ints (true → 1), DateTime becomes an invariant-culture
            // string, and anything else becomes its ToString text or empty.
            List<DictionaryEntry> lEntries = new List<DictionaryEntry>();

            try
            {
                // loop through all of our properties for this class and look for
                // any that have been designated as embedded within our meta
                // data, and add them as a name and value pair.
                typeof(LicenseInformation).GetProperties().ToList().Where(pi => pi.GetCustomAttributes(typeof(EmbeddedInLicenseFileAttribute), true).Any()).ToList().ForEach(delegate (PropertyInfo lEmbeddedPropertyInfo)
                {
                    object lPropertyValue = lEmbeddedPropertyInfo.GetValue(aLicenseInformation, null);

                    if (lEmbeddedPropertyInfo.PropertyType == typeof(jaltaRen.Configuration.EnterpriseServices.Management.Types.WarrantyType))
                    {
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, lPropertyValue == null ? 0 : (int)lPropertyValue));
                    }
                    else if (lEmbeddedPropertyInfo.PropertyType == typeof(bool))
                    {
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, lPropertyValue == null ? 0 : Convert.ToInt32(lPropertyValue)));
                    }
                    else if (lEmbeddedPropertyInfo.PropertyType == typeof(DateTime))
                    {
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, lPropertyValue == null ? DateTime.MinValue.ToString(CultureInfo.InvariantCulture) : ((DateTime)lPropertyValue).ToString(CultureInfo.InvariantCulture)));
                    }
                    else
                    {
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, lPropertyValue == null ? string.Empty : lPropertyValue.ToString()));
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Error converting license information into a list of dictionary entries: ", ex);
                // Logs the failure and rethrows it with its original stack trace.
                throw;
            }

            return lEntries;
        }


        /// <summary>
        /// Adds extensions to the existing InstalledProfessionalServicesExtensions list only when
        /// professional-services work is reported as installed. On a newly created
        /// LicenseInformation the list then holds just these extensions.
        /// </summary>
        private static void FillProServInfo(ref LicenseInformation info)
        {
            info.IsProfessionalServicesWorkInstalled = ProfessionalServicesInfo.IsProfessionalServicesWorkInstalled;
            if (info.IsProfessionalServicesWorkInstalled)
            {
                info.InstalledProfessionalServicesExtensions.AddRange(ProfessionalServicesInfo.GetInstalledExtensions());
            }
        }
        #endregion

    }
}
