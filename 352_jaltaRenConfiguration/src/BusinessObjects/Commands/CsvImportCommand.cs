/*
 * Decompresses a CSV payload, loads it into the target collection through ImportFromCSV, checks
 * the imported rows against license allocations, and saves the collection. Each of the three
 * constructors selects a mode: no keys and no root pattern, a DigitPattern root, or explicit key
 * columns. AssociatedSite can be set before execution and is passed into the import.
 * DataPortal_Execute runs its steps in a fixed order: import into the in-memory collection,
 * type-specific license checks and adjustments, then one Save(false) whose validation failures
 * become a message about a single row. The two static helpers load and pretty-print XML and do not
 * touch the import state.
 */
using System.IO;
using System.Xml;
using System.Text;
using System;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.IO;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Imports the given csv column-headers and data into the given entity-collection.
    /// </summary>
    /// <typeparam name="T">The entity-collection to import into.</typeparam>
    /// <typeparam name="C">The entity.</typeparam>
    [Serializable]
    internal class CsvImportCommand<T, C> : CommandBase where T : EntityCollection<T, C>, IEntityCollection, new() where C : Entity<C>
    {
        /// <summary>
        /// Passed unchanged to ImportFromCSV together with the reader over the decompressed data.
        /// </summary>
        private readonly string[] m_headers;
        /// <summary>
        /// Empty unless the keys constructor was used; an empty array selects the ImportFromCSV
        /// overload without keys when the command executes.
        /// </summary>
        private readonly string[] m_keys;
        /// <summary>
        /// Held compressed and decompressed with Compressor.Decompress only when the command
        /// executes.
        /// </summary>
        private readonly byte[] m_fileData;
        private readonly char m_delimiter;
	    /// <summary>
	    /// Besides going to ImportFromCSV, it decides whether the employee license checks leave out
	    /// employees already stored in the database.
	    /// </summary>
	    private readonly ImportDuplicatesAction m_duplicatesAction;
        private readonly T m_collection;
        /// <summary>
        /// Set only by the second constructor and null otherwise; it is forwarded to ImportFromCSV
        /// in both branches.
        /// </summary>
        private readonly DigitPattern m_RootNode;
        /// <summary>
        /// Tells ImportFromCSV whether the first line of the data is a header row.
        /// </summary>
        private bool m_fileContainsHeaderRow;
        /// <summary>
        /// Guid.Empty unless AssociatedSite is assigned.
        /// </summary>
        Guid mAssociatedSite = Guid.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvImportCommand{T,C}"/> class.
        /// </summary>
        /// <param name="headers">The headers.</param>
        /// <param name="fileData">The file data.</param>
        /// <param name="delimiter">The delimiter.</param>
        internal CsvImportCommand(string[] headers, byte[] fileData, char delimiter, ImportDuplicatesAction duplicateAction, T collection, bool fileContainsHeaderRow)
        {
            m_headers = headers;
            m_fileData = fileData;
            m_delimiter = delimiter;
            m_duplicatesAction = duplicateAction;
            m_collection = collection;
            m_keys = new string[0];
            m_RootNode = null;
            m_fileContainsHeaderRow = fileContainsHeaderRow;
        }

        internal CsvImportCommand(string[] headers, byte[] fileData, char delimiter, ImportDuplicatesAction duplicateAction, 
            T collection, DigitPattern rootNode, bool fileContainsHeaderRow)
        {
            m_headers = headers;
            m_fileData = fileData;
            m_delimiter = delimiter;
            m_duplicatesAction = duplicateAction;
            m_collection = collection;
            m_keys = new string[0];
            m_RootNode = rootNode;
            m_fileContainsHeaderRow = fileContainsHeaderRow;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvImportCommand{T,C}"/> class.
        /// </summary>
        /// <param name="headers">The headers.</param>
        /// <param name="fileData">The file data.</param>
        /// <param name="delimiter">The delimiter.</param>
        internal CsvImportCommand(string[] headers, byte[] fileData, char delimiter, ImportDuplicatesAction duplicateAction, T collection, string[] keys, bool fileContainsHeaderRow)
        {
            m_headers = headers;
            m_fileData = fileData;
            m_delimiter = delimiter;
            m_duplicatesAction = duplicateAction;
            m_collection = collection;
            m_keys = keys;
            m_RootNode = null;
            m_fileContainsHeaderRow = fileContainsHeaderRow;
        }

        /// <summary>
        /// Gets the "Import CSV Response" of this import operation.
        /// </summary>
        public ImportCSVResponse Response { get; set; }

        /// <summary>
        /// Must be set before the command executes for a site to reach ImportFromCSV.
        /// </summary>
        public Guid AssociatedSite
        {
            get { return mAssociatedSite; }
            set { mAssociatedSite = value; }
        }

        /// <summary>
        /// Imports the new data into the collection.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // The caller must supply bytes in the form Compressor.Decompress expects. The stream
            // and reader are disposed once the import has filled the collection.
            byte[] fileData = Compressor.Decompress(m_fileData);
            var collection = m_collection;
            using (var stream = new MemoryStream(fileData))
            using (TextReader reader = new StreamReader(stream))
            using (new DebugStopWatch("Configuartion CSVImportCommand - collection created from file"))
                {
                    // Both overloads fill m_collection in place and return the response. The keys
                    // overload is used only when at least one key was given: keys {"Name"} take
                    // the second branch, while the default empty array takes the first.
                    Response = m_keys.Length == 0 ? collection.ImportFromCSV(m_headers, reader, m_delimiter, m_duplicatesAction, m_RootNode, mAssociatedSite, m_fileContainsHeaderRow) :
                                                collection.ImportFromCSV(m_headers, reader, m_delimiter, m_duplicatesAction, m_keys, m_RootNode, mAssociatedSite, m_fileContainsHeaderRow);
                    
                }

            #region Validations
            // The license is refreshed before the allocation is read, so the remaining counts
            // reflect the current license state.
            LicenseTracker tracker = LicenseTracker.Get();
            tracker.RefreshLicense();
            LicenseInformation licenseInformation = tracker.GetLicenseInformation();
	        using (new DebugStopWatch("Configuartion CSVImportCommand - validate licensing"))
	        {
		        // At most one branch applies: employees, extensions or queues. Any other
		        // collection type goes straight to the save.
		        if (collection is EntityCollection<EmployeeCollection, Employee>)
		        {
			        // Cast gives a deferred query, so each Count below walks the imported
			        // employees again.
			        var employeesToBeAdded = ((IQueryable)collection).Cast<Employee>();
			        // With either replace action, rows that Except matches against the stored
			        // employees are removed, so only new employees are counted against the
			        // remaining allocations.
			        if (m_duplicatesAction == ImportDuplicatesAction.ReplaceOnImport || m_duplicatesAction == ImportDuplicatesAction.ReplaceOnlyWithNoInserts)
			        {
				        var employeesFromDatabase = EmployeeCollection.GetAll();
				        employeesToBeAdded = employeesToBeAdded.Except(employeesFromDatabase);
			        }
			        // Workloads are assigned before any count is taken, so this runs even when a
			        // later license check throws.
			        foreach (Employee employee in employeesToBeAdded.Where(emp => emp.HasLicenseForMCC))
			        {
				        employee.AssignDefaultWorkload();
			        }

			        int employeesWithSoftphoneLicense = employeesToBeAdded.Count(emp => emp.TelephonyEndPoint == TelephonyEndPointType.Softphone);
			        // A check fails only if the count is positive and above the remaining
			        // allocation. For example, 3 softphone employees against 2 remaining licenses
			        // throw, while 2 against 2 pass.
			        if (employeesWithSoftphoneLicense > 0 && employeesWithSoftphoneLicense > licenseInformation.GetAllocation().RemainingCCSoftphoneLicenses)
			        {
				        throw new ImportException(String.Format(
					        Resources.ErrorCSVImportEmployeeLicenseExceed,
					        Resources.Softphone,
					        licenseInformation.GetAllocation().RemainingCCSoftphoneLicenses,
					        employeesWithSoftphoneLicense));
			        }
			        // The softphone rule is applied again, this time to premium supervisor
			        // licenses.
			        int employeesWithPremiumSupervisorLicense = employeesToBeAdded.Count(emp => emp.SupervisorLicense == EmployeeSupervisorLicenseType.Premium);
			        if (employeesWithPremiumSupervisorLicense > 0 && employeesWithPremiumSupervisorLicense > licenseInformation.GetAllocation().RemainingCCPremiumSupervisorLicenses)
			        {
				        throw new ImportException(String.Format(
					        Resources.ErrorCSVImportEmployeeLicenseExceed,
					        Resources.WorkforceScheduling,
					        licenseInformation.GetAllocation().RemainingCCPremiumSupervisorLicenses,
					        employeesWithPremiumSupervisorLicense));
			        }
			        // Employees flagged as scheduled are counted against the remaining
			        // scheduling-employee licenses.
			        int employeesWithSchedulingLicense = employeesToBeAdded.Count(emp => emp.IsScheduled);
			        if (employeesWithSchedulingLicense > 0 && employeesWithSchedulingLicense > licenseInformation.GetAllocation().RemainingContactCentreSchedulingEmployeeLicenses)
			        {
				        throw new ImportException(String.Format(
					        Resources.ErrorCSVImportEmployeeLicenseExceed,
					        Resources.WorkforceScheduling,
					        licenseInformation.GetAllocation().RemainingContactCentreSchedulingEmployeeLicenses,
					        employeesWithSchedulingLicense));
			        }

                    //Employees never be associated with MCC licenses
                    int employeesWithMccLicense = employeesToBeAdded.Count(emp => emp.HasLicenseForMCC);
                    if (employeesWithMccLicense > 0)
                    {
                        throw new ImportException(String.Format(
                           Resources.ErrorCSVImportEmployeeLicenseExceed,
                           Resources.MCC,
                             employeesWithMccLicense));
                    }
                    // Employees never be aaccociated with voice licenses
                    int employeesWithVoiceLicense = employeesToBeAdded.Count(emp => emp.HasLicenseForVoice);
                    if (employeesWithVoiceLicense > 0)
                    {
                        throw new ImportException(String.Format(
                           Resources.ErrorCSVImportEmployeeLicenseExceed,
                           Resources.Voice,
                             employeesWithVoiceLicense));
                    }

			        // Screen-pop licenses follow the same count-versus-remaining rule.
			        int employeesWithScreenPopLicense = employeesToBeAdded.Count(emp => emp.HasLicenseForScreenPop);
			        if (employeesWithScreenPopLicense > 0 && employeesWithScreenPopLicense > licenseInformation.GetAllocation().RemainingContactCenterScreenPopLicenses)
			        {
				        throw new ImportException(String.Format(
					        Resources.ErrorCSVImportEmployeeLicenseExceed,
					        Resources.ScreenPop,
					        licenseInformation.GetAllocation().RemainingContactCenterScreenPopLicenses,
					        employeesWithScreenPopLicense));
			        }
                    // The license is refreshed again once every employee check has passed.
                    tracker.RefreshLicense();
		        }
		        else
		        {
			        if (collection is EntityCollection<ExtensionCollection, Extension>)
			        {
				        // Only real-time extensions count against the remaining call accounting
				        // extension licenses. The message receives the count first and the
				        // remaining allocation second.
				        var extensionsToBeAdded = ((IQueryable)collection).Cast<Extension>();
				        int extensionsWithRtLicense = extensionsToBeAdded.Count(ext => ext.IsRealTime);
				        if (extensionsWithRtLicense > 0 && extensionsWithRtLicense > licenseInformation.GetAllocation().RemainingCallAccountingExtensionLicenses)
				        {
					        throw new ImportException(String.Format(Resources.ErrorCSVImportExtensionRealtimeLicenseViolation, extensionsWithRtLicense, licenseInformation.GetAllocation().RemainingCallAccountingExtensionLicenses));
				        }
                        // Once the license check passes, extensions whose IsVWMExtensionType
                        // returns true are set to ServiceLevel.Trusted before the collection is
                        // saved.
                        foreach (Extension ext in collection.OfType<Extension>())
                        {
                            if (ext.IsVWMExtensionType())
                            {
                                ext.ServiceLevel = ServiceLevel.Trusted;
                            }
                        }
			        }
			        else if (collection is EntityCollection<QueueCollection, QueueBase>)
			        {
				        // Each queue is configured and saved on its own here, before the
				        // collection-wide Save below runs.
				        foreach (QueueBase queue in collection.OfType<QueueBase>())
				        {
					        CSVImportHelper.CSVConfigureForImport(queue);
                            queue.Save();
				        }
			        }
		        } 
	        }
            #endregion

            // License failures throw above this block, so for them neither the save nor
            // OnAfterCSVImport runs.
            try
            {
                using (new DebugStopWatch("Configuartion CSVImportCommand - Saving imported collection"))
                {
                    // Save(false) persists the imported entities; a Csla ValidationException from
                    // it is turned into a readable message below.
                    collection.Save(false);
                }
            }
            catch (Csla.Validation.ValidationException ex)
            {
                // The full exception is logged before the message is built, whichever exception is
                // thrown afterwards.
                Logger.Log(Level.Exception, "{0} : Save(while Import CSV) {1}", GetType(), ex);
                string errorMessage="";

                // Scans rows in order and stops at the first entity with an error-severity broken
                // rule; warning and information rules are ignored. Rows are numbered from 1, so
                // the third entity is reported as row 3.
                for (int j = 0; j < collection.Count; j++)
                {
                    BrokenRule[] brokenRuleArray = collection[j].BrokenRulesCollection.AsEnumerable().Where((br) => br.Severity == RuleSeverity.Error).ToArray();
                    if (brokenRuleArray.Any())
                    {
                        errorMessage = Resources.ErrorImportCSVValidationBody + " " + (j + 1).ToString() + " ->" + Environment.NewLine + Environment.NewLine;
                        string preDescription = "";
                        // Only consecutive duplicates are dropped: descriptions A, A, B give A and
                        // B, while A, B, A give all three. Each kept description is passed through
                        // AppendIfDoesNotEndWith(".") and followed by a blank line.
                        for(int i=0; i<brokenRuleArray.Count();i++)
                        {
                            if (!brokenRuleArray[i].Description.Equals(preDescription))
                            {
                                errorMessage += brokenRuleArray[i].Description.AppendIfDoesNotEndWith(".") + Environment.NewLine + Environment.NewLine;
                            }
                            preDescription = brokenRuleArray[i].Description;
                        }
                        // Leaving the loop here means errorMessage describes one row only.
                        break;
                    }
                }
                // When no row carries an error-severity rule the validation exception is logged
                // and rethrown, so the import does not complete as a success.
                if (!String.IsNullOrEmpty(errorMessage))
                    throw new ImportCSVValidationException(errorMessage);
                throw;
            }
            finally
            {
                // Runs once the save has been attempted, whether it succeeded or failed.
                collection.OnAfterCSVImport();
            }
        }

        /// <summary>
        ///   To get xmlDocument format from xml string 
        /// </summary>
        /// <param name = "xml"></param>
        /// <returns></returns>
        public static XmlDocument LoadFromString(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources the XML refers to, such as a DTD, are not
            // fetched while loading.
            doc.XmlResolver = null;
            // LoadXml throws XmlException when the string is not well-formed XML.
            doc.LoadXml(xml);
            return doc;
        }
      
        /// <summary>
        /// To get Formatted Xml String
        /// </summary>
        /// <returns></returns>
        public static String GetXML(XmlDocument source)
        {
            var sb = new StringBuilder();
            using (TextWriter textWriter = new StringWriter(sb))
            using (XmlWriter xmlWriter =
                XmlWriter.Create(textWriter, new XmlWriterSettings {Indent = true, OmitXmlDeclaration = true}))
            {
                source.WriteTo(xmlWriter);
            }
            // sb is read only after both writers are disposed, so all buffered output has been
            // flushed into it.
            return sb.ToString();
        }
    }
}
