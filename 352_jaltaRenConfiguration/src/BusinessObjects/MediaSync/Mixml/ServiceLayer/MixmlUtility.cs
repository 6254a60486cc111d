#region Imports
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using CommonSettings = jaltaRen.BAL.Settings.Common;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer
{
	public static class MixmlUtility
	{
		#region Private Constants

		private static readonly object mCertificateLock = new object();
		private static readonly ServiceController mMixmlController = new ServiceController
		                                                             {
			                                                             MachineName = ".",
			                                                             ServiceName = "AppGw"
		                                                             };

		private static string mAccessCertificate;

		private static string mPbxCacheDir;

		private static readonly IDictionary<string, DialableType> mDialableTypeLookup;

		private static readonly BidirectionalLookup<RingAlgorithm, RingGroupMode> mRingGroupMap;

		public static readonly Version MinimumSupportedPbxGdmVersion;
		#endregion

		#region Static Constructor

		static MixmlUtility()
		{
			var ringGroupMap =
				new BidirectionalLookup<RingAlgorithm, RingGroupMode>();
			ringGroupMap.Add(RingAlgorithm.RingAll, RingGroupMode.All);
			ringGroupMap.Add(RingAlgorithm.TerminalCascade, RingGroupMode.TerminalCascade);
			ringGroupMap.Add(RingAlgorithm.Terminal, RingGroupMode.Terminal);
			ringGroupMap.Add(RingAlgorithm.CircularCascade, RingGroupMode.CircularCascade);
			ringGroupMap.Add(RingAlgorithm.Circular, RingGroupMode.Circular);
			mRingGroupMap = ringGroupMap;

			MinimumSupportedPbxGdmVersion = new Version(10, 0, 2, 6);
			SetCacheDir(Path.Combine(CommonSettings.DataDir ?? @"C:\Program Files\jaltaRen Software Inc\ZENVAFEN\DataDirectory\",
									 "PbxCache"));

			// The lookup keys are lowercased enum names. This throws if two members differ only in
			// case.
			mDialableTypeLookup =
				Enum.GetValues(typeof(DialableType))
					.Cast<DialableType>()
					.ToDictionary(aType => aType.ToString().ToLowerInvariant());
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Converts the encoded parameters to RSA parameters.
		/// </summary>
		/// <returns>RSAParameters</returns>
		public static RSAParameters BuildRsaKey()
		{
			// The RSA key is fixed in code and rebuilt on every call. Each component goes through
			// ColonStringToByteArray, so each must be a colon-separated big-endian hex string, and
			// a malformed string throws MixmlException.
			return new RSAParameters
			       {
				       Modulus =
					       MixmlCrypto.ColonStringToByteArray(
						                                          "RSA_MODULUS_PLACEHOLDER"),
				       Exponent = MixmlCrypto.ColonStringToByteArray("01:00:01"),
				       D =
					       MixmlCrypto.ColonStringToByteArray(
						                                          "RSA_D_PLACEHOLDER"),
				       P =
					       MixmlCrypto.ColonStringToByteArray(
						                                          "RSA_P_PLACEHOLDER"),
				       Q =
					       MixmlCrypto.ColonStringToByteArray(
						                                          "RSA_Q_PLACEHOLDER"),
				       DP =
					       MixmlCrypto.ColonStringToByteArray(
						                                          "RSA_DP_PLACEHOLDER"),
				       DQ =
					       MixmlCrypto.ColonStringToByteArray(
						                                          "RSA_DQ_PLACEHOLDER"),
				       InverseQ =
					       MixmlCrypto.ColonStringToByteArray(
						                                          "RSA_INVERSEQ_PLACEHOLDER")
			       };
		}


		/// <summary>
		/// Loads the access certificate if not already present.
		/// </summary>
		/// <returns>Access certificate string</returns>
		public static string GetAccessCertificate()
		{
			// Reading and caching the certificate both happen under the lock, so concurrent first
			// callers read the file only once. A missing file throws on every call, because
			// nothing is cached until a read succeeds.
			lock (mCertificateLock)
			{
				// The cache is tested with IsNullOrEmpty, so an empty certificate file is reread
				// on every call rather than cached.
				if (string.IsNullOrEmpty(mAccessCertificate))
				{
					var certificateFileName =
						Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"newcert.pem");
					if (!File.Exists(certificateFileName))
					{
						throw new AccessCertificateNotFoundException(
							string.Format(@"Could not find the access certificate file {0}", certificateFileName));
					}
					using (var reader = new StreamReader(certificateFileName))
					{
						mAccessCertificate = reader.ReadToEnd();
					}
					Log(@"Loaded access certificate - [{0}]", certificateFileName);
				}
				return mAccessCertificate;
			}
		}


		/// <summary>
		/// Converts an ADO DataRow object to an array of MiXML FieldIn objects. This is for
		/// use with the NBU process calls.
		/// </summary>
		/// <remarks>
		/// If the value of the data column is DBNull, we will transfer it as an empty string.
		/// We need to do this because MiXML requires that all fields be included in the message,
		/// but does not accept null values.
		/// </remarks>
		/// <param name="dataRow">DataRow</param>
		/// <returns>FieldIn[]</returns>
		public static FieldIn[] ToFieldInArray(this DataRow dataRow)
		{
			var tupleList = new List<FieldIn>();
			var dataTable = dataRow.Table;
			for (var columnNdx = 0; columnNdx != dataTable.Columns.Count; columnNdx++)
			{
				var unconvertedValue = dataRow[columnNdx].ToString();

				if (dataTable.Columns[columnNdx].DataType == typeof(bool))
				{
					// A DBNull in a bool column is sent as "0", not as an empty string. Every
					// other column sends DBNull's ToString, which is an empty string.
					unconvertedValue = !dataRow.IsNull(columnNdx) && ((bool)dataRow[columnNdx]) ? "1" : "0";
				}

				tupleList.Add(new FieldIn(dataTable.Columns[columnNdx].ColumnName, unconvertedValue));
			}
			return tupleList.ToArray();
		}


		/// <summary>
		/// Converts an array of MiXML Field objects to a DataRow using the passed in
		/// DataTable.
		/// </summary>
		/// <param name="tuple">Field[]</param>
		/// <param name="table">DataTable</param>
		/// <returns>DataRow</returns>
		public static DataRow ToDataRow(Field[] tuple, DataTable table)
		{
			if (tuple != null)
			{
				var newRow = table.NewRow();
				for (var ndx = 0; ndx != tuple.Length; ndx++)
				{
					var fieldName = tuple[ndx].fieldName;
					var stringValue = tuple[ndx].value;
					try
					{
						if (table.Columns.Contains(fieldName))
						{
							// An empty or null value is stored as DBNull whatever the column type,
							// so the column must allow DBNull. Fields whose names are not columns
							// of the table are silently skipped.
							if (string.IsNullOrEmpty(stringValue))
								newRow[fieldName] = DBNull.Value;
							else if (newRow.Table.Columns[fieldName].DataType == typeof(bool))
							{
								bool boolValue;
								// Accepts "True" and "False" first, then any integer, where zero
								// means false and every other number means true. Anything else
								// throws and is wrapped with the table name.
								if (!bool.TryParse(stringValue, out boolValue))
								{
									int intValue;
									if (!int.TryParse(stringValue, out intValue))
									{
										throw new Exception(string.Format("Unable to parse value - {0}", stringValue));
									}
									boolValue = Convert.ToBoolean(intValue);
								}
								newRow[fieldName] = Convert.ToBoolean(boolValue);
							}
							else
								newRow[fieldName] = stringValue;
						}
					}
					catch (Exception e)
					{
						throw new MixmlException(
							string.Format(@"Error adding row to table {0}", table.TableName), e);
					}
				}
				return newRow;
			}
			return null;
		}


		/// <summary>
		/// Converts an MiXML view description to a ADO.NET DataTable. Note that the actual
		/// data in this DataTable are not yet in the DataTable, so this is really useful only
		/// as a schema.
		/// </summary>
		/// <param name="viewDesc">ViewDesc</param>
		/// <param name="tableName">string</param>
		/// <returns>DataTable</returns>
		public static DataTable MixmlViewDescriptionToDataTable(jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.ViewDesc viewDesc, string tableName)
		{
			var viewData = new DataTable(tableName);
			viewDesc.fieldDescList.Select(MixmlFieldDescriptionToDataColumn)
				.ForEach(column => viewData.Columns.Add(column));
			return viewData;
		}


		/// <summary>
		/// Returns the field desc for a given name.
		/// </summary>
		/// <param name="viewDesc">ViewDesc</param>
		/// <param name="fieldDescName">string</param>
		/// <returns>FieldDesc</returns>
		public static FieldDesc GetFieldDesc(this ViewDesc viewDesc, string fieldDescName)
		{
			return viewDesc.fieldDescList.FirstOrDefault(
				aDesc => (
					         (aDesc.boolFieldDesc != null && aDesc.boolFieldDesc.fieldName == fieldDescName)
					         || (aDesc.enumFieldDesc != null && aDesc.enumFieldDesc.fieldName == fieldDescName)
					         || (aDesc.intFieldDesc != null && aDesc.intFieldDesc.fieldName == fieldDescName)
					         || (aDesc.unsignedIntFieldDesc != null && aDesc.unsignedIntFieldDesc.fieldName == fieldDescName)
					         || (aDesc.pairFieldDesc != null && aDesc.pairFieldDesc.fieldName == fieldDescName)
					         || (aDesc.stringFieldDesc != null && aDesc.stringFieldDesc.fieldName == fieldDescName)
					         || (aDesc.utf8FieldDesc != null && aDesc.utf8FieldDesc.fieldName == fieldDescName)
				         ));
		}

		/// <summary>
		/// Converts a list of field rows to a .NET DataTable using the schema
		/// specified.
		/// </summary>
		/// <param name="schema">DataTable</param>
		/// <param name="fieldList">List of MiXML Field arrays</param>
		/// <returns>DataTable</returns>
		public static DataTable ConvertToTable(DataTable schema, IList<Field[]> fieldList)
		{
			var newTable = schema.Clone();
			foreach (var fieldRow in fieldList)
			{
				var row = newTable.NewRow();
				foreach (var field in fieldRow)
				{
					try
					{
						// A field missing from the schema adds a string column to the clone at run
						// time, so the rows returned may have more columns than the schema passed
						// in.
						if (!newTable.Columns.Contains(field.fieldName))
						{
							newTable.Columns.Add(field.fieldName);
						}

						var type = newTable.Columns[field.fieldName].DataType;
						var convertedValue = field.value;

						if (type == typeof(bool))
						{
							convertedValue = FromPbxBool(convertedValue).ToString();
						}

						// Empty values are left unset for non-string columns, so they stay DBNull
						// instead of failing conversion. String columns store the empty string
						// itself.
						if (convertedValue != string.Empty || type == typeof(string))
						{
							row[field.fieldName] = Convert.ChangeType(convertedValue, type);
						}
					}
					catch (InvalidCastException iE)
					{
						Log(Level.Error, @"Unable to convert field {0} value {1}: {2}", field.fieldName, field.value, iE);
					}
					catch (FormatException fE)
					{
						Log(Level.Error, @"Unable to convert field {0} value {1}: {2}", field.fieldName, field.value, fE);
					}
				}
				newTable.Rows.Add(row);
			}
			return newTable;
		}

		#region Conversion

		/// <summary>
		/// Converts a PBX bool, which is a string, to a bool.
		/// </summary>
		/// <param name="pbxBool">pbx bool string</param>
		/// <returns>C# Boolean value</returns>
		public static bool FromPbxBool(this string pbxBool)
		{
			// Only "1" and "true", compared case-insensitively, count as true. Any other value,
			// including null and "2", is false.
			return @"1".Equals(pbxBool) || @"True".Equals(pbxBool, StringComparison.InvariantCultureIgnoreCase);
		}


		/// <summary>
		/// Converts a bool to a PBX bool.
		/// </summary>
		/// <param name="aBool">C# Boolean</param>
		/// <returns>PBX Boolean string</returns>
		public static string ToPbxBool(this bool aBool)
		{
			return Convert.ToInt32(aBool).ToString();
		}


		/// <summary>
		/// Converts a PBX int, which is a string, into a C# int. Also acts as a validation step,
		/// since the pbxInt can be a non-numeric value.
		/// </summary>
		/// <param name="pbxInt">string</param>
		/// <returns>C# int</returns>
		public static int FromPbxInt(this string pbxInt)
		{
			int parsedValue;
			// Non-numeric, null and out-of-range input all return 0, because the result of
			// TryParse is ignored.
			int.TryParse(pbxInt, out parsedValue);
			return parsedValue;
		}

		/// <summary>
		/// Converts a c# int to a pbx int that supports fields with offset indexes.
		/// for example PSTN offset[0] starts at 1 but we want to show them starting at 0
		/// </summary>
		public static string ToPbxOffsetInt(int integer)
		{
			// Reverses the offset of one used by ReadPbxOffsetInt, for example 3 becomes "2". Zero
			// and negative values become an empty string.
			var val = integer - 1;
			if (val < 0)
			{
				return string.Empty;
			}

			return val.ToString();
		}

		#endregion

		public static int ReadPbxOffsetInt(this DataRow dataRow, string columnName)
		{
			// When the column is missing or does not parse, ReadPbxInt gives 0, so this returns 1.
			return dataRow.ReadPbxInt(columnName) + 1;
		}

		public static int ReadPbxInt(this DataRow dataRow, string columnName, int columnNotPresentValue = 0)
		{
			return dataRow.ReadField(columnName, columnNotPresentValue.ToString()).FromPbxInt();
		}


		public static bool ReadPbxBool(this DataRow dataRow, string columnName)
		{
			return dataRow.ReadField(columnName).FromPbxBool();
		}


		/// <summary>
		/// Converts an array of Field objects to an array of FieldIn objects.
		/// </summary>
		/// <param name="fieldArray">Field[]</param>
		/// <returns>FieldIn[]</returns>
		public static FieldIn[] ToFieldInArray(this Field[] fieldArray)
		{
			if (fieldArray != null)
			{
				var fieldArrayIn = new FieldIn[fieldArray.Length];
				for (var ndx = 0; ndx != fieldArray.Length; ndx++)
				{
					fieldArrayIn[ndx] = new FieldIn
					                    {
						                    fName = fieldArray[ndx].fieldName,
						                    fVal = fieldArray[ndx].value
					                    };
				}
				return fieldArrayIn;
			}
			return null;
		}


		public static void BuildEnumerationDefinitions(string rawViewName,
													  ViewDesc tableSchema, Dictionary<string, Dictionary<int, string>> enumerationMap)
		{
			// Populate the lookup values for all all of the enums in the fields.
			foreach (var fieldDesc in tableSchema.fieldDescList)
			{
				if (fieldDesc.enumFieldDesc != null)
				{
					var conversion = fieldDesc.enumFieldDesc.enumList.ToDictionary(enumValue => enumValue.enumId,
					                                                               enumValue => enumValue.value);
					// Dictionary.Add throws if the same view and field pair is added twice, and
					// ToDictionary throws if an enum list repeats an enumId.
					enumerationMap.Add(
						string.Format(@"{0}-{1}", rawViewName, fieldDesc.enumFieldDesc.fieldName), conversion);
				}
			}
		}

		/// <summary>
		/// Converts MiXML values of minutes and seconds to a TimeSpan.
		/// </summary>
		/// <param name="minutes">int</param>
		/// <param name="seconds">int</param>
		/// <returns>TimeSpan</returns>
		public static TimeSpan FromPbx(int minutes, int seconds)
		{
			var toSpan = TimeSpan.Zero;
			if (minutes != 0)
			{
				// Both minutes and seconds are stored offset by one, and zero means unset. For
				// example, minutes 3 and seconds 11 give 2 minutes 10 seconds, and 1 means zero.
				toSpan = toSpan.Add(TimeSpan.FromMinutes(minutes - 1));
			}
			if (seconds != 0)
			{
				toSpan = toSpan.Add(TimeSpan.FromSeconds(seconds - 1));
			}
			return toSpan;
		}
		#region PBX Cache

		/// <summary>
		/// Gets the directory where the database cache should be stored.
		/// </summary>
		/// <returns>Cache directory</returns>
		public static string PbxCacheDir()
		{
			if (!Directory.Exists(mPbxCacheDir))
			{
				Directory.CreateDirectory(mPbxCacheDir);
			}
			return mPbxCacheDir;
		}


		/// <summary>
		/// Returns the cache file name for the specified PBX.
		/// </summary>
		/// <param name="uri">PBX IP address</param>
		/// <returns>Path to cached file for PBX</returns>
		public static string PbxCacheFile(Uri uri)
		{
			// Only the host is used to name the file, so addresses that differ only by port or
			// path share one cache file.
			return Path.Combine(PbxCacheDir(), uri.Host + @".xml");
		}
		#endregion

		/// <summary>
		/// Converts an array of search pairs to an array of FieldIn objects.
		/// </summary>
		/// <param name="criteria">SearchPair[]</param>
		/// <returns>FieldIn[]</returns>
		public static FieldIn[] ToFieldInArray(this SearchPair[] criteria)
		{
			return criteria.Select(pair => new FieldIn(pair)).ToArray();
		}

		/// <summary>
		/// Converts a DataRow of values to a SearchPair. This is used to provide the key
		/// values when calling a MiXML process.
		/// </summary>
		/// <param name="dataRow">DataRow</param>
		/// <returns>SearchPair[]</returns>
		public static SearchPair[] ToSearchPairs(this DataRow dataRow)
		{
			var searchPairList = new List<SearchPair>();
			for (var ndx = 0; ndx < dataRow.ItemArray.Length; ndx++)
			{
				// Columns holding DBNull or an empty string are left out, so they never take part
				// in the key match.
				if (dataRow[ndx].ToString() != string.Empty)
				{
					searchPairList.Add(new SearchPair(dataRow.Table.Columns[ndx].ColumnName,
					                                  dataRow[ndx].ToString()));
				}
			}
			return searchPairList.ToArray();
		}

		/// <summary>
		/// Converts an array of search pairs to an array of search predicates using the
		/// CA equals operator.
		/// </summary>
		/// <remarks>
		/// MiXML's view functions require SearchPredicate objects to be passed in. However,
		/// our table functions only take SearchPair objects. SearchPairs are a subset of
		/// SearchPredicates which uses the equals operator. This method helps to convert
		/// that.
		/// </remarks>
		/// <param name="searchPairs">SearchPair[]</param>
		/// <returns>SearchPredicate[]</returns>
		public static SearchPredicate[] ToSearchPredicates(this SearchPair[] searchPairs)
		{
			return searchPairs.Select(
				pair => new SearchPredicate(pair, SearchOperator.EqualTo)).ToArray();
		}


		public static string MixmlAddressFor(string ipAddress)
		{
			return Settings.Default.DirectToPbx ? ServerAddressFor(ipAddress) : LocalServiceAddress();
		}

		public static void SetCacheDir(string directory)
		{
			mPbxCacheDir = directory;
		}

		public static string ServerAddressFor(string ipAddress)
		{
			return string.Format("https://{0}:443/cgi-bin/mixmlrequest", ipAddress);
		}

		public static string LocalServiceAddress()
		{
			return ServiceAddressFor(Settings.Default.MisyncServiceIp);
		}

		public static DataRow GetLocalRow(this DataTable dataTable)
		{
			return dataTable.AsEnumerable()
				.Where(dataRow =>
				{
					var local = dataRow["Local"].ToString();
					// The first row marked local by "1" or "true", compared case-insensitively, is
					// returned. When there is none the result is null.
					return (local == "1" || local.ToLower() == "true");
				})
				.FirstOrDefault();
		}

		public static string ReadField(this DataRow dataRow, string columnName, string columnNotPresentValue = "")
		{
			// A null row or a missing column returns the fallback value. A present DBNull value
			// returns an empty string.
			if (dataRow != null && dataRow.Table.Columns.Contains(columnName))
			{
				return dataRow[columnName].ToString();
			}
			return columnNotPresentValue;
		}

		public static Version ToVersion(this string pbxVersion)
		{
			return ToVersion(pbxVersion, new Version());
		}

		public static Version ToVersion(this string pbxVersion, Version defaultVersion)
		{
			try
			{
				if (pbxVersion != null)
				{
					var asUnderscore = pbxVersion.IndexOf('_');
					var trimmed = (asUnderscore != -1)
						? pbxVersion.Remove(asUnderscore)
						: pbxVersion;

					// Version needs two to four numeric parts. Any other form logs the problem and
					// returns the default. A null string returns the default without logging.
					return new Version(trimmed);
				}
			}
			catch (ArgumentException aE)
			{
				LogParseVersionException(pbxVersion, aE);
			}
			catch (FormatException fE)
			{
				LogParseVersionException(pbxVersion, fE);
			}
			catch (OverflowException oE)
			{
				LogParseVersionException(pbxVersion, oE);
			}

			return defaultVersion;
		}

		public static void RestartMixmlService()
		{
			// The local service is restarted only when traffic goes through it. In direct-to-PBX
			// mode this method does nothing.
			if (!Settings.Default.DirectToPbx)
			{
				// The same lock is taken again inside StartMixmlService. That is allowed because a
				// Monitor lock can be re-entered by the thread that already holds it.
				lock (mMixmlController)
				{
					// Refresh is needed because ServiceController caches Status, and a stale value
					// could skip the stop or start.
					mMixmlController.Refresh();
					if (mMixmlController.Status == ServiceControllerStatus.Running)
					{
						try
						{
							Log(@"Stopping mixml service");
							mMixmlController.Stop();
							mMixmlController.WaitForStatus(ServiceControllerStatus.Stopped,
							                               Settings.Default.MisyncServiceStatusWaitTime);
						}
						catch (System.ServiceProcess.TimeoutException tE)
						{
							Log(Level.Error, tE.ToString());
						}
						// This wait runs even when stopping timed out, and then a start is
						// attempted anyway.
						System.Threading.Thread.Sleep(Settings.Default.MisyncServiceAfterStopWaitTime);
					}
					StartMixmlService();
				}
			}
		}

		public static void StartMixmlService()
		{
			lock (mMixmlController)
			{
				mMixmlController.Refresh();
				if (mMixmlController.Status != ServiceControllerStatus.Running)
				{
					try
					{
						Log(@"Starting mixml service");
						mMixmlController.Start();
						mMixmlController.WaitForStatus(ServiceControllerStatus.Running,
						                               Settings.Default.MisyncServiceStatusWaitTime);
					}
					catch (System.ServiceProcess.TimeoutException tE)
					{
						Log(Level.Error, tE.ToString());
					}
				}
			}
		}

		public static string GetVersionFrom(DataSet pbxData)
		{
			return pbxData.Tables[@"SUPER_CUS_NETWORK_ELEMENT"].GetLocalRow()[@"Version"].ToString();
		}

		#region Private Implementation

		/// <summary>
		/// Every column allows DBNull because ToDataRow and ConvertToTable store DBNull for empty
		/// values. If none of the descriptors is set, an untyped column with no name is returned.
		/// </summary>
		private static DataColumn MixmlFieldDescriptionToDataColumn(FieldDesc fieldDesc)
		{
			var dataColumn =
				new MixmlDataColumn
				{
					AllowDBNull = true
				};

			if (fieldDesc.stringFieldDesc != null)
			{
				dataColumn.DataType = typeof(string);
				dataColumn.Caption = fieldDesc.stringFieldDesc.fieldName;
				dataColumn.ColumnName = fieldDesc.stringFieldDesc.fieldName;
				dataColumn.ReadOnly = fieldDesc.stringFieldDesc.isWritable == boolType.No;
				dataColumn.IsPrimaryKey = fieldDesc.stringFieldDesc.isKey == boolType.Yes;
			}
			else if (fieldDesc.utf8FieldDesc != null)
			{
				dataColumn.DataType = typeof(string);
				dataColumn.Caption = fieldDesc.utf8FieldDesc.fieldName;
				dataColumn.ColumnName = fieldDesc.utf8FieldDesc.fieldName;
				dataColumn.ReadOnly = fieldDesc.utf8FieldDesc.isWritable == boolType.No;
				dataColumn.IsPrimaryKey = fieldDesc.utf8FieldDesc.isKey == boolType.Yes;
			}
			else if (fieldDesc.intFieldDesc != null)
			{
				dataColumn.DataType = typeof(int);
				dataColumn.Caption = fieldDesc.intFieldDesc.fieldName;
				dataColumn.ColumnName = fieldDesc.intFieldDesc.fieldName;
				dataColumn.ReadOnly = fieldDesc.intFieldDesc.isWritable == boolType.No;
				dataColumn.IsPrimaryKey = fieldDesc.intFieldDesc.isKey == boolType.Yes;
			}
			else if (fieldDesc.unsignedIntFieldDesc != null)
			{
				// Unsigned fields are mapped to a signed int column, so values above int.MaxValue
				// fail to convert.
				dataColumn.DataType = typeof(int);
				dataColumn.Caption = fieldDesc.unsignedIntFieldDesc.fieldName;
				dataColumn.ColumnName = fieldDesc.unsignedIntFieldDesc.fieldName;
				dataColumn.ReadOnly = fieldDesc.unsignedIntFieldDesc.isWritable == boolType.No;
				dataColumn.IsPrimaryKey = fieldDesc.unsignedIntFieldDesc.isKey == boolType.Yes;
			}
			else if (fieldDesc.enumFieldDesc != null)
			{
				dataColumn.DataType = typeof(int);
				dataColumn.Caption = fieldDesc.enumFieldDesc.fieldName;
				dataColumn.ColumnName = fieldDesc.enumFieldDesc.fieldName;
				dataColumn.ReadOnly = fieldDesc.enumFieldDesc.isWritable == boolType.No;
				dataColumn.IsPrimaryKey = fieldDesc.enumFieldDesc.isKey == boolType.Yes;
			}
			else if (fieldDesc.boolFieldDesc != null)
			{
				dataColumn.DataType = typeof(bool);
				dataColumn.Caption = fieldDesc.boolFieldDesc.fieldName;
				dataColumn.ColumnName = fieldDesc.boolFieldDesc.fieldName;
				dataColumn.ReadOnly = fieldDesc.boolFieldDesc.isWritable == boolType.No;
				dataColumn.IsPrimaryKey = fieldDesc.boolFieldDesc.isKey == boolType.Yes;
			}
			else if (fieldDesc.pairFieldDesc != null)
			{
				dataColumn.DataType = typeof(string);
				dataColumn.Caption = fieldDesc.pairFieldDesc.fieldName;
				dataColumn.ColumnName = fieldDesc.pairFieldDesc.fieldName;
				dataColumn.ReadOnly = fieldDesc.pairFieldDesc.isWritable == boolType.No;
				dataColumn.IsPrimaryKey = fieldDesc.pairFieldDesc.isKey == boolType.Yes;
			}
			return dataColumn;
		}

		private static string ServiceAddressFor(string ipAddress)
		{
			return string.Format(@"http{0}://{1}:{2}",
			                     Settings.Default.MisyncServiceUseSsl ? @"s" : string.Empty,
			                     ipAddress, Settings.Default.MixmlServicePort);
		}

		private static void LogParseVersionException(string version, Exception exception)
		{
			Log(@"Unable to parse version string {0}: {1}", version, exception);
		}

		private static void Log(string messageFormat, params object[] formatParams)
		{
			Log(Level.Trace, messageFormat, formatParams);
		}

		private static void Log(Level level, string messageFormat, params object[] formatParams)
		{
			Logger.Log(level, new Token(typeof(MixmlUtility)), messageFormat, formatParams);
		}
		#endregion

		internal static class MixmlCrypto
		{
			/// <summary>
			/// This is an example of signing of data with RSA.
			/// SHA1 Hash is used for signing.
			/// Data is in ASCII encoding
			/// Signature is base64 encoded
			/// </summary>
			public static string SignData(string rawInputData,
			                              RSAParameters key)
			{
				// import RSA parameters from encoded parameters
				// Important: RSACryptoServiceProvider accepts parameters in big-endian order
				var RSACrypto =
					new RSACryptoServiceProvider();
				byte[] binarySignature;
				try
				{
					// The key must carry the private parameters, because CreateSignature needs D, P, Q
					// and the CRT values and cannot sign with only Modulus and Exponent.
					RSACrypto.ImportParameters(key);

					// a formatter that would be used for signing,
					// specify the key and hashing algorithm to be used
					var signFormatter = new RSAPKCS1SignatureFormatter(RSACrypto);
					signFormatter.SetKey(RSACrypto);
					// The hash algorithm named here has to match the hash computed below. The PKCS#1
					// v1.5 signature embeds the SHA1 algorithm identifier next to the digest.
					signFormatter.SetHashAlgorithm("SHA1");

					// compute hash for raw data
					byte[] hash;
					using (var sha1 = new SHA1CryptoServiceProvider())
					{
						// ASCII encoding replaces every non-ASCII character with '?', so the bytes hashed
						// here must be the same bytes the receiver hashes, or the signature will not
						// verify.
						var dataBytes = new ASCIIEncoding().GetBytes(rawInputData);
						hash = sha1.ComputeHash(dataBytes);
					}

					//sign the hash with RSA, PKCS#1v1.5, SHA1
					binarySignature = signFormatter.CreateSignature(hash);
				}
				finally
				{
					// clear RSA crypto provider
					RSACrypto.Clear();
				}

				// convert signature to base64 encoding
				var base64SignaturePadding = (long)(4.0 / 3.0 * binarySignature.Length);
				var base64SignaturePadRem = base64SignaturePadding % 4;
				if (base64SignaturePadRem != 0)
				{
					base64SignaturePadding += (4 - base64SignaturePadRem);
				}
				var base64Signature = new char[base64SignaturePadding];
				Convert.ToBase64CharArray(binarySignature, 0, binarySignature.Length, base64Signature, 0);
				return new String(base64Signature);
			}

			/// <summary>
			/// Converts a colon formatted hex string into an array of bytes.
			/// </summary>
			public static byte[] ColonStringToByteArray(string colonString)
			{
				// A valid string is N two-digit hex bytes joined by N-1 colons, so its length is
				// 3N-1 and length % 3 is 2. For example "01:00:01" has 8 characters and yields
				// three bytes. This checks only the length; a bad hex pair still fails later in
				// byte.Parse.
				if ((colonString.Length % 3) != 2)
				{
					throw new MixmlException(@"Colon string is not valid");
				}
				var bytes = colonString.Split(':');
				var returnVal = new byte[bytes.Length];
				for (var ndx = 0; ndx != bytes.Length; ndx++)
				{
					returnVal[ndx] = byte.Parse(bytes[ndx], NumberStyles.HexNumber);
				}
				return returnVal;
			}
		}

		private class MixmlDataColumn : DataColumn
		{
			public bool IsPrimaryKey { get; set; }
		}
		#endregion

		public static DialableType FindType(string dialableType)
		{
			// All spaces are removed and the text is lowercased, so "Hunt Group" matches an enum
			// member named HuntGroup. Unknown names return Nil, and a null argument throws.
			var normalizedKey = dialableType.Replace(" ", string.Empty).Trim().ToLowerInvariant();
			if (mDialableTypeLookup.TryGetValue(normalizedKey, out var type))
			{ 
				return type;
			}
			return DialableType.Nil;
		}

		public static RingGroupMode ToMode(this RingAlgorithm ringAlgorithm, Version pbxVersion)
		{
			// PBX versions before 13.0 accept only the algorithms that compare less than or equal
			// to TerminalCascade, so this check depends on the order the enum declares them in.
			if (pbxVersion < new Version(13, 0) && ringAlgorithm > RingAlgorithm.TerminalCascade)
			{
				throw new NotSupportedException(
					$@"Ring algorithm type {ringAlgorithm} is not supported on PBX version {pbxVersion}");
			}
			return mRingGroupMap.ForwardLookup(ringAlgorithm);
		}

		public static RingAlgorithm ToAlgorithm(this RingGroupMode ringGroupMode)
		{
			return mRingGroupMap.ReverseLookup(ringGroupMode);
		}
	}
}
