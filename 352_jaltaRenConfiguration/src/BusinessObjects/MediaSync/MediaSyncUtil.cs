/*
 * Helpers used when media entities and media servers are edited: they decide whether a change
 * should be written back to a media server, then check it and send it there, and they register the
 * CSLA write and validation rules shared by media entities. Each write or delete runs in order:
 * check the enterprise and user sync settings and the server type, then check the server's
 * configuration (and, for deletes, any queue references), then call the controller inside
 * InvokeEntity. InvokeEntity turns controller exceptions into readable messages. The remaining
 * members classify server node types, validate numeric range strings and look for duplicate
 * dialable or reporting numbers.
 */
using Csla.Validation;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using System.Net;
using System.Text.RegularExpressions;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
	public static class MediaSyncUtil
	{
		#region static public members
		
		/// <summary>
		/// Fills the node-type lists once, before any member is used. A type may sit in more than
		/// one list; for example, SIPV2PRGateway is both a voice type and a Callator type.
		/// </summary>
		static MediaSyncUtil()
		{
			mElderixMediaServers = new List<NodeTypes>{ NodeTypes.PBXElderixSX200, NodeTypes.PBXElderixAX50, NodeTypes.SIP3300MediaServer, NodeTypes.PBXElderixVBG30, NodeTypes.Allworx, NodeTypes.ICP3300MediaServer, NodeTypes.PBXElderixVXi };
			MultiMediaTypes = new List<NodeTypes>{ NodeTypes.ICP3300Guardian, NodeTypes.Cisco, NodeTypes.CRM, NodeTypes.GenesysIPCCServer };
			VoiceMediaTypes = new List<NodeTypes>{ NodeTypes.ICP3300MediaServer, NodeTypes.SIP3300MediaServer, NodeTypes.PBXElderixVXi, NodeTypes.PBXElderixVBG30, NodeTypes.PBXElderixSX200, NodeTypes.PBXElderixAX50, NodeTypes.SIPV2PRGateway, NodeTypes.ElderixMCDSIPV2 };
			mCallatorMediaServers = new List<NodeTypes>{ NodeTypes.SIPV2PRGateway };
		}

		public static bool ShouldUpdateNameFor(IMediaEntity aMediaEntity)
		{
			// Names are written only when the enterprise setting allows it and the entity's server
			// is not an ICP 3300 that is clustered outside GDM mode.
			return LookUpManager.Enterprise.MisyncWriteDeviceNames && !IsNonGdmClustered(aMediaEntity);
		}

		public static bool IsNonGdmClustered(IMediaEntity aMediaEntity)
		{
			// Searches only the voice-only server lookup; a server of any other type, or one that
			// is missing, casts to null and the entity counts as not clustered.
			ICP3300MediaServer lIcpMediaServer = LookUpManager.MediaServerVoiceOnly.FirstOrDefault(ms => ms.ID.Equals(aMediaEntity.MediaServerRefId)) as ICP3300MediaServer;
			return lIcpMediaServer != null && lIcpMediaServer.IsClustered && !lIcpMediaServer.IsInGdmMode;
		}

		public static string ExtractIpAddressFrom(string aConnectionString)
		{
			// Accepts only the whole form "TCP;<four dotted numbers>:<port>;" and returns the
			// dotted part; any other string, including one without the trailing semicolon, reaches
			// the ArgumentException.
			Match lMatch = Regex.Match(aConnectionString, @"^TCP;(?<IpAddress>(\d{1,3}.){3}\d{1,3}):\d+;$");
			if (lMatch.Success)
			{
				return lMatch.Groups["IpAddress"].Value;
			}

			throw new ArgumentException(string.Format("The connection string, {0}, is not a TCP connection.", aConnectionString));
		}

		public static void WriteEntity<T>(IMediaSyncController aController, T aEntity) where T : IMediaEntity
		{
			if (SyncEnabledFor(aEntity))
			{
				// The server's name is read before the controller runs, so InvokeEntity can name
				// it if the write fails.
				InvokeEntity(() => aController.WriteEntity(aEntity), MediaServerBase.GetByID(aEntity.MediaServerRefId).Name);
			}
		}

		/// <summary>As WriteServer's form with the caller's connection: the write goes through the controller alone.</summary>
		public static void WriteEntity<T>(IMediaSyncController aController, T aEntity, IDbConnection aConnection, IDbWrapper aWrapper) where T : IMediaEntity
		{
			WriteEntity(aController, aEntity);
		}

		public static void WriteServer<T>(IMediaSyncController aController, T aMediaServer) where T : IMediaServer
		{
			// Servers whose type is not synced, or that are set to skip sync, are returned from
			// silently, with no check and no write.
			if (SyncEnabledFor(aMediaServer))
			{
				MediaServerInvalidConfigurationException lInvalidConfiguration;
				if (!HasValidMediaServerConfiguration(aMediaServer, out lInvalidConfiguration))
				{
					throw lInvalidConfiguration;
				}

				InvokeEntity(() => aController.WriteServer(aMediaServer), aMediaServer.Name);
			}
		}

		public static void WriteServer<T>(IMediaSyncController aController, T aMediaServer, IDbConnection aConnection, IDbWrapper aWrapper) where T : IMediaServer
		{
			if (SyncEnabledFor(aMediaServer))
			{
				MediaServerInvalidConfigurationException lInvalidConfiguration;
				if (!HasValidMediaServerConfiguration(aMediaServer, out lInvalidConfiguration))
				{
					throw lInvalidConfiguration;
				}

				InvokeEntity(() => aController.WriteServer(aMediaServer), aMediaServer.Name);
			}
		}

		public static void DeleteEntity<T>(IMediaSyncController aController, T aEntity) where T : IMediaEntity
		{
			// New entities were never written to a server, so there is nothing to delete remotely;
			// the local delete is not affected.
			if (!aEntity.IsNew && SyncEnabledFor(aEntity))
			{
				// Queue references are gathered first, but the configuration check below throws
				// before them, so a badly configured server is reported ahead of any referencing
				// queues.
				List<Guid> lQueues = ReferencingQueuesFor(aEntity);

				MediaServerInvalidConfigurationException lInvalidConfiguration;
				// Prefers the cached lookup server and loads it by ID only when the lookup gives
				// null.
				if (!HasValidMediaServerConfiguration(aEntity.GetMediaServerLookupValue() ?? MediaServerBase.GetByID(aEntity.MediaServerRefId), out lInvalidConfiguration))
				{
					throw lInvalidConfiguration;
				}

				if (lQueues.Count > 0)
				{
					throw new ReferencedByQueuesException(lQueues);
				}
		
				InvokeEntity(() => aController.DeleteEntity(aEntity), MediaServerBase.GetByID(aEntity.MediaServerRefId).Name);
			}
		}
		
		public static void DeleteServer<T>(IMediaSyncController aController, T aMediaServer) where T : IMediaServer
		{
			if (SyncEnabledFor(aMediaServer))
			{
				MediaServerInvalidConfigurationException lInvalidConfiguration;
				if (!HasValidMediaServerConfiguration(aMediaServer, out lInvalidConfiguration))
				{
					throw lInvalidConfiguration;
				}

				InvokeEntity(() => aController.DeleteServer(aMediaServer), aMediaServer.Name);
			}
		}

		/// <summary>
		/// Once set, an entity's media server can no longer be changed; agent groups are exempt
		/// because they are not tied to one server.
		/// </summary>
		public static void AddCanWriteRules<T>(Entity<T> aEntity) where T : Entity<T>
		{
			if (aEntity is AgentGroup)
			{
				return;
			}

			aEntity.AddCanWriteRule("MediaServerRefId", CommonRules.WriteOnce, new RuleArgs("MediaServerRefId"));

			aEntity.AddCanWriteRule("MediaServerName", CommonRules.WriteOnce, new RuleArgs("MediaServerName"));
		}

		/// <summary>
		/// The last argument of each AddRule is the CSLA rule priority, and lower numbers run
		/// first. Name, reporting and sync-activity checks come before the server and failover
		/// checks, and the live-device warning, at 99, comes last.
		/// </summary>
		public static void AddMediaValidationRules<T>(Csla.Validation.ValidationRules aValidationRules, T aEntity) where T : IMediaEntity
		{
			aValidationRules.AddRule(
				CommonRules.StringRequired,
				new RuleArgs("Name", RuleSeverity.Error) { Description = string.Format(Properties.Resources.Invalid_EmptyField, Properties.Resources.Name), ErrorMessageCode = "name_required" },
				1);

			// Square brackets and the pipe character are rejected in names.
			CommonRules.RestrictedCharacterArgs lRestrictedCharacterArgs = new CommonRules.RestrictedCharacterArgs("Name", RuleSeverity.Error, Properties.Resources.ErrorInvalidSwitchNameCharacters, '[', ']', '|') { ErrorMessageCode = "invalid_characters_in_name" };
			aValidationRules.AddRule(CommonRules.RestrictedCharacters, lRestrictedCharacterArgs, 1);

			// Limits the name to at most one comma.
			AddCommaCountRestriction<T>(aValidationRules, "Name", 1, Properties.Resources.ErrorNameBrokenCommaRule, "only_one_comma_in_name_allowed");
			
			// Agent groups carry no required media server, so only other entities must select one.
			if (!(aEntity is AgentGroup))
			{
				aValidationRules.AddRule(
					CommonRules.EmptyGuidValdation,
					new RuleArgs("MediaServerRefId", RuleSeverity.Error) { Description = string.Format(Properties.Resources.Invalid_NotSelected, Properties.Resources.MediaServer), ErrorMessageCode = "media_server_required" },
					3);
			}

			aValidationRules.AddRule(
				CommonRules.StringRequired,
				new RuleArgs("Reporting", RuleSeverity.Error) { Description = string.Format(Properties.Resources.Invalid_EmptyField, Properties.Resources.Reporting), ErrorMessageCode = "reporting_number_required" },
				2);

			aValidationRules.AddRule<T, RuleArgs>(
				CommonRules.FailoverMatchingPrimary,
				new RuleArgs("FailOverMediaServerRefId", RuleSeverity.Error) { Description = Properties.Resources.ErrorFailoverMatchingPrimary, ErrorMessageCode = "failover_media_server_cannot_match_primary" },
				3);

			aValidationRules.AddRule<T, RuleArgs>(
				CommonRules.CheckInactiveDevice,
				new RuleArgs("IsActive", RuleSeverity.Warning),
				4);

			aValidationRules.AddRule<T, RuleArgs>(
				CommonRules.CheckIsReportingOnly,
				new RuleArgs("IsRealTime", RuleSeverity.Information),
				4);

			aValidationRules.AddRule<T, RuleArgs>(
				CommonRules.HideLiveDeviceWarning,
				new RuleArgs("ExistsOnMediaServer", RuleSeverity.Warning),
				99);

			// Typed on IMediaEntity rather than T, because CheckSyncIsActive reads no entity data.
			aValidationRules.AddRule<IMediaEntity, RuleArgs>(
				CheckSyncIsActive,
				new RuleArgs("SyncIsActive", RuleSeverity.Error) { Description = Properties.Resources.NoEditDuringWriteback, ErrorMessageCode = "no_changes_allowed_during_sync" },
				1);
		}

		/// <summary>
		/// Passes when write-back is turned off, or when it is on but no sync is running; it fails
		/// while a write-back sync is active, and also when no enterprise can be loaded.
		/// </summary>
		private static bool CheckSyncIsActive(IMediaEntity target, RuleArgs e)
		{
			Enterprise lEnterprise = LookUpManager.Enterprise ?? Enterprise.Get();
			return lEnterprise != null && (!lEnterprise.MisyncIsWriteBackEnabled || !Enterprise.SyncIsActive);
		}

		public static void AddCommaCountRestriction<T>(Csla.Validation.ValidationRules aValidationRules, string aPropertyName, int aCommaCount, string aDescription, string errorMessageCode = "") where T : IMediaEntity
		{
			// Counts commas in the named property against aCommaCount; the error code defaults to
			// an empty string when none is given.
			CommonRules.CharacterCountRuleArgs lCommaCountRestriction = new CommonRules.CharacterCountRuleArgs(aPropertyName, RuleSeverity.Error, aDescription, ',', aCommaCount);
			lCommaCountRestriction.ErrorMessageCode = errorMessageCode;
			
			aValidationRules.AddRule<T, CommonRules.CharacterCountRuleArgs>(
				CommonRules.RestrictedCharacterCount<T>,
				lCommaCountRestriction,
				3);	
		}

		public static bool IsElderix(IMediaServer aMediaServer)
		{
			// A null server is never Elderix, Callator or multimedia.
			return (aMediaServer != null) && mElderixMediaServers.Contains(aMediaServer.MediaServerType);
		}

		public static bool IsCallator(IMediaServer aMediaServer)
		{
			return (aMediaServer != null) && mCallatorMediaServers.Contains(aMediaServer.MediaServerType);
		}

		public static bool IsMultiMedia(IMediaServer aMediaServer)
		{
			return (aMediaServer != null) && aMediaServer.MediaServerType.IsMultiMedia();
		}

		public static bool IsMultiMedia(this NodeTypes aMediaServerType)
		{
			return MultiMediaTypes.Contains(aMediaServerType);
		}
		
		public static bool IsVoice(this NodeTypes aMediaServerType)
		{
			return VoiceMediaTypes.Contains(aMediaServerType);
		}
		
		public static bool IsSX200(this NodeTypes aMediaServerType)
		{
			return MediaServerCollection.SX200Types.Contains(aMediaServerType);
		}

		public static bool IsIVR(this NodeTypes aMediaServerType)
		{
			return aMediaServerType == NodeTypes.IVR;
		}

		public static IList<NodeTypes> MultiMediaTypes { get; private set; }
		
		public static IList<NodeTypes> VoiceMediaTypes { get; private set; }

		public static bool IsValidNumericSet(string aNumericSet)
		{
			// Uses the full uint range, so any parseable non-negative values pass the bounds
			// check.
			return IsValidNumericSet(aNumericSet, 0, uint.MaxValue);
		}

		public static bool IsValidNumericSet(string aNumericSet, uint aMinValue, uint aMaxValue)
		{
			// The pattern only admits digits, hyphens, spaces and commas; each comma-separated
			// piece is then checked as a single value or a low-high range. For example, "1-5,8"
			// passes with bounds 0 to 10, but "5-3" fails because low exceeds high, and "1,,2"
			// fails on its empty piece.
			return Regex.IsMatch(aNumericSet, @"^[\d- ,]+$") && aNumericSet.Split(',').All(lNumericRange => IsValidNumericRange(lNumericRange, aMinValue, aMaxValue));
		}

		public static bool SyncEnabledFor(IMediaServer mediaServerLookupValue)
		{
			// Only SX200, AX50 and ElderixMCDSIPV2 servers are synced, and only when the server is
			// not set to skip sync.
			bool lServerTypeEnabled = mediaServerLookupValue != null && !mediaServerLookupValue.MisyncSkipSynchronization && (mediaServerLookupValue.MediaServerType == NodeTypes.PBXElderixSX200 || mediaServerLookupValue.MediaServerType == NodeTypes.PBXElderixAX50 || mediaServerLookupValue.MediaServerType == NodeTypes.ElderixMCDSIPV2);
			return SyncEnabledForUser() && lServerTypeEnabled;
		}

		public static bool SyncEnabledForUser()
		{
			Enterprise lEnterprise = LookUpManager.Enterprise ?? Enterprise.Get();
			// Needs all three: an enterprise record, write-back turned on for the enterprise, and
			// a client context that is authorized for enterprise write-back.
			return lEnterprise != null && lEnterprise.MisyncIsWriteBackEnabled && ClientContext.AuthorizedForEnterpriseWriteback;
		}

		public static NodeTypes GetMediaServerType(IMediaServer aServer)
		{
			if (aServer == null)
			{
				// Lets callers compare types without first checking for null.
				return NodeTypes.InvalidServer;
			}

			return aServer.MediaServerType;
		}

		public static bool SyncEnabledFor(IMediaEntity entity)
		{
			// An entity with no server selected, or whose lookup server is null, is never synced;
			// inactive or reporting-only entities are skipped too.
			return !entity.MediaServerRefId.Equals(Guid.Empty) && SyncEnabledFor(entity.GetMediaServerLookupValue()) && entity.IsActive && entity.IsRealTime;
		}	

		/// <summary>
		/// Looks for other rows with the same dialable number on the same media server, leaving out
		/// the entity's own row by primary key. The first row that is not an allowed duplicate
		/// makes the result false and puts that row's device type in deviceType; if there is none,
		/// the result is true and deviceType stays NoDevice.
		/// </summary>
		public static bool HasUniqueDialableNumber(IDbConnection aConnection, IDbWrapper aWrapper, IMediaEntity aEntity, out DeviceTypes deviceType)
		{
			deviceType = DeviceTypes.NoDevice;
			using (IDbCommand lCommand = aWrapper.CommandFrom(aConnection))
			{
				MediaEntityID lMediaEntityID = aEntity.MediaEntityID();
				lCommand.CommandText = @"SELECT * FROM vw_DialableNumbers WHERE [DialableNumber] = @DialableNumber AND [MediaServerRefID] = @MediaServerRefID AND [Pkey] <> @Pkey";
				AddParameter(lCommand, "@DialableNumber", lMediaEntityID.EntityIDOnMediaServer.Value);
				AddParameter(lCommand, "@MediaServerRefID", lMediaEntityID.MediaServerRefID);
				AddParameter(lCommand, "@Pkey", lMediaEntityID.EntityIDInDataBase);
				using (IDataReader lReader = lCommand.ExecuteReader())
				{
					while (lReader.Read())
					{
						if (!CheckAllowedDuplicateDialables(aEntity, lReader))
						{
							deviceType = DeviceTypeFromRecord(lReader);
							return false;
						}
					}
				}
			}

			return true;
		}

		#endregion
		#region private members
		
		private static readonly IList<NodeTypes> mElderixMediaServers;
		private static readonly IList<NodeTypes> mCallatorMediaServers;

		/// <summary>
		/// Every value is sent as a string through Convert.ToString, so GUIDs and numbers reach the
		/// query in text form and a null value becomes an empty string.
		/// </summary>
		private static void AddParameter(IDbCommand aCommand, string aName, object aValue)
		{
			IDbDataParameter lParameter = aCommand.CreateParameter();
			lParameter.ParameterName = aName;
			lParameter.Value = Convert.ToString(aValue);
			aCommand.Parameters.Add(lParameter);
		}

		/// <summary>
		/// Splitting on '-' gives one piece for a single value or two for a range; three or more
		/// pieces, or a piece that uint.TryParse rejects (such as the empty piece in "-5"), fail.
		/// </summary>
		private static bool IsValidNumericRange(string lNumericRange, uint aMinValue, uint aMaxValue)
		{
			const uint cInfinity = uint.MaxValue;
			// For a single value, the upper bound stays at the uint.MaxValue marker, so only the
			// lower bound is range-checked and the lower-above-upper test can never fail.
			uint lLowerBound, lUpperBound = cInfinity;
			string[] lRangeArray = lNumericRange.Split('-');

			if (lRangeArray.Length > 2)
			{
				return false;
			}

			if (!uint.TryParse(lRangeArray[0], out lLowerBound))
			{
				return false;
			}

			if (lRangeArray.Length == 2 && !uint.TryParse(lRangeArray[1], out lUpperBound))
			{
				return false;
			}

			if (!InRange(lLowerBound, aMinValue, aMaxValue) || (lUpperBound != cInfinity && !InRange(lUpperBound, aMinValue, aMaxValue)))
			{
				return false;
			}

			if (lLowerBound > lUpperBound)
			{
				return false;
			}

			return true;
		}

		private static bool InRange(uint aNumber, uint aMinValue, uint aMaxValue)
		{
			return aNumber >= aMinValue && aNumber <= aMaxValue;
		}

		/// <summary>
		/// Only voice queues are checked. The query returns every queue whose interflow or
		/// unavailable answer point directory number equals this entity's dialable number, and it
		/// returns their primary keys; any other entity gets an empty list.
		/// </summary>
		private static List<Guid> ReferencingQueuesFor<T>(T aEntity) where T : IMediaEntity
		{
			List<Guid> lQueuesReferencingEntity = new List<Guid>();

			if (aEntity is VoiceQueue)
			{
				IQueryResult lReader = DataProviderManager.GetProvider().GetResultFor(new DataProviderCriteria(typeof(T), QueueBase.TableName, QueueBase.Properties.GetAll(), new List<WhereInfo> { 
						new WhereInfo(VoiceQueue.Properties.InterflowDirectoryNumber, aEntity.Dialable, CombinationOperator.Or), 
						new WhereInfo(VoiceQueue.Properties.UnavailableAnswerPointDirectoryNumber, aEntity.Dialable, CombinationOperator.Or)}));
				
				// Disposing the query result in using releases the reader even when reading a
				// field throws.
				using (lReader)
				{
					while (lReader.NextRecord())
					{
						lQueuesReferencingEntity.Add(lReader.GetField<Guid>("Pkey"));
					}
				}
			}

			return lQueuesReferencingEntity;
		}

		/// <summary>
		/// Runs the controller call and rethrows known sync exceptions after putting readable
		/// identifiers into them. The bare throw keeps the original stack trace. Exceptions not
		/// caught here pass through unchanged.
		/// </summary>
		private static void InvokeEntity(Action aHandler, string aMediaserverName)
		{
			try
			{
				aHandler.Invoke();
			}
			catch (AgentGroupUsedByQueueException e)
			{
				// Replaces the raw queue dialable numbers with "Name - Dialable" labels for the
				// queues that can be found.
				e.QueueIdentifiers = GetQueueIdentifiers(e.QueueIdentifiers);
				throw;
			}
			catch (GroupParticipationOverflowException e)
			{
				e.AgentIdentifier = GetAgentDescriptor(e.AgentIdentifier);
				throw;
			}
			catch (AgentLoggedInException e)
			{
				e.AgentIdentifier = GetAgentDescriptor(e.AgentIdentifier);
				throw;
			}
			catch (UnknownAgentException e)
			{
				// Finds the server by the PBX IP address from the exception; if none matches, the
				// descriptor is left as it was.
				MediaServerBase lMediaServer = new MediaServerCollection().Where(MediaServerBase.Properties.IPAddress, e.PbxIpAddress).Load().FirstOrDefault();
				if (lMediaServer != null)
				{
					e.AgentDescriptor = e.AgentDescriptor + string.Format(" on media server {0} ({1})", lMediaServer.Name, lMediaServer.IPAddress);
				}
				throw;
			}
			catch (jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions.MixmlException e)
			{
				// A transport failure inside the Mixml exception becomes a communication exception
				// carrying the web status and message. Any other Mixml failure is wrapped with the
				// server's name.
				WebException lWebException = e.InnerException as WebException;

				if (lWebException != null)
				{
					throw new MediaServerCommunicationException(string.Format("WebException Status: {0}; Message: {1}", lWebException.Status, lWebException.Message));
				}

				throw new MediaServerException(string.Format(Properties.Resources.ErrorMediaServerUnknownError, aMediaserverName), e);
			}
		}
		
		/// <summary>
		/// Falls back to the raw reporting number when no agent has that reporting number.
		/// </summary>
		private static string GetAgentDescriptor(string aReportingNumber)
		{
			Agent lAgent = GetAgent(aReportingNumber);
			if (lAgent == null)
			{
				return aReportingNumber;
			}

			return GetDescriptor(lAgent);
		}

		private static string GetDescriptor(Agent aAgent)
		{
			// Produces "LastName, FirstName - Reporting".
			return string.Format("{0}, {1} - {2}", aAgent.LastName, aAgent.FirstName, aAgent.Reporting);
		}

		private static Agent GetAgent(string aReportingNumber)
		{
			return new AgentCollection().Where(Agent.Properties.Reporting, aReportingNumber).Load().Cast<Agent>().FirstOrDefault();
		}

		private static List<string> GetQueueIdentifiers(IEnumerable<string> aQueueIdentifiers)
		{
			// Dialable numbers with no matching queue are dropped, so the list can come back
			// shorter than the input.
			return new QueueCollection().WhereIn(QueueBase.Properties.Dialable, aQueueIdentifiers).Load().Cast<QueueBase>().Select(aQueue => string.Format("{0} - {1}", aQueue.Name, aQueue.Dialable)).ToList();
		}

		private static bool HasUniqueReportingNumber(IDbConnection aConnection, IDbWrapper aWrapper, IMediaEntity aEntity)
		{
			// Entities with no reporting number, and hunt groups, are treated as unique without a
			// query.
			if ((aEntity.Reporting == null) || (aEntity is HuntGroup))
			{
				return true;
			}

			using (IDbCommand lCommand = aWrapper.CommandFrom(aConnection))
			{
				// The table name comes from the entity's own ID data, while the values go in as
				// parameters. Any other row on the same node with the same reporting number counts
				// as a duplicate.
				lCommand.CommandText = string.Format(@"SELECT * FROM {0} WHERE [Reporting] = @Reporting AND [FKNode] = @FKNode AND [Pkey] <> @Pkey", aEntity.MediaEntityID().EntityTableName);
				AddParameter(lCommand, "@Reporting", aEntity.Reporting);
				AddParameter(lCommand, "@FKNode", aEntity.MediaEntityID().MediaServerRefID);
				AddParameter(lCommand, "@Pkey", aEntity.MediaEntityID().EntityIDInDataBase);
				using (IDataReader lReader = lCommand.ExecuteReader())
				{
					if (lReader.Read())
					{
						return false;
					}
				}
			}

			return true;
		}

		private static bool HasValidMediaServerConfiguration(IMediaServer aMediaServer, out MediaServerInvalidConfigurationException aException)
		{
			// The exception object is always created and handed out, even when the result is true;
			// callers throw it only on false.
			aException = new MediaServerInvalidConfigurationException();
			// Only SX200 and AX50 servers are checked; a null server or any other type counts as
			// valid.
			if (aMediaServer == null || (aMediaServer.MediaServerType != NodeTypes.PBXElderixSX200 && aMediaServer.MediaServerType != NodeTypes.PBXElderixAX50))
			{
				return true;
			}

			aException.MediaServerRefId = aMediaServer.ID;
			aException.HasInvalidIPAddress = string.IsNullOrEmpty(aMediaServer.IPAddress) || aMediaServer.IPAddress.Equals("0.0.0.0");
			aException.HasBlankUsername = string.IsNullOrEmpty(aMediaServer.Username);
			aException.HasBlankPassword = string.IsNullOrEmpty(aMediaServer.Password);

			return !aException.HasInvalidIPAddress && !aException.HasBlankUsername && !aException.HasBlankPassword;
		}

		private static bool HasUniqueDialableNumberAcrossGateway(IDbConnection aConnection, IDbWrapper aWrapper, IMediaEntity anEntity)
		{
			IMediaServer lMediaEntityMediaServer = anEntity.GetMediaServerLookupValue();

			// Applies only to SIPV2PRGateway servers that have an IP address, because the query
			// finds every server record that shares that IP.
			if (lMediaEntityMediaServer != null && lMediaEntityMediaServer.MediaServerType == NodeTypes.SIPV2PRGateway && !string.IsNullOrEmpty(lMediaEntityMediaServer.IPAddress))
			{
				using (IDbCommand lCommand = aWrapper.CommandFrom(aConnection))
				{
					MediaEntityID lMediaEntityID = anEntity.MediaEntityID();
					lCommand.CommandText = @"SELECT * FROM vw_DialableNumbers where [DialableNumber] = @DialableNumber AND [Pkey] <> @Pkey AND [MediaServerRefID] IN (SELECT [Pkey] from tblEnterpriseConfig_Node WHERE [IPAddress] = @IPAddress)";
					AddParameter(lCommand, "@DialableNumber", lMediaEntityID.EntityIDOnMediaServer.Value);
					AddParameter(lCommand, "@Pkey", lMediaEntityID.EntityIDInDataBase);
					AddParameter(lCommand, "@IPAddress", lMediaEntityMediaServer.IPAddress);

					using (IDataReader lReader = lCommand.ExecuteReader())
					{
						while (lReader.Read())
						{
							// Only trunks, voice extensions and queues are checked across the
							// gateway; for other device types a match never makes the result
							// false.
							if (anEntity.DeviceType == DeviceTypes.Trunk || anEntity.DeviceType == DeviceTypes.VoiceExtension || anEntity.DeviceType == DeviceTypes.Queue)
							{
								if (!CheckAllowedDuplicateDialables(anEntity, lReader))
								{
									return false;
								}
							}
						}
					}
				}
			}

			return true;
		}
		
		private static bool CheckAllowedDuplicateDialables(IMediaEntity aEntity, IDataRecord aRecord)
		{
			// A duplicate of the same device type is never allowed; different types still have to
			// pass DuplicatesAllowed.
			return aEntity.DeviceType != DeviceTypeFromRecord(aRecord) && DuplicatesAllowed(aEntity, aRecord);
		}

		private static DeviceTypes DeviceTypeFromRecord(IDataRecord aRecord)
		{
			return (DeviceTypes)((int)aRecord["DeviceType"]);
		}
		
		private static bool DuplicatesAllowed(IMediaEntity aMediaEntity, IDataRecord aRecord)
		{
			DeviceTypes lRecordDeviceType = DeviceTypeFromRecord(aRecord);
			// Falls back to loading the server by ID when the lookup value is null.
			IMediaServer lMediaServer = aMediaEntity.GetMediaServerLookupValue()?? MediaServerBase.GetByID(aMediaEntity.MediaServerRefId);
			
			// On a gateway server, each listed pairing of entity class and existing device type is
			// allowed. Any other pairing goes on to the general checks below.
			if (lMediaServer.MediaServerType == NodeTypes.SIPV2PRGateway)
			{
				if ((aMediaEntity is QueueBase && lRecordDeviceType == DeviceTypes.IPARSStation) ||
					(aMediaEntity is AgentGroup && lRecordDeviceType == DeviceTypes.Trunk) ||
					(aMediaEntity is Agent && lRecordDeviceType == DeviceTypes.VoiceExtension) ||
					(aMediaEntity is Extension && lRecordDeviceType == DeviceTypes.AnnouncementAgent) ||
					(aMediaEntity is AgentGroup && lRecordDeviceType == DeviceTypes.Queue) ||
					(aMediaEntity is Trunk && lRecordDeviceType == DeviceTypes.IPARSStation) ||
					(aMediaEntity is Extension && lRecordDeviceType == DeviceTypes.IPARSStation) ||
					(aMediaEntity is AgentGroup && lRecordDeviceType == DeviceTypes.VoiceExtension))
					return true;		
			}
			
			// ICP 3300 Guardian servers allow any duplicate that reaches this point.
			if (lMediaServer.MediaServerType == NodeTypes.ICP3300Guardian)
			{
				return true;
			}

			// An agent may share a number with a voice extension only when the agent is hot
			// desking.
			if (aMediaEntity is Agent && lRecordDeviceType == DeviceTypes.VoiceExtension) return ((Agent)aMediaEntity).IsHotDesking;

			// For an extension against an announcement agent, the existing row's AllowsDuplicates
			// column decides.
			if (aMediaEntity is Extension && lRecordDeviceType == DeviceTypes.AnnouncementAgent) return (bool)aRecord["AllowsDuplicates"];

			// Trunks may share numbers on any server other than a gateway; on a gateway, only the
			// trunk pairing listed above is allowed.
			if (lMediaServer.MediaServerType != NodeTypes.SIPV2PRGateway && aMediaEntity is Trunk) return true;

			return false;
		}
		
		#endregion
	}
}
