/*
 * Static helpers for the configuration business objects, grouped by task and sharing no state
 * except a lazily built site property. CreateChangeData packs an entity into an EntityDataChange
 * record and calls CreateTag, which for prompts and hunt groups calls CreateChangeData again for
 * each member, so one record can carry its child records. Path, time-span and currency helpers
 * clean up user input, and UpdateUpdaterConfigurationFile keeps one of two updater XML files in
 * line with the enterprise auto-update flag. The email signature and reply template checks call
 * enterprise web services through CheckAppPoolAccess. All their failures end in a
 * FileOrDirectoryDoesNotExistsException carrying a friendly message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using Microsoft.Synchronization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using moUtil = jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Interfaces;
using System.Xml.Serialization.Advanced;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Stateless apart from mStandardSiteRefIdProperty; the site-association methods are extension
    /// methods on EntityCollection and chain onto an existing query.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Drive-letter path pattern, case-insensitive at its call site: a letter, a colon and a
        /// backslash, then backslash-ended segments with none of &lt; &gt; : / \ | ? * whose last
        /// character is not a space, then an optional final segment and backslash.
        /// "C:\Media\Prompts" matches; "C:\Media \Prompts" does not, because the segment "Media "
        /// ends in a space.
        /// </summary>
        private const string mRegex = @"^[a-zA-Z]:\\(((?![<>:/\\|?*]).)*[^ ]\\)*((?![<>:/\\|?*]).)*[^ ]\\?$";

        /// <summary>
        /// Cache behind StandardSiteRefIdProperty; it stays null until that property is first read.
        /// </summary>
        private static Csla.PropertyInfo<Guid> mStandardSiteRefIdProperty;

        /// <summary>
        /// Get the Time Zone from the database
        /// </summary>
        /// <returns>table Id</returns>
        public static int GetTimeZoneFromDB()
        {
            // The query keeps only whole hours of the local base UTC offset, so a +05:30 zone
            // looks up GMTOffset = 5 and daylight saving is ignored.
            int id;
            using (SqlConnection conn = new SqlConnection(global::jaltaRen.Configuration.BusinessObjects.DBConnectionManager.ConnectionString))
            {
                conn.Open();

                int offset = TimeZoneInfo.Local.BaseUtcOffset.Hours;
                DataSet dataSet = new DataSet();
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter((string.Format("select * from tblLookup_TimeZone where GMTOffset = {0}", offset)), conn))
                {
                    dataAdapter.Fill(dataSet);
                }

                // Takes the first column of the first returned row; when that value is not a boxed
                // int (for example DBNull), 26 is returned instead.
                id = dataSet.Tables[0].Rows[0].ItemArray[0] as int? ?? 26;
                return id;
            }
        }

        /// <summary>
        /// Creates an EntityDataChange object from the details of an entity. This is sent to AdminAPI.
        /// </summary>
        /// <param name="entity">The entity from which to create the EntityDataChange object</param>
        /// <param name="entityType">The EntityType to be set in the EntityDataChange object (used for Entities that are derived from other Entities)</param>
        public static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChange CreateChangeData(IEntity entity, Type entityType = null)
        {
            // A new entity, or a new member of a group, is reported as Add; any other entity is
            // reported as Edit.
            return CreateChangeData(entity, entity.IsNewGroupMember || entity.IsNew ? EntityDataChangeType.Add : EntityDataChangeType.Edit, entityType);
        }

        /// <summary>
        /// Creates an EntityDataChange object from the details of an entity. This is sent to AdminAPI.
        /// </summary>
        /// <param name="entity">The entity from which to create the EntityDataChange object</param>
        /// <param name="changeType">The Enum containing the data that has been changed in the entity</param>
        /// <param name="entityType">The EntityType to be set in the EntityDataChange object (used for Entities that are derived from other Entities)</param>
        public static EntityDataChange CreateChangeData(IEntity entity, EntityDataChangeType changeType, Type entityType = null)
        {
            // entityType lets a derived entity report a base type's names in DeviceType and
            // DeviceTypeFullName; with null the runtime type is used.
            Type type = entityType == null ? entity.GetType() : entityType;
            return new EntityDataChange
            {
                ID = entity.ID,
                Name = entity.Name,
                ChangeType = changeType,
                DeviceType = type.Name,
                DeviceTypeFullName = type.FullName,
                LastModified = entity.LastModified,
                LastModifiedBy = entity.LastModifiedBy,
                ProcessName = ClientContext.ProcessName,
                ProcessID = ClientContext.ProcessID,
                ComputerName = Dns.GetHostName(),
                Tag = CreateTag(entity, changeType),
                ChangedProperties = new List<string>(entity.ChangedProperties.ToArray())
            };
        }

        /// <summary>
        /// Attempts to locate the SyncId file and writes unique id to the file
        /// </summary>
        /// <param name="idFilePath">The full path of SyncId</param>
        public static void WriteSyncId(string idFilePath)
        {
            FileStream fileStream = null;
            // This holds the full type name of Helper, not a method name, and it is used as the
            // log token and message prefix.
            string thisFunctionName = typeof(Helper).ToString();
            try
            {
                // A sync id is written only when the file does not yet exist and its parent
                // directory does; an existing file is never overwritten, and no directory is
                // created.
                if (!File.Exists(idFilePath) && Directory.Exists(new FileInfo(idFilePath).DirectoryName))
                {
                    Logger.Log(Level.Debug, new Token(thisFunctionName), "{0} idFilePath is [{1}]", thisFunctionName, idFilePath);
                    fileStream = File.Open(idFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    using (StreamWriter writer = new StreamWriter(fileStream))
                    {
                        SyncId syncId = new SyncId(Guid.NewGuid());
                        // The "D" format writes the GUID as 32 hex digits in hyphenated groups,
                        // followed by a line break.
                        writer.WriteLine(syncId.GetGuidId().ToString("D"));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(thisFunctionName), "{0} Sync Files Error: {1}", thisFunctionName, ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
        }


        /// <summary>
        /// Returns the file location by joining Enterprise IP address + MediaDirectory + Provided file name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>a string</returns>
        public static string GetFileLocationFromFileName(string fileName)
        {
            string mediaLocation = String.Empty;
            // Each early return gives the empty string, which is also the result when the
            // enterprise ID is Guid.Empty or building the path throws.
            if (string.IsNullOrEmpty(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress))
            {
                Logger.Log(Level.Error, "Helper.cs", "Enterprise IP address is empty. Please check the registry to ensure that Enterprise IP is there.");
                return mediaLocation;
            }
            if (string.IsNullOrEmpty(fileName))
            {
	            Logger.Log(Level.Error, "Helper.cs", "File name is empty.");
	            return mediaLocation;
            }
            try
            {
                Enterprise enterpriseData = LookUpManager.Enterprise;
                if (enterpriseData.ID != Guid.Empty && !String.IsNullOrEmpty(fileName))
                {
                    // Builds a UNC path, so IP "host1", MediaDirectory "Media" and file "a.wav"
                    // give \\host1\Media\a.wav.
                    mediaLocation = @"\\" + Path.Combine(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, enterpriseData.MediaDirectory);
                    mediaLocation = Path.Combine(mediaLocation, fileName);
                }
            }
            catch (Exception ex)
            {
                // A null MediaDirectory makes Path.Combine throw; that lands here and the empty
                // string is returned.
                Logger.Log(Level.Error, "Helper.cs", "Error building file path. Make sure that MediaDirectory field in the tblEnterpriseConfig_Enterprise table is not empty. Error: {0}", ex);
            }
            return mediaLocation;
        }

        /// <summary>
        /// Returns a TimeSpan object from a given string.
        /// </summary>
        /// <param name="s">The string to be converted.</param>
        /// <returns></returns>
        public static TimeSpan GetSupportedTimeSpanFromString(string s)
        {
            // A zero TimeSpan is the result for any input that neither pattern accepts, or that is
            // out of range.
            TimeSpan timeSpan = new TimeSpan();

            // Digits only means a count of seconds: "90" becomes 00:01:30, and anything above
            // 86399 (23:59:59) returns zero at once.
            Regex seconds = new Regex(@"^\d{1,}$");
            if (seconds.IsMatch(s))
            {
                long s1 = Convert.ToInt64(s);
                if (s1 > 86399)
                {
                    return timeSpan;
                }
                timeSpan = new TimeSpan(s1 * TimeSpan.TicksPerSecond);
            }

            // This pattern has no anchors, so it matches hh:mm:ss anywhere in the string; the
            // whole string still goes to TimeSpan.Parse. A digits-only string can never match it,
            // so the two branches do not overlap.
            Regex supportedTimeSpan = new Regex("[0-2][0-9]:[0-5][0-9]:[0-5][0-9]");
            if (supportedTimeSpan.IsMatch(s))
            {
                timeSpan = TimeSpan.Parse(s);
                // Values of a full day or more are reset to zero, keeping the result within 0 to
                // 86399 seconds like the seconds branch.
                if (timeSpan.TotalSeconds > 86399)
                {
                    timeSpan = new TimeSpan();
                }
            }

            return timeSpan;
        }

        /// <summary>
        /// Returns a dictionary containing supported languages.
        /// Key: language culture parameter, value: language culture display name.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetSupportedLanguageList()
        {
            // Builds a fresh dictionary of 15 culture codes on each call; display names come from
            // localized resources, so they follow the current UI culture.
            return new Dictionary<string, string>
			{
				{ "zh-CN", global::jaltaRen.Configuration.Properties.Resources.LanguageChineseSimplified },
				{ "nl", global::jaltaRen.Configuration.Properties.Resources.LanguageDutchNetherlands },
				{ "en-GB", global::jaltaRen.Configuration.Properties.Resources.LanguageEnglishUK },
				{ "en-US", global::jaltaRen.Configuration.Properties.Resources.LanguageEnglisUS },
				{ "fr-CA", global::jaltaRen.Configuration.Properties.Resources.LanguageFrnchCanada },
				{ "fr-FR", global::jaltaRen.Configuration.Properties.Resources.LanguageFrenchFrance },
				{ "de-DE", global::jaltaRen.Configuration.Properties.Resources.LanguageGermanGermany },
				{ "it-IT", global::jaltaRen.Configuration.Properties.Resources.LanguageItalianItaly },
				{ "pt-BR", global::jaltaRen.Configuration.Properties.Resources.LanguagePortugueseBrasil },
				{ "ru-RU", global::jaltaRen.Configuration.Properties.Resources.LanguageRussianRussia },
				{ "es-CL", global::jaltaRen.Configuration.Properties.Resources.LanguageSpanishChile },
				{ "es-ES", global::jaltaRen.Configuration.Properties.Resources.LanguageSpanishSpain },
				{ "sv-SE", global::jaltaRen.Configuration.Properties.Resources.LanguageSwedishSweden },
				{ "nn-NO", global::jaltaRen.Configuration.Properties.Resources.LanguageNorwegianNorway },
				{ "cy-GB", global::jaltaRen.Configuration.Properties.Resources.LanguageWelshUnitedKingdom }
			};
        }

        /// <summary>
        /// Takes a string as input and removes the first and last characters if they are not digits
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetStringFromCurrency(string input)
        {

            // Null and empty input come back unchanged.
            if (!String.IsNullOrEmpty(input))
            {
                // Both tests read the original characters in array, not the already shortened
                // string: "$12.50" gives "12.50", "12%" gives "12", and "€5€" gives "5".
                char[] array = input.ToCharArray();
                if (!Char.IsDigit(array[0]))
                {
                    input = input.Substring(1);
                }
                if (!Char.IsDigit(array[(array.Length - 1)]))
                {
                    input = input.Substring(0, input.Length - 1);
                }
            }

            return input;
        }

        /// <summary>
        /// Keeps exactly one of two files in place: UpdaterConfiguration.xml when the enterprise
        /// allows client auto-update, and UpdaterConfiguration.disabled.xml when it does not.
        /// Nothing happens when the enterprise lookup returns null.
        /// </summary>
        public static void UpdateUpdaterConfigurationFile(bool aForceUpdateVersionInformation)
        {
            var allowOnDemandUpdateCheckConfigFile = new FileInfo(BAL.Settings.Server.InstallDir + "Websites\\ZENVAFENWeb\\Applications\\UpdaterConfiguration.xml");
            var forbidOnDemandUpdateCheckConfigFile = new FileInfo(BAL.Settings.Server.InstallDir + "Websites\\ZENVAFENWeb\\Applications\\UpdaterConfiguration.disabled.xml");

            Enterprise enterprise = LookUpManager.Enterprise;

            try
            {
                if (enterprise != null)
				{
                    var autoUpdateClientApps = enterprise.AutoUpdateClientApps;

                    Logger.Log(Level.Trace, "Auto update client applications is set to {0}", enterprise.AutoUpdateClientApps);

                    // The file is written in full only when forced or when neither file exists;
                    // the other branches only delete or rename files and leave their content
                    // alone.
                    if (aForceUpdateVersionInformation || !allowOnDemandUpdateCheckConfigFile.Exists && !forbidOnDemandUpdateCheckConfigFile.Exists)
                    {
                        FileStream fileStream = null;
                        try
                        {
                            // Create truncates a file that already exists; only the file matching
                            // the flag is written, and the other one is left where it is.
                            fileStream = autoUpdateClientApps ? allowOnDemandUpdateCheckConfigFile.Create() : forbidOnDemandUpdateCheckConfigFile.Create();

                            try
                            {
                                // The override setting wins unless it is null, empty or "none" in
                                // any letter case; otherwise the enterprise IP from the common
                                // settings is used.
                                var ipAddress = (Properties.Settings.Default.UpdaterConfigurationEnterpriseIPAddressOverride != null && !string.IsNullOrEmpty(Properties.Settings.Default.UpdaterConfigurationEnterpriseIPAddressOverride) && !Properties.Settings.Default.UpdaterConfigurationEnterpriseIPAddressOverride.Equals("none", StringComparison.InvariantCultureIgnoreCase)) ? Properties.Settings.Default.UpdaterConfigurationEnterpriseIPAddressOverride : BAL.Settings.Common.EnterpriseIPAddress;

                                var updateVersionData = new UpdaterVersionInfo
                                {
                                    ProductVersion = BAL.Settings.Common.ProductVersion,
                                    BuildVersion = BAL.Settings.Common.ServerVersion,
                                    ServicePackLevel = BAL.Settings.Common.ServicePackLevel,
                                    AuthenticationType = LookUpManager.Enterprise.AuthenticationType,
                                    EnterpriseServerIp = ipAddress,
                                    SSL = BAL.Settings.Common.SSL,
                                    CloudLinkGatewayListeningPortYSE = BAL.Settings.Common.CloudLinkGatewayListeningPortYSE,
                                    CloudLinkGatewayListeningPortCCC = BAL.Settings.Common.CloudLinkGatewayListeningPortCCC,
                                    CloudLinkGatewayListeningPortFLEX = BAL.Settings.Common.CloudLinkGatewayListeningPortFLEX,
                                    CloudLinkGatewayListeningPortWFS = BAL.Settings.Common.CloudLinkGatewayListeningPortWFS,
                                    CloudLinkGatewayListeningPortInspectors = BAL.Settings.Common.CloudLinkGatewayListeningPortInspectors,
                                    CloudLinkGatewayListeningPortForecasting = BAL.Settings.Common.CloudLinkGatewayListeningPortForecasting
                                };
                                var serializer = new XmlSerializer(typeof(UpdaterVersionInfo));
                                // The XmlWriter is disposed inside the try, while the finally
                                // below closes the file stream it wrote to.
                                using (var textWriter = XmlWriter.Create(fileStream, new XmlWriterSettings { Indent = true }))
                                {
                                    serializer.Serialize(textWriter, updateVersionData);
                                    textWriter.Flush();
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.Error, ex.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, ex.ToString());
                        }
                        finally
                        {
                            if (fileStream != null)
                            {
                                fileStream.Close();
                                fileStream.Dispose();
                            }
                        }
                    }
                    else if (allowOnDemandUpdateCheckConfigFile.Exists && forbidOnDemandUpdateCheckConfigFile.Exists)
                    {
                        if (autoUpdateClientApps)
                        {
                            forbidOnDemandUpdateCheckConfigFile.Delete();
                        }
                        else
                        {
                            allowOnDemandUpdateCheckConfigFile.Delete();
                        }
                    }
                    else if (autoUpdateClientApps && forbidOnDemandUpdateCheckConfigFile.Exists)
                    {
                        File.Move(forbidOnDemandUpdateCheckConfigFile.FullName, allowOnDemandUpdateCheckConfigFile.FullName);
                    }
                    else if (!autoUpdateClientApps && allowOnDemandUpdateCheckConfigFile.Exists)
                    {
                        File.Move(allowOnDemandUpdateCheckConfigFile.FullName, forbidOnDemandUpdateCheckConfigFile.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error trying to update UpdaterConfiguration file {0}", ex);
            }
        }

        #region Site Associations Extensions

        /// <summary>
        /// Adds a parenthesised group to the query: site = ClientContext.AssociatedSite OR site =
        /// Guid.Empty OR site IS NULL. The group is joined to earlier clauses with And. Rows with
        /// no site are therefore visible to every site.
        /// </summary>
        public static C WhereAssociatedToSiteClause<C,T>(this EntityCollection<C, T> entityCollection, Csla.PropertyInfo<Guid> siteRefIdProperty) where C : EntityCollection<C, T>, IEntityCollection, new() where T : Entity<T>
        {

            entityCollection.BeginWhereGroup();
            entityCollection.Where(siteRefIdProperty, ClientContext.AssociatedSite, jaltaRen.Common.CombinationOperator.And);
            entityCollection.Where(siteRefIdProperty, Guid.Empty, jaltaRen.Common.CombinationOperator.Or);
            entityCollection.WhereIsNull(siteRefIdProperty, jaltaRen.Common.CombinationOperator.Or);
            entityCollection.EndWhereGroup();
            return entityCollection as C;
        }

        /// <summary>
        /// Built on first use and cached in mStandardSiteRefIdProperty; it maps the SiteRefId
        /// property to the FkSite column for collections that share that column.
        /// </summary>
        private static Csla.PropertyInfo<Guid> StandardSiteRefIdProperty => mStandardSiteRefIdProperty ?? (mStandardSiteRefIdProperty = new Csla.PropertyInfo<Guid>("SiteRefId", "SiteRefId", Guid.Empty) { FieldName = "FkSite", FieldType = typeof(Guid) });

        public static C WhereStandardAssociatedToSiteClause<C, T>(this EntityCollection<C, T> entityCollection) where C : EntityCollection<C, T>, IEntityCollection, new() where T : Entity<T>
        {

            return entityCollection.WhereAssociatedToSiteClause(StandardSiteRefIdProperty);
        }

        public static C WhereMediaEntityNodeAssociatedToSiteClause<C, T>(this EntityCollection<C, T> entityCollection) where C : EntityCollection<C, T>, IEntityCollection, new() where T : MediaEntity<T>
        {
            // Media entities carry no site column of their own, so they are filtered through their
            // media server reference.
            return entityCollection.WhereAssociatedToSiteThroughMediaServer(MediaEntity<T>.Properties.MediaServerRefId);
        }

		public static C WhereAssociatedToSiteThroughMediaServer<C, T>(this EntityCollection<C, T> entityCollection, Csla.PropertyInfo<Guid> nodeRefIdProperty) where C : EntityCollection<C, T>, IEntityCollection, new() where T : Entity<T>
        {
			// Loads a new MediaServerCollection on each call and keeps only rows whose node
			// reference is one of those server IDs; an empty load leaves an empty IN list.
			return entityCollection.WhereIn(nodeRefIdProperty, new MediaServerCollection().Load().Select(mediaServer => mediaServer.ID));
        }
        #endregion

	    #region i18n

        /// <summary>
        /// Creates directories for the specified path name with all supported String Enum values. If directory already exists, this method does not create a new directory and no exception will be thrown.
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="language">String value type e.g. SupportedLanguages</param>
        public static void CreateDirectoryWithAllSupportedLanguagues(string directoryPath, Type language)
        {
            // language must be an enum type; each value's string value becomes one subdirectory
            // name under directoryPath.
            Array enumValues = Enum.GetValues(language);
            foreach (Enum enm in enumValues)
            {
                string combinePath = Path.Combine(directoryPath, moUtil.StringEnum.GetStringValue(enm));
                if (!Directory.Exists(combinePath))
                {
                    Directory.CreateDirectory(combinePath);
                }
            }
        }

        #endregion

		#region Media File Helpers For Sync

		public static void FireRemoteFileDownload(Guid id, string fileName, string folderPath)
		{
			// for remote files, call the file download event
			RemoteEvent.FireAsync<FileDownloadRequestEventArgs>("http://www.jaltaren.com/events/filedownloadevent.evt", new FileDownloadRequestEventArgs(id, fileName, folderPath));
		}


		public static void FireRemoteFileSyncStatus(Guid id, string name, string exlcudeComputerName, DownloadContentType contentType, Guid siteRefId)
		{
			// Only computers whose AppTypeValue is RemoteServer receive an event.
			var remoteIvrEnabledComputers = LookUpManager.Computers.ToList().Where(c => { return (c.AppTypeValue == AppType.RemoteServer); });
			foreach (var c in remoteIvrEnabledComputers)
			{
				// The named computer is skipped, with a case-insensitive name comparison; a null
				// name skips nobody.
				if (!string.Equals(c.Name, exlcudeComputerName, StringComparison.InvariantCultureIgnoreCase))
				{
					// One Started event per remote computer, each naming that computer, so every
					// remote server reports its own progress.
					RemoteEvent.FireAsync<FileSyncStatusEventArgs>("http://www.jaltaren.com/events/filesyncevent.evt",
																   new FileSyncStatusEventArgs(id)
																   {
																	   RemoteIvrComputerName = c.Name,
																	   Description = String.Format(Properties.Resources.SyncingWithName, name),
																	   EntityName = name,
																	   State = ProgressState.Started,
																	   DownloadContentType = contentType, SiteRefId = siteRefId
																   });
				}
			}
		}
		#endregion

		public static string GenerateUniqueRandomString()
		{
			// Multiplies (byte + 1) over the 16 GUID bytes in a long, subtracts the current local
			// ticks and formats the result as lowercase hex. A negative result prints as 16 hex
			// digits in two's complement.
			long i = 1;
			foreach (byte b in Guid.NewGuid().ToByteArray())
				i *= ((int)b + 1);
			return $"{i - DateTime.Now.Ticks:x}";
		}

		public static bool IsADUser()
		{
			try
			{
				// An ordinal, case-sensitive name comparison; any exception, for example with no
				// current identity, is logged and gives false.
				return moUtil.Utils.Helper.GetADUserName() == Authentication.Instance.CurrentIdentity.Name;
			}
			catch(Exception ex)
			{
				Logger.Log(ex);
				return false;
			}
		}

		#region MediaServer Email signature validation
		public static bool CheckEmailSignatureFilePathExist(string mEmailSignFilePath)
		{
			try
			{
				// Checks only the shape of the path, not whether the file exists. It allows a
				// drive letter or a \\server share, then backslash segments free of / : * ? " < >
				// |. Empty input passes, and a match that runs past 500 ms counts as invalid.
				return string.IsNullOrEmpty(mEmailSignFilePath) || Regex.IsMatch(mEmailSignFilePath, "\\A(?:(?:\\b[a-z]:|\\\\\\\\[a-z0-9 %._-]+)\\\\(?:[^\\\\/:*?\"<>|\\r\\n]+\\\\)*[^\\\\/:*?\"<>|\\r\\n]*)\\Z", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace, TimeSpan.FromMilliseconds(500));
			}
			catch (RegexMatchTimeoutException)
			{
				return false;
			}
		}

		public static bool IsEmailSignatureFilePathSetToDefault(Guid mediaServerRefId, string emailSignFilepath, bool IsEmailSignEnabled)
		{
			// The media server is looked up before the enabled check, from the multimedia cache
			// and then by ID.
			MediaServerBase mediaServerBase = LookUpManager.MediaServerMultiMediaOnly[mediaServerRefId] ?? MediaServerBase.GetByID(mediaServerRefId);
			// A disabled signature always counts as default, an empty path never does, and only
			// EmailOpenMedia media servers can have a default location.
			if (!IsEmailSignEnabled)
			{
				return true;
			}
			if (string.IsNullOrEmpty(emailSignFilepath))
			{
				return false;
			}
			bool signFilePath;
			if (mediaServerBase.MediaServerType == NodeTypes.EmailOpenMediaMediaServer)
			{
				try
				{
					// Lowercases both sides and strips spaces, and trailing backslashes from the
					// location: a location of "D:\Reply Templates\" accepts
					// "d:\replytemplates\sig.txt". An exception while reading the location gives
					// false.
					signFilePath = emailSignFilepath.ToLower().Replace(" ", "").StartsWith(mediaServerBase.GetCurrentReplyTemplateLocation().TrimEnd('\\').ToLower().Replace(" ", ""));
				}
				catch (Exception)
				{
					signFilePath = false;
				}
			}
			else
			{
				return false;
			}
			return signFilePath;
		}
		

		public static bool CheckEmailSignFilePathEmpty(string mEmailSignFilePath, bool IsEmailSignEnabled)
		{
			// True when the signature is disabled, or when a path is given.
			return !IsEmailSignEnabled || (!string.IsNullOrEmpty(mEmailSignFilePath) && mEmailSignFilePath.Length != 0);
		}

		public static bool CheckEmailSignFileExtensionMissing(string mEmailSignFilePath)
		{
			// True for an empty path or any path with a dot anywhere, so a dot in a folder name
			// such as "C:\a.b\sig" also passes.
			return string.IsNullOrEmpty(mEmailSignFilePath) || mEmailSignFilePath.LastIndexOf(".") != -1;
		}

		public static bool CheckEmailSignFileExtensionInvalid(string mEmailSignFilePath)
		{
			// Compares from the last dot with a case-sensitive match, so ".TXT" fails. A non-empty
			// path with no dot makes Substring(-1) throw ArgumentOutOfRangeException.
			return string.IsNullOrEmpty(mEmailSignFilePath) || mEmailSignFilePath.Substring(mEmailSignFilePath.LastIndexOf(".")).Equals(".txt") || mEmailSignFilePath.Substring(mEmailSignFilePath.LastIndexOf(".")).Equals(".msg");
		}
		public static void CheckFileAccessByEnterpriseServer(string mEmailSignFilePath, bool IsEmailSignEnabled)
		{
			// Runs only when a path is given and the signature is enabled; otherwise it returns
			// without any network call.
			if (!string.IsNullOrEmpty(mEmailSignFilePath) & IsEmailSignEnabled)
			{
				try
				{
					var sslToAppend = BAL.Settings.Common.SSL ? "s" : string.Empty;
					var enterpriseIpAddress = BAL.Settings.Common.EnterpriseIPAddress;
					
					// The two services are checked in order; the first one that does not answer OK
					// throws and skips the rest. The path goes into the query string URL-escaped here.
					CheckAppPoolAccess($"http{sslToAppend}://{enterpriseIpAddress}/MCCWA/Email/checkreplytemplatefileAccess?filePath={Uri.EscapeDataString(mEmailSignFilePath)}", "MCCWA", false, Properties.Resources.EmailSignatureFileNotAccessibleByMCCWa);
					
					// The second service is called with the current user's bearer token; the first
					// is not.
					CheckAppPoolAccess($"http{sslToAppend}://{enterpriseIpAddress}/RenvoVik/api/v1/Email/checkreplytemplatefileAccess?filePath={Uri.EscapeDataString(mEmailSignFilePath)}", "RenvoVik", true, Properties.Resources.EmailSignatureFileNotAccessibleByRenvoVik);
				}
				catch (FileOrDirectoryDoesNotExistsException ade)
				{
					Logger.Log(Level.Error, "{0} : {1}", ade.Message, mEmailSignFilePath);
					// Rethrows as a new exception that carries the specific message chosen by
					// CheckAppPoolAccess.
					ThrowFileOrFolderNotExistsException(ade.Message);
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "An error occurred checking the Enterprise's access to the file {0} : {1}", mEmailSignFilePath, ex);
					// Any other failure, such as a network error surfacing from the blocking call,
					// is replaced by a generic "file does not exist" message.
					ThrowFileOrFolderNotExistsException(Properties.Resources.EmailSignFileDoesNotExistsException);
				}
				
			}
		}

		public static void CheckDirectoryAccessByEnterpriseServer(string mReplyTemplateLocation)
		{
			// An empty location is accepted without any check.
			if (string.IsNullOrEmpty(mReplyTemplateLocation))
			{
				return;
			}
			try
			{
				var sslToAppend = BAL.Settings.Common.SSL ? "s" : string.Empty;
				var enterpriseIpAddress = BAL.Settings.Common.EnterpriseIPAddress;
				// Only the CCMWA endpoint receives the location Base64-encoded as UTF-8; all three get
				// it URL-escaped.
				var locationEncoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(mReplyTemplateLocation));

				CheckAppPoolAccess($"http{sslToAppend}://{enterpriseIpAddress}/MCCWA/Email/checkreplytemplatedirectoryAccess?filePath={Uri.EscapeDataString(mReplyTemplateLocation)}", "MCCWA", false, string.Format(Properties.Resources.ReplyTemplateDirectoryDoesNotExistsException, "MCCWA"));
				
				// locationEncoded is URL-escaped on top of the Base64, since Base64 can contain
				// '+', '/' and '='.
				CheckAppPoolAccess($"http{sslToAppend}://{enterpriseIpAddress}/CCMWA/api/v1/Email/checkreplytemplatedirectoryAccess?filePath={Uri.EscapeDataString(locationEncoded)}", "CCMWA", false, string.Format(Properties.Resources.ReplyTemplateDirectoryDoesNotExistsException, "CCMWA"));
				
				CheckAppPoolAccess($"http{sslToAppend}://{enterpriseIpAddress}/RenvoVik/api/v1/Email/checkreplytemplatedirectoryAccess?filePath={Uri.EscapeDataString(mReplyTemplateLocation)}", "RenvoVik", true, string.Format(Properties.Resources.ReplyTemplateDirectoryDoesNotExistsException, "RenvoVik"));
				
			}
			catch (FileOrDirectoryDoesNotExistsException ade)
			{
				Logger.Log(Level.Error, "{0} : {1}", ade.Message, mReplyTemplateLocation);
				ThrowFileOrFolderNotExistsException(ade.Message);
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "An error occurred checking the Enterprise's access to the directory {0} : {1}", mReplyTemplateLocation, ex);
				// As in the file check, a non-HTTP failure becomes the generic directory message,
				// while service answers keep their per-service message.
				ThrowFileOrFolderNotExistsException(Properties.Resources.ErrorReplyTemplateDirectoryDoesNotExists);
			}
		}

		/// <summary>
		/// Works on the local file system instead of through the web services: a missing directory
		/// is created, and listing its files proves this process can read it.
		/// </summary>
		public static void CheckDirectoryAccessibleFromEnterpriseServer(string mReplyTemplateLocation, string errorMessage)
		{
			if (string.IsNullOrEmpty(mReplyTemplateLocation))
				return;
			try
			{
				if (!Directory.Exists(mReplyTemplateLocation))
					Directory.CreateDirectory(mReplyTemplateLocation);
				Directory.GetFiles(mReplyTemplateLocation);
			}
			catch (Exception)
			{
				// Any failure, including denied access or an invalid path, becomes a
				// FileOrDirectoryDoesNotExistsException carrying the caller's message.
				ThrowFileOrFolderNotExistsException(errorMessage);
			}
		}


		public static void CheckForEmailMatchOnMailServer(EmailQueue target)
		{
			// With no addresses on the queue, or no SMTP servers for its media server, there is
			// nothing to check and no error.
			if(target.AllEmailAddresses == null || !target.AllEmailAddresses.Any()) return;
			var availableMailServers = SMTPServerCollection.GetAvailableSMTPServersForEmailOpenMediaMediaServer(target.MediaServerRefId);
			if (availableMailServers == null) return;
			var queueEmailAddresses = target.AllEmailAddresses.Select(a=> a.ToLower()).ToList();
			// Collects every alias, split on ';', plus each server's from address, all lowercased.
			// Parts are not trimmed, so "a@x; b@y" yields " b@y", which does not match "b@y".
			var listedEmailAddresses = availableMailServers.Where(ms => !string.IsNullOrEmpty(ms.EmailAliases)).SelectMany(m => m.EmailAliases.Split(';')).Concat(availableMailServers.Where(ms => !string.IsNullOrEmpty(ms.FromEmailAddress)).Select(m => m.FromEmailAddress)).Select(a => a.ToLower()).ToList();

			if (listedEmailAddresses.ContainsAll(queueEmailAddresses)) return;
			var emailAddressMatches = listedEmailAddresses.Intersect(queueEmailAddresses);
			// Lists every queue address not found on any server, one per line. For example, queue
			// {a@x, B@y} against aliases "a@x;c@z" reports "b@y".
			var emailAddressFails = string.Join("\n", queueEmailAddresses.Except(emailAddressMatches));
			var validateMailServerAddressesException = new ValidateMailServerAddressesException();
			validateMailServerAddressesException.SetFriendlyErrorMessage(string.Format(Properties.Resources.NoEmailMatchError, "\n" + emailAddressFails));
			throw validateMailServerAddressesException;
		}

		#endregion

		public static bool IsPathWellFormedOrEmpty(string path)
		{
			// Blank input passes, then any absolute URI, then a case-insensitive match against the
			// drive-letter pattern in mRegex.
			return string.IsNullOrWhiteSpace(path) || Uri.TryCreate(path, UriKind.Absolute, out _) || Regex.IsMatch(path, mRegex, RegexOptions.IgnoreCase);
		}
		/// <summary>
		/// Blocks on .Result, and any status other than 200 throws
		/// FileOrDirectoryDoesNotExistsException with errorMessage. A 404 is treated as "not found"
		/// and is not logged, while other statuses are logged first.
		/// </summary>
		private static void CheckAppPoolAccess(string uri, string appPoolName, bool useAuthToken, string errorMessage)
		{
			// A new HttpClient is created and disposed for each check.
			using (var httpClient = new HttpClient())
			{
				if (useAuthToken)
				{
					httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Authentication.Instance.CurrentIdentity.AccessToken);
				}

				// With a token the request goes through AuthenticationUtil.AuthGetAsync; without
				// one it is a plain GET. Transport failures come out of .Result as exceptions that
				// callers catch in their general catch blocks.
				var response = useAuthToken ? AuthenticationUtil.AuthGetAsync(httpClient, uri).Result : httpClient.GetAsync(uri).Result;
				if (response.StatusCode != HttpStatusCode.OK)
				{
					if (response.StatusCode != HttpStatusCode.NotFound)
					{
						Logger.Log(Level.Error, "An error occurred checking file/directory access by {0}: {1},  {2}", appPoolName, response.StatusCode, response.ToString());
					}
					throw new FileOrDirectoryDoesNotExistsException(errorMessage);
				}
			}
		}

		/// <summary>
		/// Chooses the Tag by entity kind, and the first matching branch wins. A digit-pattern
		/// string goes to qualifying INamedDigitPattern entities, a list of member changes to
		/// Prompt and HuntGroup, a type/language path to PromptRecording, and [id, sequence]
		/// strings to QueueCondition. Every other entity gets null.
		/// </summary>
		private static object CreateTag(IEntity aEntity, EntityDataChangeType aChangeType)
		{
			var namedDigitPattern = aEntity as INamedDigitPattern;
			// Needs both a digit pattern and a qualified name; the pair is rendered through
			// MatchedPair's ToString with "|" as the separator.
			if (namedDigitPattern != null &&
				namedDigitPattern.GetDigitPattern() != null &&
				namedDigitPattern.GetQualifiedName() != null &&
				UpdateSupported(namedDigitPattern, aChangeType))
			{
				return new MatchedPair<string>(namedDigitPattern.GetDigitPattern(), namedDigitPattern.GetQualifiedName()).ToString("|");
			}

			if(aEntity is Prompt)
			{
				var dataChanges = new List<EntityDataChange>();
				var prompt = aEntity as Prompt;
				foreach(IEntity member in prompt.MembersChanged)
				{
					// The nested call gives each member its own Tag, which is then replaced by the
					// prompt type/language path. ParentId ties the member record to the prompt.
					var memberData = CreateChangeData(member, member.IsNew ? EntityDataChangeType.Add : EntityDataChangeType.Edit);
					memberData.ParentId = prompt.ID;
					var promptMember = member as PromptMember;
					// This cast assumes every changed prompt member is a PromptMember; any other
					// type gives null and a NullReferenceException here.
					memberData.Tag = Path.Combine(promptMember.PromptType.ToString(), moUtil.StringEnum.GetStringValue(promptMember.Langauge));
					dataChanges.Add(memberData);
				}

				foreach(IEntity member in prompt.MembersDeleted)
				{
					// Deleted members get a Delete record with their default Tag and the prompt as
					// parent.
					var memberData = CreateChangeData(member, EntityDataChangeType.Delete, null);
					memberData.ParentId = prompt.ID;
					dataChanges.Add(memberData);
				}

				return dataChanges;
			}

			if(aEntity is PromptRecording)
			{
				var promptType = (aEntity as PromptRecording).PromptType.ToString();
				string language;
				try
				{
					// If the language has no string value, the empty string is used and
					// Path.Combine returns the prompt type alone.
					language = moUtil.StringEnum.GetStringValue((aEntity as PromptRecording).Language);
				}
				catch(Exception)
				{
					language = string.Empty;
				}
				return Path.Combine(promptType, language);
			}

            if (aEntity is QueueCondition)
            {
                var queueCondition = aEntity as QueueCondition;
                // Both values are sent as strings, the condition id first and the sequence number
                // second.
                return new List<string> { queueCondition.QueueConditionId.ToString(), queueCondition.SequenceNumber.ToString() };
            }

            if (aEntity is HuntGroup)
			{
				var dataChanges = new List<EntityDataChange>();
				var hg = aEntity as HuntGroup;
				// Only deleted hunt group members are reported; added or edited members are not
				// included in the Tag.
				foreach(IEntity member in hg.MembersDeleted)
				{
					var memberData = CreateChangeData(member, EntityDataChangeType.Delete, null);
					memberData.ParentId = hg.ID;
					dataChanges.Add(memberData);
				}

				return dataChanges;
			}

			return null;
		}

		private static bool UpdateSupported(INamedDigitPattern aNamedDigitPattern, EntityDataChangeType aChangeType)
		{
			// Every change type is allowed, except Delete for Region and Country entities.
			return aChangeType != EntityDataChangeType.Delete || !(aNamedDigitPattern is Region) && !(aNamedDigitPattern is Country);
		}
		/// <summary>
		/// Uses the parameterless constructor and passes the text through SetFriendlyErrorMessage,
		/// so the text shown to the user comes from errorMessage.
		/// </summary>
		private static void ThrowFileOrFolderNotExistsException(string errorMessage)
		{
			FileOrDirectoryDoesNotExistsException fileOrDirectoryDoesNotExistsException = new FileOrDirectoryDoesNotExistsException();
			fileOrDirectoryDoesNotExistsException.SetFriendlyErrorMessage(errorMessage);
			throw fileOrDirectoryDoesNotExistsException;
		}
	}
}
