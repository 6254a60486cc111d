/*
 * Picks and prepares the chain of data transformers that brings an extracted backup XML file up to
 * the current schema before restore, and checks whether a backup's stored version is newer than
 * the running system's. GetDataTransform reads the schema version from the file's element names
 * and has GetTransformerFor build a TransformerChain: version-specific special steps first, then
 * clones of each cached transformer whose key lies above that version. When a chain results, the
 * whole file is loaded into a DataSet and handed to it. The cache of version-keyed prototype
 * transformers is filled once in the static constructor and shared by all calls. Versions are
 * ordered through Normalize, which rearranges the digits of the build number before comparing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Provides transformation services for <c>DataSets</c> based on their schema versions.
    /// </summary>
    public static class TransformFactory
    {
        /// <summary>
        /// Element names that GetSchemaVersion matches to recognise the backup format; for the
        /// prefixed ones, the version follows the prefix after an underscore.
        /// </summary>
        private const string mVersion6KeyName = "ZENVAFENData";
        private const string mVersion4DataKeyName = "NewDataSet";
        private const string mVersion5DataKeyName = "DSV5Config";
        private const string mVersion5DataKeyName2 = "Partial_NewDataSet"; //Crystal report archived data got generated in this format.
        private const string mPreVersion4ColumnName = "NumberOfTrafficTSpans";
        /// <summary>
        /// Upper limit for versions read from the DSV5Config/Partial_NewDataSet formats.
        /// AddStandardTransformers also uses it in place of the beta-2 version; with no build part
        /// it compares below every 5.6.x.y.
        /// </summary>
        private static readonly Version mVersion55Cap = new Version(5, 6);
        /// <summary>
        /// Fixed versions that GetSchemaVersion assigns to formats without a usable version string,
        /// and that AddSpecialTransformers matches exactly to pick extra steps.
        /// </summary>
        private static readonly Version m50BetaTrialVersion = new Version(5, 0, 0, 0);
        private static readonly Version m4To5Version = new Version(4, 5, 6, 8);
        private static readonly Version mPre4To5Version = new Version(4, 5, 0, 0);
        private static readonly Version m56Beta1Version = new Version(5, 5, 8158, 1);
        private static readonly Version m56Beta2Version = new Version(6, 0, 12028, 2);
        private static readonly Version m56Beta3Version = new Version(5, 6, 4149, 2);
        /// <summary>
        /// Prototype transformers keyed by version. They are added only in the static constructor
        /// and never put into a chain directly; CloneTransformer copies them.
        /// </summary>
        private static readonly System.Collections.Generic.List<Pair<Version, IDataTransformer>> mTransformerCache =
            new System.Collections.Generic.List<Pair<Version, IDataTransformer>>();     

        /// <summary>
        /// Runs once, before first use of the class. Insertion order does not set chain order,
        /// because AddStandardTransformers sorts by normalized key. Example: 6.0 GA build 11011
        /// normalizes to 11101 and 6.0 FP1 build 2062 to 20206, so FP1 follows GA. Builds of
        /// 999999999 or 1111111111 have nine or ten digits, which Normalize leaves unchanged, so
        /// they sort after every four- or five-digit build of the same major.minor.
        /// </summary>
        static TransformFactory()
        {
            AddToCache(m56Beta3Version, new Version5_6Beta3Transformer());
            AddToCache(new Version(5, 6, 8149, 1), new Version5_6Beta4Transformer());
            AddToCache(new Version(5, 6, 10209, 1), new Version5_6GATransformer());
            AddToCache(new Version(5, 7, 3150, 0), new Version5_7GATransformer());
            AddToCache(new Version(5, 7, 999999999, 0), new Version5_7SP1Transformer());
            AddToCache(new Version(5, 8, 2021, 1), new Version5_8GATransformer());
            AddToCache(new Version(5, 8, 4181, 1), new Version5_8FP3Transformer());
            AddToCache(new Version(5, 11, 99999, 0), new Version5_11GATransformer());
            AddToCache(new Version(5, 12, 99999, 0), new Version5_12Transformer());
            AddToCache(new Version(6, 0, 11011, 1), new Version6_0GATransformer());
            AddToCache(new Version(6, 0, 2062, 1), new Version6_0FP1Transformer());
            AddToCache(new Version(6, 0, 8082, 0), new Version6_0SP1Transformer());
            AddToCache(new Version(6, 0, 12102, 1), new Version6_0SP2Transformer());
            AddToCache(new Version(6, 0, 3083, 1), new Version6_0SP2FP1Transformer());
            AddToCache(new Version(6, 0, 6033, 1), new Version6_0SP2FP2Transformer());
			AddToCache(new Version(6, 0, 999999999, 0), new Version6_0SP2FP3Transformer());
			AddToCache(new Version(7, 0, 1244, 0), new Version7_0Transformer());
            AddToCache(new Version(7, 0, 3214, 1), new Version7_0FP2Transformer());
            AddToCache(new Version(7, 0, 999999999, 0), new Version7_0SP1Transformer());
            AddToCache(new Version(7, 1, 8214, 3), new Version7_1Transformer());
            AddToCache(new Version(7, 1, 99999, 0), new Version7_1SP1Transformer());
            AddToCache(new Version(7, 1, 999999999, 0), new Version7_1SP2Transformer());
            AddToCache(new Version(7, 1, 1111111111, 0), new Version7_1SP3Transformer());
            AddToCache(new Version(7, 999999999, 999999999, 999999999), new Version7_to_Version8_Transformer());
            AddToCache(new Version(8, 0, 999999999, 0), new Version8_0Transformer());
            AddToCache(new Version(8, 1, 999999999, 0), new Version8_1Transformer());
            AddToCache(new Version(8, 1, 1111111111, 0), new Version8_1SP3Transformer());
            AddToCache(new Version(9, 0, 1168, 1), new Version9_0Transformer());
            AddToCache(new Version(9, 0, 5088, 0), new Version9_0SP1Transformer());
            AddToCache(new Version(9, 0, 10318, 0), new Version9_0SP2Transformer());
            AddToCache(new Version(9, 1, 11098, 0), new Version9_1Transformer());
            AddToCache(new Version(9, 1, 3299, 3), new Version9_1SP1Transformer());
            AddToCache(new Version(9, 1, 7039, 1), new Version9_1SP2Transformer());
            AddToCache(new Version(9, 1, 999999999, 1), new Version9_1SP3Transformer());
            AddToCache(new Version(9, 2, 999999999, 0), new Version9_2Transformer());
            AddToCache(new Version(9, 3, 7170, 1), new Version9_3Transformer());
            AddToCache(new Version(9, 3, 3311, 1), new Version9_3SP2Transformer());
            AddToCache(new Version(9, 3, 9241, 1), new Version9_3SP4Transformer());
            AddToCache(new Version(9, 3, 999999999, 1), new Version9_3SP5Transformer());
            AddToCache(new Version(9, 4, 999999999, 0), new Version9_4Transformer());
            AddToCache(new Version(9, 5, 999999999, 0), new Version9_5Transformer());
            AddToCache(new Version(10, 0, 999999999, 1), new Version10_0Transformer());
            AddToCache(new Version(10, 1, 3134, 1), new Version10_1Transformer());
            AddToCache(new Version(10, 1, 999999999, 1), new Version10_1FP1Transformer());
            AddToCache(new Version(10, 2, 9304, 982), new Version10_2Transformer());
            AddToCache(new Version(10, 2, 10184, 982), new Version10_2FP1Transformer());
        }

        /// <summary>
        /// Determines whether or not the extracted dataset represents a backup file from a later version release.
        /// </summary>
        /// <param name="dataSet">The dataset to check.</param>
        /// <returns>If [true] the dataset that was passed in is a later version; otherwise [false].</returns>
        public static bool IsDowngradeRestore(DataSet dataSet)
        {
            // Only the first row's Version value is used; a missing table or an empty one skips
            // the comparison and returns false.
            if (dataSet != null && dataSet.Tables.Contains("tblEnterpriseConfig_Enterprise")  && dataSet.Tables["tblEnterpriseConfig_Enterprise"].Rows.Count > 0)
            {
                var versionOnDataSet = dataSet.Tables["tblEnterpriseConfig_Enterprise"].Rows[0]["Version"]; //possible version can be null that is considered as the most recent version
                if(versionOnDataSet == null || versionOnDataSet == DBNull.Value)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Version of enterprise was not specified, skipping version compare between package and system");
                    return false;
                }
                
                var currentSystemVersion = VersionUtil.GetCurrentSchemaVersion();
                // Parsed with Version's string constructor, so the stored value has to be in
                // dotted numeric form.
                var dataVersion = new Version(versionOnDataSet.ToString());
                Logger.Log(Level.Info,
                           "Version of DataSet to be restored is: {0} , version of current system is: {1}", dataVersion,
                           currentSystemVersion);
                // Both sides are normalized first. Example: data 10.2.10184.982 becomes
                // 10.2.41018.982 and system 10.2.9304.982 becomes 10.2.40930.982, so this returns
                // true.
                return Normalize(dataVersion) > Normalize(currentSystemVersion);
            }

            Logger.Log(Level.Info,
                       "{0} table was not found in the dataset or there were no rows in the table, skipping version compare between package and system", "tblEnterpriseConfig_Enterprise");
            return false;
        }

        /// <summary>
        /// Determines the schema version for the extracted file and generates a data transform for
        /// transforming the file to the correct version for restore.
        /// </summary>
        /// <param name="extractedFilePath">The extracted file to transform.</param>
        /// <returns>A <see cref="IDataTransformer"/> if the file requires transformation.</returns>
        public static IDataTransformer GetDataTransform(string extractedFilePath)
        {
            // An empty path is rejected the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(extractedFilePath))
            {
                throw new ArgumentNullException("extractedFilePath");
            }

            // A null version, meaning no recognised element was found, gives a null transformer,
            // and the file is then not loaded at all.
            Version schemaVersion = GetSchemaVersion(extractedFilePath);
            IDataTransformer dataTransformer = GetTransformerFor(schemaVersion);

            if (dataTransformer != null)
            {
                // The file is read again, this time in full. Turning constraints off lets rows
                // that break the backup's own keys or relations still load so the transformers can
                // work on them.
                DataSet backup = new DataSet { EnforceConstraints = false };
                backup.ReadXml(extractedFilePath, XmlReadMode.Auto);
                // The chain receives the loaded data and the raw, un-normalized file version.
                dataTransformer.Backup = backup;
                dataTransformer.RestoreVersion = schemaVersion;
            }

            return dataTransformer;
        }

        /// <summary>
        /// Determines the appropriate <see cref="IDataTransformer"/> for the given schema version.
        /// </summary>
        /// <param name="schemaVersion">The schema version for which to get a transformer.</param>
        /// <returns>A <see cref="IDataTransformer"/> if transformation is necessary, otherwise <c>null</c>.</returns>
        public static IDataTransformer GetTransformerFor(Version schemaVersion)
        {
            IDataTransformer dataTransformer = null;

            if (schemaVersion != null)
            {
                var chain = new TransformerChain();

                // Special steps are added to the chain before the cached ones.
                AddSpecialTransformers(chain, schemaVersion);
                AddStandardTransformers(chain, schemaVersion);
                dataTransformer = chain;
            }

            return dataTransformer;
        }

        /// <summary>
        /// Determines and adds all of the required version transforms.
        /// </summary>
        public static void AddStandardTransformers(TransformerChain chain, Version version)
        {
            // Keeps cache entries whose normalized key is above the normalized file version,
            // sorted by normalized key. Example: 9.3.3311.1 becomes 9.3.10331.1, so 9.3 SP4 (9241
            // becomes 10924), SP5, 9.4 and later are kept, while 9.3 (7170 becomes 717) and the
            // equal SP2 key are dropped. The beta-2 version is compared as 5.6 instead, so every
            // cache entry is kept for it.
            var transformersToAdd = mTransformerCache.Where(pair => Normalize(pair.First) > Normalize(version == m56Beta2Version ? mVersion55Cap : version)).OrderBy(pair => Normalize(pair.First));
            transformersToAdd.ForEach(pair =>
                                          {
                                              // The beta-3 prototype gets the file version before
                                              // cloning because CloneTransformer copies
                                              // VersionToConvert. The value stays on the shared
                                              // cached instance until a later call overwrites it.
                                              var transformer = pair.Second as Version5_6Beta3Transformer;
                                              if(transformer != null)
                                              {
                                                  transformer.VersionToConvert = version;
                                              }
                                              // A fresh clone goes into each chain, so chains
                                              // built by separate calls never hold the same
                                              // transformer instance.
                                              var cloned = CloneTransformer(pair.Second);
                                              cloned.RestoreVersion = version;
                                              chain.AddToChain(cloned);

                                          });
            // The deferred query runs again here. When the file is at or above the newest key, the
            // chain still receives a clone of the newest transformer.
            if (!transformersToAdd.Any())
            {
                chain.AddToChain(CloneTransformer(mTransformerCache.OrderBy(pair => Normalize(pair.First)).Last().Second));
            }
        }

        /// <summary>
        /// Moves the last digit of a four- or five-digit build to the front, so builds compare by
        /// that digit first. Builds of any other length, including -1 for an unset build, are kept
        /// as they are. Throws on a null argument because Build is read from it.
        /// </summary>
        public static Version Normalize(Version dateFormatVersion)
        {
            char[] dateValues = dateFormatVersion.Build.ToString().ToCharArray();
            int formattedBuild;
            // Four digits: the last digit, a 0, then the first three. Example: 8158 gives "80815"
            // = 80815, and 7170 gives "00717" = 717.
            if (dateValues.Length == 4)
            {
                var stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append(dateValues[3]);
                stringBuilder.Append("0");
                stringBuilder.Append(dateValues[0]);
                stringBuilder.Append(dateValues[1]);
                stringBuilder.Append(dateValues[2]);
                if (!int.TryParse(stringBuilder.ToString(), out formattedBuild))
                {
                    formattedBuild = 0;
                }
            }
            else if (dateValues.Length == 5)
            {                
                // Five digits: the last digit, then the first four. Example: 12028 gives "81202".
                var stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append(dateValues[4]);
                stringBuilder.Append(dateValues[0]);
                stringBuilder.Append(dateValues[1]);
                stringBuilder.Append(dateValues[2]);
                stringBuilder.Append(dateValues[3]);
                if (!int.TryParse(stringBuilder.ToString(), out formattedBuild))
                {
                    formattedBuild = 0;
                }
            }
            else
            {
                formattedBuild = dateFormatVersion.Build;
            }
            if(dateFormatVersion == m56Beta3Version)
            {
                return new Version(5, 6, formattedBuild, m56Beta3Version.Revision);
            }
            // An unset build gives a two-part result, for example 5.6 stays 5.6. Version's
            // constructor would reject -1 as a component.
            if (dateFormatVersion.Build == -1)
            {
                return new Version(dateFormatVersion.Major, dateFormatVersion.Minor);
            }
            // An unset revision likewise gives a three-part result.
            if (dateFormatVersion.Revision == -1)
            {
                return new Version(dateFormatVersion.Major, dateFormatVersion.Minor, formattedBuild);
            }
            return new Version(dateFormatVersion.Major, dateFormatVersion.Minor, formattedBuild, dateFormatVersion.Revision);
        }

        /// <summary>
        /// Scans nodes in document order and stops at the first local name that identifies a
        /// format; returns null if none does. Nameless nodes such as text have an empty local name
        /// and match nothing.
        /// </summary>
        private static Version GetSchemaVersion(string extractedFilePath)
        {
            Version outVersion = null;

            using (XmlReader xmlReader = XmlReader.Create(extractedFilePath))
            {
                while (xmlReader.Read() && outVersion == null)
                {
                    string localName = xmlReader.LocalName;

                    if (localName.StartsWith(mVersion6KeyName))
                    {
                        // Example: an element named ZENVAFENData_9.3.7170.1 loses the prefix and
                        // underscore, leaving 9.3.7170.1. A remainder that is not a valid version
                        // makes the Version constructor throw.
                        outVersion = ExtractVersion(localName, mVersion6KeyName);
                    }
                    else if (localName.StartsWith(mVersion5DataKeyName) || localName.StartsWith(mVersion5DataKeyName2))
                    {
                        var versionString = localName.StartsWith(mVersion5DataKeyName) ? 
                            ExtractVersionString(localName, mVersion5DataKeyName) : ExtractVersionString(localName, mVersion5DataKeyName2);
                        outVersion = versionString.Length != 0 ? new Version(versionString) : m50BetaTrialVersion;
                        if (outVersion > mVersion55Cap)
                        {
                            outVersion = mVersion55Cap;
                        }
                    }
                    else if (localName == mVersion4DataKeyName)
                    {
                        //could be versions 4, 5 or 5.1
                        using ( XmlReader xmlReader2 = XmlReader.Create(extractedFilePath) )
                        {
                            bool hasStartTime = false;
                            while ( xmlReader2.Read() )
                            {
                                if ( xmlReader2.LocalName == mPreVersion4ColumnName )
                                {
                                    hasStartTime = true;                                    
                                    break;
                                }
                            }
                            outVersion = hasStartTime ? m4To5Version : mPre4To5Version;
                        }
                    }
                }
            }
            return outVersion;
        }

        private static Version ExtractVersion(string nodeName, string versionKey)
        {
            return new Version(ExtractVersionString(nodeName, versionKey));
        }

        private static string ExtractVersionString(string nodeName, string versionKey)
        {
            // Replace removes every occurrence of the key plus underscore, not only the leading
            // one. A name with no underscore after the key comes back whole.
            return nodeName.Replace(versionKey + "_", string.Empty);
        }

        private static IDataTransformer CloneTransformer(IDataTransformer transformer)
        {
            // Each transformer type needs a public parameterless constructor; otherwise
            // GetConstructor returns null and the Invoke call fails. Only SchemaFilePath, plus
            // VersionToConvert for the beta-3 type, is carried over.
            IDataTransformer cloned = (IDataTransformer)transformer.GetType().GetConstructor(Type.EmptyTypes).Invoke(null);
            cloned.SchemaFilePath = transformer.SchemaFilePath;

            var special = transformer as Version5_6Beta3Transformer;
            if (special != null)
            {
                ((Version5_6Beta3Transformer)cloned).VersionToConvert = special.VersionToConvert;
            }

            return cloned;
        }

        private static void AddSpecialTransformers(TransformerChain chain, Version schemaVersion)
        {
            if (schemaVersion == mPre4To5Version)
            {
                AddToChainWithSchemaV5_5(chain, new VersionPre4ToVersion5Transformer());
            }
            else if (schemaVersion == m4To5Version)
            {
                AddToChainWithSchemaV5_5(chain, new Version4ToVersion5Transformer());
            }

            if (schemaVersion == m50BetaTrialVersion)
            {
                AddToChainWithSchemaV5_5(chain, new Version5TrialTransformer());

            }
            else if (schemaVersion < new Version(5, 3, 0, 0))
            {
                AddToChainWithSchemaV5_5(chain, new Version5_0Transformer());
            }
            else if (schemaVersion < new Version(5, 4, 0, 0))
            {
                AddToChainWithSchemaV5_5(chain, new Version5_3Transformer());
            }
            else if (schemaVersion < new Version(5, 5, 0, 0))
            {
                AddToChainWithSchemaV5_5(chain, new Version5_4Transformer());
            }
            else if (schemaVersion < new Version(5, 6, 0, 0) && schemaVersion != m56Beta1Version)
            {
                AddToChainWithSchemaV5_5(chain, new Version5_5Transformer());
            }

            // 6.0.12028.2 is matched explicitly because it is not below 5.6.4149.2. This step uses
            // the beta-3 schema path.
            if ((schemaVersion < m56Beta3Version) || (schemaVersion == m56Beta2Version))
            {
                chain.AddToChain(new Version5_6Beta2Transformer { SchemaFilePath = SchemaUtil.GetSchemaPathFor(m56Beta3Version) });
            }
        }

        private static void AddToChainWithSchemaV5_5(TransformerChain chain, IDataTransformer transformer)
        {
            // Every special step except beta-2 is given the 5.5 schema.
            transformer.SchemaFilePath = SchemaUtil.Get5_5SchemaPath();
            chain.AddToChain(transformer);
        }

        private static void AddToCache(Version version, IDataTransformer transformer)
        {
            // The schema path is looked up from the key version once, when the cache is filled,
            // and is copied to each clone.
            transformer.SchemaFilePath = SchemaUtil.GetSchemaPathFor(version);
            mTransformerCache.Add(new Pair<Version, IDataTransformer>(version, transformer));
        }
    }
}
