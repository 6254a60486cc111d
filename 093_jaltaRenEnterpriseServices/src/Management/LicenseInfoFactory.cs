/*
 * Builds license status objects for the server and serves them through a per-call WCF service.
 * LicenseInfoFactory asks DesawareManager to validate the license file, chooses a list of
 * key/value entries, and copies them onto LicenseInformation properties by name through
 * reflection. It uses the file's embedded server metadata, or the demo list embedded in this
 * assembly when the license is a demo, is unlicensed with an expired demo, or carries no metadata.
 * Used-license counts and visible custom report IDs are read from the database only on request.
 * LicenseService keeps one static MemoryCacheProvider for those results and wraps registration,
 * update and violation calls. Every service method turns exceptions into HasErrors and Error on
 * its response instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;
using jaltaRen.EnterpriseServices.Management.Messages;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using System.Data.SqlClient;

namespace jaltaRen.EnterpriseServices.Management
{
    /// <summary>
    /// Stateless apart from the license folder path, which every method that reads the license file
    /// goes through.
    /// </summary>
    public static class LicenseInfoFactory
    {
        /// <summary>
        /// Set once when the type initializes; a later set affects only reads made after it, so
        /// LicenseService's static constructor keeps whatever value it saw first.
        /// </summary>
        private static string c_LICFILEDIR = Server.InstallDir;

        /// <summary>
        /// Read by ReadDesaware and by LicenseService's static constructor; RegisterSoftware sets
        /// its path from Server.InstallDir directly, so changing this property does not move that
        /// call.
        /// </summary>
        public static string LicenceFileLocation
        {
            get
            {
                return c_LICFILEDIR;
            }
            set
            {
                c_LICFILEDIR = value;
            }
        }
        /// <summary>
        /// Obtains the current license status for the jaltaRen server installation.  
        /// Queries the database for the licensed amounts, allocates and compares to the license policy provided
        /// </summary>
        public static LicenseInformation CreateLicenseInformation(Boolean aIncludeAllocationInformation)
        {
            // library will create license information object from stored license information.
            LicenseInformation lInfo = new LicenseInformation();

            // OBTAIN LICENSE INFO 
            FillLicenseInfo(ref lInfo);

            // OBTAIN LICENSE ALLOCATION INFO
            // (this was put here because license is displayed on login, and since login screen does
            // not belong in system, we need a call that will not break it)
            if (aIncludeAllocationInformation)
            {
                // Allocation must exist before FillLicenseAllocInfo writes its used counts into
                // it, and it is built from lInfo after FillLicenseInfo has already loaded the
                // licensed amounts.
                lInfo.Allocation = new LicenseAllocation(lInfo);
                FillLicenseAllocInfo(ref lInfo);
                // Runs only with allocation data, so the login path, which passes false, never
                // queries the report table.
                FillCustomRDLReports(ref lInfo);
            }

            // OBTAIN PRO-SERV INFO 
            FillProServInfo(ref lInfo);

            // return to caller
            return lInfo;
        }

        /// <summary>
        /// Obtains the current license status for the jaltaRen server installation.  
        /// Queries the database for the licensed amounts, allocates and compares to the license policy provided
        /// </summary>
        public static LicenseInformation CreateLicenseInformation()
        {
            // Same as passing false: license and professional services data only, with Allocation
            // left as LicenseInformation creates it and no allocation query or report query
            // against the database.
            return CreateLicenseInformation(false);
        }

        /// <summary>
        /// Appends the IDs of visible custom RDL reports to CustomReports as comma-terminated
        /// items. For example, "12" with rows 5 and 7 becomes "12,5,7,". An empty string with no
        /// rows stays empty.
        /// </summary>
        private static void FillCustomRDLReports(ref LicenseInformation info)
        {
            // Adds the missing separator first so a new ID never runs into the last existing one.
            if (info.CustomReports.Length > 0 && !info.CustomReports.EndsWith(","))
            {
                info.CustomReports += ",";
            }

            // Uses CommandWrapper's connection string, while FillLicenseAllocInfo connects through
            // ConnectionUtilty; the two are configured separately.
            using (SqlConnection conn = new SqlConnection(CommandWrapper.DataConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "select SecurityReportID from tblRDL_Reports where CustomReportIsVisible = 1";
                    cmd.Connection = conn;
                    conn.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            info.CustomReports += dr[0].ToString() + ",";
                        }
                    }
                } //end using cmd
            } //end using conn   
        }

        /// <summary>
        /// Copies the used-license counts from the first row of proc_GetUsedLicenses into
        /// info.Allocation. With no row, the counts keep whatever LicenseAllocation's constructor
        /// set. A DBNull column makes Convert.ToInt32 throw, and the exception reaches the caller
        /// unhandled.
        /// </summary>
        private static void FillLicenseAllocInfo(ref LicenseInformation info)
        {
            //Use reader to obtain query result
            using (SqlConnection lSqlConnection = new SqlConnection(ConnectionUtilty.GetConnectionString()))
            {
                lSqlConnection.Open();
                using (SqlCommand lSqlComdCommand = lSqlConnection.CreateCommand())
                {
                    lSqlComdCommand.CommandText = "proc_GetUsedLicenses";
                    lSqlComdCommand.CommandType = CommandType.StoredProcedure;
                    using (SqlDataReader lSqlReader = lSqlComdCommand.ExecuteReader())
                    {
                        if (lSqlReader.Read())
                        {
                            //CC
                            info.Allocation.UsedContactCentreSchedulingEmployeeLicenses = Convert.ToInt32(lSqlReader["UsedCCSEmployees"]);
                            info.Allocation.UsedCallAccountingExtensionLicenses = Convert.ToInt32(lSqlReader["UsedCostingExtension"]);
                            info.Allocation.UsedCCStandardEmployeeLicenses = Convert.ToInt32(lSqlReader["UsedCCStandardEmployeeLicenses"]);
                            info.Allocation.UsedCCAdvancedEmployeeLicenses = Convert.ToInt32(lSqlReader["UsedCCAdvancedEmployeeLicenses"]);
                            info.Allocation.UsedCCPremiumEmployeeLicenses = Convert.ToInt32(lSqlReader["UsedCCPremiumEmployeeLicenses"]);
                            info.Allocation.UsedVoiceEmployeeLicenses = Convert.ToInt32(lSqlReader["UsedVoiceEmployeeLicenses"]);
                            info.Allocation.UsedCCSoftphoneLicenses = Convert.ToInt32(lSqlReader["UsedCCSoftphoneLicenses"]);
                            info.Allocation.UsedCCPremiumSupervisorLicenses = Convert.ToInt32(lSqlReader["UsedCCPremiumSupervisorLicenses"]);

                            //BE
                            info.Allocation.UsedBEIntegratedClientLicenses = Convert.ToInt32(lSqlReader["UsedBEIntegratedClientLicenses"]);
                            info.Allocation.UsedBEMCCEmployeeLicenses = Convert.ToInt32(lSqlReader["UsedBEMCCEmployeeLicenses"]);
                            info.Allocation.UsedBEContactCenterScreenPopLicenses = Convert.ToInt32(lSqlReader["UsedBEContactCenterScreenPopLicenses"]);

                            //Licensing Expansions
                            info.Allocation.UsedVoiceEnterpriseNodeLicenses = Convert.ToInt32(lSqlReader["UsedVoiceEnterpriseNodeLicenses"]);
                            info.Allocation.UsedCallAccountingMediaServerLicenses = Convert.ToInt32(lSqlReader["UsedCallAccountingMediaServerLicenses"]);
                            info.Allocation.UsedIQRMediaServerLicenses = Convert.ToInt32(lSqlReader["UsedIQRMediaServerLicenses"]);
                            info.Allocation.UsedEmailNodeLicenses = Convert.ToInt32(lSqlReader["UsedEmailNodeLicenses"]);
                            info.Allocation.UsedFaxNodeLicenses = Convert.ToInt32(lSqlReader["UsedFaxNodeLicenses"]);
                            info.Allocation.UsedChatNodeLicenses = Convert.ToInt32(lSqlReader["UsedChatNodeLicenses"]);
                        }
                    }//End Using Reader
                }//End Using Command
            }//End Using Connection
        }

        /// <summary>
        /// Order matters: SoftwareVersion and ProductVersion are assigned after ReadDesaware, so
        /// they overwrite any metadata entry with the same property name. The two values assigned
        /// before it can still be replaced by such entries.
        /// </summary>
        private static void FillLicenseInfo(ref LicenseInformation info)
        {
            info.SoftwareInformationalVersion = jaltaRen.BAL.Settings.Common.ServerInformationalVersion;
            info.ServicePackLevel = jaltaRen.BAL.Settings.Common.ServicePackLevel;

            // The bool result is ignored here; every change arrives through the ref parameter.
            ReadDesaware(ref info);
            info.SoftwareVersion = jaltaRen.BAL.Settings.Common.ServerVersion;
            info.ProductVersion = jaltaRen.BAL.Settings.Common.ProductVersion;
        }

        /// <summary>
        /// Uses the Desaware dll to obtain license info, which is then parsed and loaded into the applicationInfo object.
        /// </summary>
        /// <param name="info">License Information Object</param>
        private static bool ReadDesaware(ref LicenseInformation info)
        {
            // A new manager is built on every call, so each license read validates the file again
            // rather than reusing earlier state.
            DesawareManager lFilemanager = new DesawareManager();
            lFilemanager.LicenseFilePath = LicenceFileLocation;
            lFilemanager.ValidateLicense();

            // These raw flags are copied first; the metadata import below may overwrite any of
            // them whose name appears as an entry key.
            info.IsLicensed = lFilemanager.Licensed;
            info.IsDemo = lFilemanager.DemoLicense;
            info.IsDemoExpired = lFilemanager.DemoExpired;
            info.DemoExpiresDate = lFilemanager.DemoExpires;
            info.DaysRemainingBeforeDemoExpires = lFilemanager.DemoDaysRemaining;
            info.IsDeferredLicense = lFilemanager.DeferredLicense;
            info.InstallationDate = lFilemanager.InstallationDate;
            info.UniqueInstallID = lFilemanager.InstallationID;
            info.SubscriptionExpiration = lFilemanager.SubscriptionExpiration;
            info.SubscriptionDaysRemaining = lFilemanager.SubscriptionDaysRemaining;

            List<DictionaryEntry> serverIniMetaData = null;
            // Picks the entry source. A demo license, or an unlicensed install with an expired
            // demo, gets the embedded demo list. Otherwise the file's metadata is used if present.
            // For example, Licensed=false, DemoExpired=false, DemoLicense=false with metadata
            // present takes the metadata branch.
            if ((lFilemanager.DemoLicense == true) || (lFilemanager.Licensed == false && lFilemanager.DemoExpired == true))
            {
                // Forced true even when DemoLicense is false, so an expired, unlicensed install
                // reports itself as a demo.
                info.IsDemo = true;
                serverIniMetaData = GetDemoLicense();
                // Set before the import, so a WarrantyExpiresDate entry in the demo list would
                // replace it.
                info.WarrantyExpiresDate = DateTime.MinValue;
            }
            else if (lFilemanager.ServerMetaData != null)
            {
                //We will get the meta data from the dlsc file 
                serverIniMetaData = lFilemanager.ServerMetaData.OfType<DictionaryEntry>().ToList();
            }
            else
            {
                // Falls back to demo values instead of failing, so a license file without metadata
                // still yields a usable LicenseInformation.
                Logger.Log(Level.Warn, "There was no server meta data found embedded in your DLSC file.  We will revert to a demo license.  You should try updating your license or re-registering.");
                info.IsDemo = true;
                serverIniMetaData = GetDemoLicense();
                info.WarrantyExpiresDate = DateTime.MinValue;
            }

            // The import writes onto the same info object and returns it; assigning it back keeps
            // the caller's reference holding the imported values.
            info = LicenseInfoFactory.ImportLicenseInfoFromDictionaryEntries(ref info, serverIniMetaData);

            // Read after the import, so an IsLicensed entry in the metadata decides the result
            // rather than the validation flag copied above.
            return info.IsLicensed;
        }

        /// <summary>
        /// Loads the demo license entries embedded in this assembly.
        /// </summary>
        private static List<DictionaryEntry> GetDemoLicense()
        {
            // Starts empty so that any failure returns an empty list; the import then sets
            // nothing, and info keeps the manager's values plus IsDemo.
            List<DictionaryEntry> entries = new List<DictionaryEntry>();

            try
            {
                // The resource name must match the embedded file's namespace-qualified name; a
                // mismatch surfaces as an exception that the catch below absorbs.
                Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("jaltaRen.EnterpriseServices.Management.DemoLicense.PFDLSC");

                using (XmlTextReader r = new XmlTextReader(s))
                {
                    // The Value types produced depend on the XML content, which is why the import
                    // converts each value according to the target property's type.
                    XmlSerializer serializer = new XmlSerializer(typeof(List<DictionaryEntry>));
                    entries = (List<DictionaryEntry>)serializer.Deserialize(r);
                }
            }
            catch (Exception ex)
            {
                // Goes to Trace rather than Logger, so this failure shows only where trace
                // listeners are configured.
                Trace.WriteLine("Unable to deserialize demo license: " + ex.Message);
            }

            return entries;
        }

        /// <summary>
        /// Loads an XML stream into a document and returns it as a string, for example to pass
        /// license entries in the form ConvertDictionaryEntriesAsXmlToLicenseInfo reads.
        /// </summary>
        public static string ConvertXmlDocumentToString(Stream aStream)
        {
            XmlDocument lXmlDocument = new XmlDocument();
            // With no resolver, external references in the document are not fetched during Load.
            lXmlDocument.XmlResolver = null;
            lXmlDocument.Load(aStream);


            StringWriter lStringWriter = new StringWriter();

            XmlTextWriter lXmlTextWriter = new XmlTextWriter(lStringWriter);

            lXmlDocument.WriteTo(lXmlTextWriter);
            return lStringWriter.ToString();

        }

        /// <summary>
        /// Rebuilds a LicenseInformation from XML holding a serialized List of DictionaryEntry,
        /// such as the output of ConvertLicenseInfoToDictionaryEntries. Properties with no matching
        /// entry keep the values a new LicenseInformation has. Malformed XML makes Deserialize
        /// throw, and nothing here catches it.
        /// </summary>
        public static LicenseInformation ConvertDictionaryEntriesAsXmlToLicenseInfo(String aXml)
        {
            LicenseInformation lLicenseObject = new LicenseInformation();

            using (StringReader lStringReader = new StringReader(aXml))
            {
                using (XmlTextReader r = new XmlTextReader(lStringReader))
                {
                    // No resolver and ignored DTDs, so the input cannot pull in external content
                    // while it is read.
                    r.XmlResolver = null;
                    r.DtdProcessing = DtdProcessing.Ignore;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<DictionaryEntry>));
                    List<DictionaryEntry> entries = (List<DictionaryEntry>)serializer.Deserialize(r);
                    lLicenseObject = ImportLicenseInfoFromDictionaryEntries(ref lLicenseObject, entries);
                }
            }

            return lLicenseObject;

        }

        /// <summary>
        /// Imports the specified object from the license file into the license information object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="lServerMetaData"></param>
        public static LicenseInformation ImportLicenseInfoFromDictionaryEntries(ref LicenseInformation info, List<DictionaryEntry> lServerMetaData)
        {
            // A null list returns info unchanged; an empty list also changes nothing.
            if (lServerMetaData != null)
            {
                LicenseInformation lTempInfo = info;

                // Only public properties are found, so an entry can set only a public property of
                // LicenseInformation.
                List<PropertyInfo> lLicInfoPropInfos = typeof(LicenseInformation).GetProperties().ToList();

                    // Entries are applied in list order, so with duplicate keys the last one wins.
                    lServerMetaData.ForEach(
                        de =>
                    {
                        // Keys are matched case-sensitively against property names; an unknown key
                        // is skipped silently, and returning from the lambda moves to the next
                        // entry.
                        PropertyInfo lPropInfo = lLicInfoPropInfos.FirstOrDefault(pi=> pi.Name.Equals(de.Key.ToString()));
                        if (lPropInfo == null)
                            return;

                        object lValue = de.Value;
                        //Make sure to type convert the Meta data (list of key/values) into types we are expecting this is when we are pulling from the license file.
                        try
                        {
                            if (lPropInfo.PropertyType == typeof(bool))
                            {

                                // Accepts what the export writes: an int 1 becomes true and 0
                                // becomes false; a string must read "True" or "False", or Convert
                                // throws. Null becomes false.
                                lValue = (lValue != null && Convert.ToBoolean(de.Value));
                            }
                            else if (lPropInfo.PropertyType == typeof(string))
                            {
                                // Null becomes an empty string, so string properties are never set
                                // to null from entries.
                                lValue = (lValue == null ? string.Empty : de.Value.ToString());
                            }
                            else if (lPropInfo.PropertyType == typeof(int))
                            {
                                // Null becomes 0; a non-numeric string throws, and the catch below
                                // wraps the exception.
                                lValue = (lValue == null ? 0 : Convert.ToInt32(de.Value));
                            }
                            else if (lPropInfo.PropertyType == typeof(DateTime))
                            {
                                // Tries three sources in turn: invariant patterns, then en-US
                                // patterns, then the current time, so a bad date never stops the
                                // import.
                                bool lParseOk = false;
                                try
                                {
                                    // Null or empty becomes DateTime.MinValue. Because the export
                                    // writes dates with the invariant culture, a value it produced
                                    // matches one of the invariant patterns here.
                                    lValue = ((lValue == null || string.IsNullOrEmpty(lValue.ToString()) ? DateTime.MinValue : DateTime.ParseExact(de.Value.ToString(), CultureInfo.InvariantCulture.DateTimeFormat.GetAllDateTimePatterns(), CultureInfo.InvariantCulture, DateTimeStyles.None)));
                                    lParseOk = true;
                                }
                                catch (Exception ex)
                                {
                                    lParseOk = false;
                                    Logger.Log(Level.Error, "Error trying to parse the date time value {0} for property {1} : {2} ", de.Value.ToString(), lPropInfo.Name, ex);
                                }

                                // Reached only after the invariant attempt threw; the en-US
                                // patterns are tried next.
                                if (!lParseOk)
                                {
                                    Logger.Log(Level.Warn, "We will try using EN-US culture instead of invariant..");
                                    try
                                    {
                                        lValue = DateTime.ParseExact(de.Value.ToString(), CultureInfo.GetCultureInfo("en-US").DateTimeFormat.GetAllDateTimePatterns(), CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None);
                                        lParseOk = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        lParseOk = false;
                                        Logger.Log(Level.Error, "Error trying to parse the date time value {0} using en-US culture for property {1} : {2} ", de.Value.ToString(), lPropInfo.Name, ex);
                                    }

                                    if (!lParseOk)
                                    {
                                        Logger.Log(Level.Warn, "Setting value to today's current date since we cannot parse the value {0} properly. Contact jaltaRen support to update your license file.", de.Value.ToString());
                                        // An unparseable date becomes the local current time, so
                                        // for example an expiry date silently becomes "now" rather
                                        // than failing the load.
                                        lValue = DateTime.Now;
                                    }
                                }

                            }
                            else if (lPropInfo.PropertyType == typeof(WarrantyType))
                            {
                                // An unboxing cast: a value boxed as the enum or as its underlying
                                // integer type (what the export writes) works. A string throws
                                // InvalidCastException, which the catch below wraps.
                                lValue = (lValue == null ? WarrantyType.None : (WarrantyType)de.Value);
                            }
                            else if (lPropInfo.PropertyType == typeof(CCStarterPackType))
                            {
                                // Same rule as the warranty case: null maps to None, and other
                                // values must already hold the enum or its underlying integer
                                // type.
                                lValue = (lValue == null ? CCStarterPackType.None : (CCStarterPackType)de.Value);
                            }

                        }
                        catch (Exception ex)
                        {
                            // Wraps the failure with the value, its type and the target property.
                            // Throwing ends the ForEach, so entries after this one are not
                            // applied, while earlier ones stay set.
                            throw new Exception(string.Format("Error converting type: {0} with value: {1}{4} into this type: {2} for property: {3}",
                                                                lValue == null ? "NULL" : lValue.GetType().ToString(),
                                                                lValue == null ? "NULL" : lValue.ToString(),
                                                                lPropInfo.PropertyType.FullName,
                                                                lPropInfo.Name,
                                                              Environment.NewLine), ex);
                        }

                        //Now set the value
                        try
                        {
                            // Values of any other property type reach this call unconverted, so an
                            // entry whose runtime type does not fit the property fails here and is
                            // wrapped below.
                            lPropInfo.SetValue(lTempInfo, lValue, null);
                        }
                        catch (Exception ex)
                        {
                            // Arguments are reordered for the message: {0} is the value, {1} its
                            // type, {2} the property name, {3} its type and {4} a line break.
                            throw new Exception(
                                string.Format("Error setting this value: {0} of type: {1}{4} to this property: {2} of type: {3}",
                                lValue == null ? "NULL" : lValue.ToString(),
                                lValue == null ? "NULL" : lValue.GetType().ToString(),
                                lPropInfo.Name,
                                lPropInfo.PropertyType.FullName,
                                Environment.NewLine)
                                , ex);
                        }

                });

                info = lTempInfo;

            }

            return info;
        }

        /// <summary>
        /// Parses LicenseInformation properties and returns a Dictionary of Properties as in dictionary entries
        /// </summary>
        /// <param name="aLicenseInformation"></param>
        public static List<DictionaryEntry> ConvertLicenseInfoToDictionaryEntries(LicenseInformation aLicenseInformation)
        {
            // Exports only the properties marked EmbeddedInLicenseFileAttribute, including
            // attributes inherited from base declarations, in forms the import converts back.
            // Enums become ints, bools become 0 or 1, and dates become invariant strings.
            // Everything else becomes its ToString text, with null turned into an empty string.
            List<DictionaryEntry> lEntries = new List<DictionaryEntry>();

            try
            {
                List<PropertyInfo> lEmbeddedPropInfos = typeof(LicenseInformation).GetProperties().ToList().
                                                                        Where(pi => pi.GetCustomAttributes(typeof(EmbeddedInLicenseFileAttribute), true).Any()).ToList();

                lEmbeddedPropInfos.ForEach(lEmbeddedPropertyInfo =>
                {
                    // Value-typed properties come back boxed and never null, so the null branches
                    // below matter only for reference-typed properties.
                    object lValue = lEmbeddedPropertyInfo.GetValue(aLicenseInformation, null);

                    if (lEmbeddedPropertyInfo.PropertyType == typeof(CCStarterPackType)) 
                    {
                        // Written as an int so the import's unboxing cast can turn it back into
                        // the enum.
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, (lValue == null ? 0 : (int)((CCStarterPackType)lValue))));  
                    }
                    else if (lEmbeddedPropertyInfo.PropertyType == typeof(WarrantyType)) 
                    {
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, (lValue == null ? 0 : (int)((WarrantyType)lValue))));  
                    }
                    else if (lEmbeddedPropertyInfo.PropertyType == typeof(bool)) 
                    {
                        // True becomes 1 and false becomes 0; the import maps any nonzero int back
                        // to true.
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, (lValue == null ? 0 : Convert.ToInt32(lValue))));  
                    }
                    else if (lEmbeddedPropertyInfo.PropertyType == typeof(DateTime)) 
                    {
                        // The invariant culture keeps the text independent of the server's culture
                        // and matches the import's first parse attempt.
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name,(lValue == null ? DateTime.MinValue : (DateTime)lValue).ToString(CultureInfo.InvariantCulture)));
                    }
                    else
                    {
                        //Assume string
                        lEntries.Add(new DictionaryEntry(lEmbeddedPropertyInfo.Name, (lValue == null ? string.Empty : lValue.ToString())));
                    }

                });

            }
            catch (Exception ex)
            {
                // Logs and rethrows with the original stack, so callers still see the failure.
                Logger.Log(Level.Error, "Error converting license information into a list of dictionary entries: ", ex);
                throw;
            }


            return lEntries;
        }


        /// <summary>
        /// Checks to see if the Professional Services Product is installed and loads its information into the  
        /// applicationInfo Domain Object 
        /// </summary>
        /// <param name="info">License Information Object</param>
        private static void FillProServInfo(ref LicenseInformation info)
        {
            // Fills only the professional services fields; the extension list is appended to,
            // which relies on each CreateLicenseInformation call starting from a new
            // LicenseInformation.
            info.IsProfessionalServicesWorkInstalled = ProfessionalServicesInfo.IsProfessionalServicesWorkInstalled;

            if(info.IsProfessionalServicesWorkInstalled)
            {
                info.InstalledProfessionalServicesExtensions.AddRange(ProfessionalServicesInfo.GetInstalledExtensions());
            }

        }
    }

    /// <summary>
    /// Per-call instancing builds a new service object for every request, so the static cache below
    /// is the only state shared between calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class LicenseService : ILicenseService
    {
        /// <summary>
        /// Shared by all calls. It holds up to two responses: one under the request type's full
        /// name, built without allocation, and one under that name plus "_partial", built with
        /// allocation.
        /// </summary>
        private static MemoryCacheProvider m_memoryCacheProvider;

        /// <summary>
        /// Runs once, before the service type is first used. It replaces any default file
        /// dependencies with just the license file path.
        /// </summary>
        static LicenseService()
        {
            m_memoryCacheProvider = new MemoryCacheProvider();
            m_memoryCacheProvider.FileCacheDependancies.Clear();
            string lPath = LicenseInfoFactory.LicenceFileLocation;
            if (!lPath.EndsWith("\\"))
            {
                lPath += "\\";
            }
            // The path registered is the one DesawareManager reports after being given the license
            // folder, not the folder itself.
            DesawareManager manager = new DesawareManager();
            manager.LicenseFilePath = LicenseInfoFactory.LicenceFileLocation;
            string licensePath = manager.LicenseFilePath;
            
            m_memoryCacheProvider.FileCacheDependancies.Add(licensePath);
        }



        public LicenseService()
        {
        }

        /// <summary>
        /// Requests without allocation are served from either cached entry, checking the
        /// no-allocation one first. Requests with allocation always rebuild and then refresh the
        /// "_partial" entry. The text file is written only when a response is rebuilt, so a cache
        /// hit skips it even if WriteLicenseInformationTextFile is set.
        /// </summary>
        public GetLicenseInformationResponse GetLicenseInformation(GetLicenseInformationRequest request)
        {
            GetLicenseInformationResponse lResponse = null;

            if (!request.IncludeAllocationInformation)
            {
                //This request doesn't need license allocation information..
                //This is the most common type of request and is used by the UI.
                lResponse = m_memoryCacheProvider.Get(request.GetType().FullName) as GetLicenseInformationResponse;
                if (lResponse != null)
                {
                    //use the cache if available
                    return lResponse;
                }

                //Check to see if we have a cached response that includes allocation
                lResponse = m_memoryCacheProvider.Get(request.GetType().FullName + "_partial") as GetLicenseInformationResponse;
                // A cached response that includes allocation is reused for a request that does not
                // need it.
                if (lResponse != null)
                {
                    //use the cache if available
                    return lResponse;
                }
            }

            lResponse = new GetLicenseInformationResponse();
            try
            {
                lResponse.License = LicenseInfoFactory.CreateLicenseInformation(request.IncludeAllocationInformation);
                if (request.WriteLicenseInformationTextFile)
                {
                    LicenseInformation.WriteLicenseInfoTextFile(lResponse.License, Server.InstallDir);
                }

                //Refresh cached copies..
                if (!request.IncludeAllocationInformation)
                {
                    // Each kind of request refreshes only its own key, so the other cached entry
                    // can be older.
                    m_memoryCacheProvider.Insert(request.GetType().FullName, lResponse);
                }
                else
                {
                    m_memoryCacheProvider.Insert(request.GetType().FullName + "_partial", lResponse);
                }

            }
            catch (Exception ex)
            {
                // On failure only the no-allocation entry is consulted. An allocation request may
                // therefore get a response built without allocation, or an error if that entry is
                // empty.
                Logger.Log(Level.Error, "GetLicenseInformation ERROR: {0}", ex);

                //If this fails return the cached copy if exists..
                GetLicenseInformationResponse lTempGetLicInfoResponse = m_memoryCacheProvider.Get(request.GetType().FullName) as GetLicenseInformationResponse;
                if (lTempGetLicInfoResponse != null)
                {
                    Logger.Log(Level.Debug, "GetLicenseInformation Using Cached Copy");
                    lResponse = lTempGetLicInfoResponse;
                }
                else
                {
                    Logger.Log(Level.Debug, "No cache available returning as ERROR:");
                    lResponse.HasErrors = true;
                    lResponse.Error = ESException.FromException(ex);
                }
            }

            return lResponse;
        }

        /// <summary>
        /// Loads license information through GetLicenseInformation, so the result may come from
        /// cache. A violation is recorded for each remaining count below zero. A failed load or a
        /// failed report throws into the catch, which stops any check still pending.
        /// </summary>
        public ReloadLicenseInformationResponse ReloadLicenseInformation(ReloadLicenseInformationRequest request)
        {
            ReloadLicenseInformationResponse response = new ReloadLicenseInformationResponse();
            try
            {

                // A default request; the result's Allocation is read right after, so the remaining
                // counts come from whatever response this call returns.
                GetLicenseInformationResponse lLicenseInformationResponse = GetLicenseInformation(new GetLicenseInformationRequest());

                if (lLicenseInformationResponse.HasErrors)
                {
                    throw ESException.FromESException(lLicenseInformationResponse.Error);
                }

                // For example, a remaining count of -1 means one more node in use than licensed,
                // and a ToManyMediaServers violation is recorded.
                if (lLicenseInformationResponse.License.Allocation.RemainingVoiceEnterpriseNodeLicenses < 0)
                {
                    ReportLicenseViolationRequest lViolationRequest = new ReportLicenseViolationRequest();
                    lViolationRequest.DateOfViolation = DateTime.Now;
                    lViolationRequest.ViolationType = ViolationType.ToManyMediaServers;
                    ReportLicenseViolationResponse lViolationResponse = ReportLicenseViolation(lViolationRequest);
                    if (lViolationResponse.HasErrors)
                    {
                        throw ESException.FromESException(lViolationResponse.Error);
                    }
                }


                // Checked independently of the node check, so both violations can be recorded in
                // one reload.
                if (lLicenseInformationResponse.License.Allocation.RemainingCallAccountingExtensionLicenses < 0)
                {
                    ReportLicenseViolationRequest lViolationRequest = new ReportLicenseViolationRequest();
                    lViolationRequest.DateOfViolation = DateTime.Now;
                    lViolationRequest.ViolationType = ViolationType.ToManyExtensions;
                    ReportLicenseViolationResponse lViolationResponse = ReportLicenseViolation(lViolationRequest);
                    if (lViolationResponse.HasErrors)
                    {
                        throw ESException.FromESException(lViolationResponse.Error);
                    }
                }


            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Records one violation through proc_InsertUpdateLicenseViolation. NoViolation is rejected
        /// by throwing, which the catch turns into an error response instead of a database call.
        /// </summary>
        public ReportLicenseViolationResponse ReportLicenseViolation(ReportLicenseViolationRequest request)
        {
            ReportLicenseViolationResponse lResponse = new ReportLicenseViolationResponse();
            try
            {
                if (request.ViolationType == ViolationType.NoViolation)
                {
                    throw new ArgumentException("NoViolation is not a valid violation type", "ViolationType");
                }

                DataAccess.Commands.Management.Cmd_proc_InsertUpdateLicenseViolation lCmd = new DataAccess.Commands.Management.Cmd_proc_InsertUpdateLicenseViolation();

                // Only a concurrent agent login is tied to an employee; every other type stores
                // Guid.Empty.
                if (ViolationType.ConcurrentEmployeeAgentLogin == request.ViolationType)
                {
                    lCmd.PIn_FKEmployee = request.EmployeeID;
                }
                else
                {
                    lCmd.PIn_FKEmployee = Guid.Empty;
                }


                // The enum is stored as its integer value.
                lCmd.PIn_ViolationType = (int)request.ViolationType;
                lCmd.Execute();
                
            }
            catch (Exception ex)
            {
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }

            return lResponse;
        }

        /// <summary>
        /// Returns the violations from the stored procedure for the requested number of days as a
        /// typed DSLicenseViolation dataset.
        /// </summary>
        public GetLicenseViolationDataResponse GetLicenseViolationData(GetLicenseViolationDataRequest request)
        {
            GetLicenseViolationDataResponse lResponse = new GetLicenseViolationDataResponse();
            try
            {
                DataAccess.Commands.Management.Cmd_proc_GetLicenseViolations lCmd = new DataAccess.Commands.Management.Cmd_proc_GetLicenseViolations();
                lCmd.PIn_numberOfDays = request.Days;
                DataSet lDS = lCmd.ExecuteDataSet();
                lResponse.LicenseViolationData = new DSLicenseViolation();

                // Renaming the untyped table to the typed table's name makes Merge put the rows
                // into tblLicense_Violation rather than add a new table. A procedure that returns
                // no result set makes Tables[0] throw, and the catch reports it.
                lDS.Tables[0].TableName=lResponse.LicenseViolationData.tblLicense_Violation.TableName;
                lResponse.LicenseViolationData.Merge(lDS.Tables[0]);
            }
            catch (Exception ex)
            {
                lResponse.HasErrors = true;
                lResponse.Error = ESException.FromException(ex);
            }


            return lResponse;
        }

        /// <summary>
        /// Installs a demo or full license through DesawareManager. Only a full registration writes
        /// the license text file. Any other RegistrationType does nothing and returns
        /// InstallErrorResults at its default.
        /// </summary>
        public RegisterSoftwareResponse RegisterSoftware(RegisterSoftwareRequest request)
        {
            RegisterSoftwareResponse response = new RegisterSoftwareResponse();
            try
            {
                // prepare the desaware component
                DesawareManager deManager = new DesawareManager();
                deManager.LicenseFilePath = Server.InstallDir;

                // switch based on registration type
                switch (request.RegisterSoftwareAs)
                {
                    case RegistrationType.Demo:
                        response.InstallErrorResults = deManager.InstallDemo();
                        break;

                    case RegistrationType.Full:
                        response.InstallErrorResults = deManager.InstallLicense(request.SerialNumber);

                        // Rebuilt and written whatever InstallLicense returned, so the text file
                        // reflects the license as read after the install attempt.
                        LicenseInformation.WriteLicenseInfoTextFile(LicenseInfoFactory.CreateLicenseInformation(), deManager.LicenseFilePath);

                        break;
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// Asks DesawareManager to update the license and returns both the result code and its
        /// description. The text file is rewritten from a fresh license read even when the result
        /// code reports an error. The static cache in this class is not cleared here.
        /// </summary>
        public UpdateLicenseResponse UpdateLicense(UpdateLicenseRequest aRequest)
        {
            UpdateLicenseResponse lUpdateLicenseResponse = new UpdateLicenseResponse();
            try
            {
                // LicenseFilePath is not set on this manager, so the file it updates and the
                // folder the text file goes to are the manager's own defaults.
                DesawareManager lDeManager = new DesawareManager();
                InstallErrorResults lResult = lDeManager.UpdateLicense();

                lUpdateLicenseResponse.InstallErrorResults = lResult;
                lUpdateLicenseResponse.InstallErrorDescription = lDeManager.GetInstallErrorDescription(lResult);

                LicenseInformation.WriteLicenseInfoTextFile(LicenseInfoFactory.CreateLicenseInformation(), lDeManager.LicenseFilePath);

            }
            catch (Exception ex)
            {
                lUpdateLicenseResponse.HasErrors = true;
                lUpdateLicenseResponse.Error = ESException.FromException(ex);
            }

            return lUpdateLicenseResponse;
        }

        /// <summary>
        /// Returns the activation server's current time, waiting as long as the request's WaitTime
        /// allows; errors, including timeouts the manager raises, come back as HasErrors.
        /// </summary>
        public GetActivationServerTimeResponse GetActivationServerTime(GetActivationServerTimeRequest aRequest)
        {
            GetActivationServerTimeResponse response = new GetActivationServerTimeResponse();

            try
            {
                DesawareManager desManager = new DesawareManager();
                response.ActivationServerCurrentDateTime = desManager.GetActivationServerTime(aRequest.WaitTime);

            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;

        }
    }
}
