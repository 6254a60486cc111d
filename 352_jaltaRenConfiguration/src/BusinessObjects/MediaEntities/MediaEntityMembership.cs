/*
 * Abstract base for group-like media entities that belong to a media server. It adds media server,
 * activity, real-time, reporting and sync-state fields to EntityMembership, and loads and saves
 * them through LoadFields and AdditionalParams. Inserts, updates and deletes are pushed to the
 * media server through one shared MediaSyncController. The nested Properties class registers
 * column metadata, including join paths into node tables, and builds a name lookup from a default
 * instance. The server is held as a Guid plus a cached IMediaServer that is refetched when the
 * Guid changes, and the site is derived from that server rather than stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;

using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	[Serializable]
	public abstract class MediaEntityMembership<T, C, G> : EntityMembership<T, C, G>, IMediaEntity
		where T : MediaEntityMembership<T, C, G>
		where C : Entity<C>
		where G : EntityCollection<G, C>, new()
	{
		public new static class Properties
		{
			/// <summary>
			/// Default instance used only to read the registered property list; it is created on
			/// first use of Local.
			/// </summary>
			private static MediaEntityMembership<T, C, G> local;
			private static MediaEntityMembership<T, C, G> Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							// Empty builds a new T through DataPortal.Create with an empty Guid,
							// so this runs the subclass's create path.
							local = (MediaEntityMembership<T, C, G>)Empty;
						}
					}

					return local;
				}
			}

			#region PropertyInfo

			/// <summary>
			/// Map from property name to metadata, filled lazily by GetAll under lLookupSync and
			/// then shared by all callers.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();

			/// <summary>
			/// This is not a column of the entity's own table: the value is Name from
			/// tblEnterpriseConfig_Node, joined where this row's FKNode equals the node's Pkey.
			/// </summary>
			public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.PrivateField)
			{
				FieldName = "MediaServerName",
				FieldType = typeof(string),
				LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.PrivateField)
				{
					FieldName = "Name",
					FieldType = typeof(string),
					SecondaryTableName = "tblEnterpriseConfig_Node",
					PrimaryJoinFieldName = "FKNode",
					SecondaryJoinFieldName = "Pkey"
				}
			});

			/// <summary>
			/// Stored in the FKNode column, which the joined properties here also use to reach the
			/// node row.
			/// </summary>
			public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<Guid>("MediaServerRefId", Resources.MediaServer, Guid.Empty, RelationshipTypes.PrivateField)
			{
				FieldName = "FKNode",
				FieldType = typeof(Guid)
			});

			public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<bool>("IsActive", Resources.IsActive, false, RelationshipTypes.PrivateField)
			{
				FieldName = "isActive",
				FieldType = typeof(bool)
			});

			public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.PrivateField)
			{
				FieldName = "IsRealTime",
				FieldType = typeof(bool)
			});

			public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.PrivateField)
			{
				FieldName = "Reporting",
				FieldType = typeof(string)
			});

			/// <summary>
			/// The property name differs from its column: it is read and written as ExistsOnPBX.
			/// </summary>
			public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.PrivateField)
			{
				FieldName = "ExistsOnPBX",
				FieldType = typeof(bool)
			});

			/// <summary>
			/// Joined like MediaServerName, taking FKNodeType from the node row; the enum is held
			/// as an int.
			/// </summary>
			public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.None, RelationshipTypes.PrivateField)
			{
				FieldName = "MediaServerType",
				FieldType = typeof(int),
				LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.PrivateField)
				{
					FieldName = "FKNodeType",
					FieldType = typeof(NodeTypes),
					SecondaryTableName = "tblEnterpriseConfig_Node",
					PrimaryJoinFieldName = "FKNode",
					SecondaryJoinFieldName = "Pkey"
				}
			});

			/// <summary>
			/// Two-level join: FKNode reaches the node row for its FKNodeType, and that value
			/// reaches tblLookup_NodeType by Pkey to read FKNodeFamily.
			/// </summary>
			public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", NodeFamilies.None, RelationshipTypes.PrivateField)
			{
				FieldName = "MediaServerFamilyType",
				FieldType = typeof(int),
				LinkedProperty =
					new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType", RelationshipTypes.PrivateField)
					{
						FieldName = "FKNodeType",
						FieldType = typeof(NodeFamilies),
						SecondaryTableName = "tblEnterpriseConfig_Node",
						PrimaryJoinFieldName = "FKNode",
						SecondaryJoinFieldName = "Pkey",
						LinkedProperty =
							new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.PrivateField)
							{
								FieldName = "FKNodeFamily",
								FieldType = typeof(NodeFamilies),
								SecondaryTableName = "tblLookup_NodeType",
								PrimaryJoinFieldName = "FKNodeType",
								SecondaryJoinFieldName = "Pkey"
							}
					}
			});

			public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField)
			{
				FieldName = "CreatedOn",
				FieldType = typeof(DateTime)
			});

			public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField)
			{
				FieldName = "ModifiedOn",
				FieldType = typeof(DateTime)
			});

			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField)
			{
				FieldName = "CreatedBy",
				FieldType = typeof(string)
			});

			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField)
			{
				FieldName = "ModifiedBy",
				FieldType = typeof(string)
			});

			public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField)
			{
				FieldName = "Pkey",
				FieldType = typeof(Guid)
			});

			public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(MediaEntityMembership<T, C, G>), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField)
			{
				FieldName = "Name",
				FieldType = typeof(string)
			});

			#endregion

			/// <summary>
			/// Reading these fields forces the nested class's static field initializers to run, so
			/// every RegisterProperty call above has happened once the outer static constructor
			/// finishes.
			/// </summary>
			internal static void Initialize()
			{
				Name.FieldName = Name.FieldName;
				ID.FieldName = ID.FieldName;
			}

			public static IPropertyInfo GetBy(string propertyName)
			{
				// Uses the dictionary indexer, so an unknown name throws KeyNotFoundException
				// instead of returning null.
				return GetAll()[propertyName];
			}

			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

						// Keyed by property name; if two registered properties share a name, the
						// later one wins.
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}
				}
				return mPropInfoLookup;
			}
		}

		#region Static Access

		static MediaEntityMembership()
		{
			// Triggers property registration before any instance of a derived type is built.
			Properties.Initialize();
		}

		#endregion Static Access

		#region Business Properties

		private string mReporting;
		private Guid mMediaServerRefId;
		private bool mExistsOnMediaServer;

		[NotUndoable]
		private IMediaServer mMediaServer;

		public abstract DeviceTypes DeviceType { get; }
		public abstract string Dialable { get; set; }

		[Browsable(false)]
		[PropertyMetadata("MediaServerName")]
		[LinkPropertyMetadata("Name", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
		public string MediaServerName
		{
			// Not a stored field: each read resolves the name by ID from the media server lookup
			// list, so it follows MediaServerRefId.
			get { return LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(MediaServerRefId); }
		}

		[PropertyMetadata("FKNode", "MediaServer")]
		public Guid MediaServerRefId
		{
			get { return mMediaServerRefId; }
			set
			{
				if (mMediaServerRefId == value) return;
				mMediaServerRefId = value;
				PropertyHasChanged("MediaServerRefId");
				// MediaServerName is computed from this ID, so it is also reported as changed.
				PropertyHasChanged("MediaServerName");
			}
		}

		private bool mIsActive = true;

		[PropertyMetadata("isActive", "IsActive")]
		public bool IsActive
		{
			get { return mIsActive; }
			set
			{
				if (mIsActive == value) return;
				mIsActive = value;
				PropertyHasChanged("IsActive");
			}
		}

		[PropertyMetadata("")]
		public override Guid SiteRefId
		{
			get
			{
				// The site comes from the media server; with no server ID or no matching lookup
				// entry, DummySiteId is returned.
				var lMediaServer = GetMediaServer();
				Guid lSiteId = DummySiteId;
				if (lMediaServer != null)
				{
					lSiteId = lMediaServer.SiteRefId;
				}
				return lSiteId;
			}
			// Assignments are ignored: the exception is only logged, not thrown, so a caller
			// setting the site sees no error and no change.
			set { Logger.Log(this, new ActionNotSupportedException("Site is implicit through the Media Server")); }
		}

		private bool mIsRealTime = true;

		[PropertyMetadata("IsRealTime")]
		public bool IsRealTime
		{
			get { return mIsRealTime; }
			set
			{
				if (mIsRealTime == value) return;
				mIsRealTime = value;
				PropertyHasChanged("IsRealTime");
			}
		}

		[PropertyMetadata("Reporting")]
		public virtual string Reporting
		{
			get { return mReporting; }
			set
			{
				// Null is stored as an empty string, so setting null while the value is already
				// empty raises no change.
				if (value == null) value = string.Empty;
				if (mReporting == value) return;
				mReporting = value;
				PropertyHasChanged("Reporting");
			}
		}

		private static readonly IMediaSyncController mMediaSyncController = new MediaSyncController(new MediaSyncFactory());
		public abstract MediaEntityID MediaEntityID();

		[PropertyMetadata("ExistsOnPBX")]
		public bool ExistsOnMediaServer
		{
			get { return mExistsOnMediaServer; }
			set
			{
				if (mExistsOnMediaServer == value)
					return;
				mExistsOnMediaServer = value;
				PropertyHasChanged("ExistsOnMediaServer");
			}
		}

		public PbxDeviceName MediaEntityName => PbxDeviceName.FromDb(Name);

		#endregion Business Properties

		#region Methods

		public IMediaServer GetMediaServerLookupValue()
		{
			// An empty ID means no server; otherwise the shared MediaServersAll lookup is indexed
			// by the ID.
			if (MediaServerRefId == Guid.Empty)
				return null;
			return LookUpManager.MediaServersAll[MediaServerRefId];
		}

		public IMediaServer GetMediaServer()
		{
			// The server is cached in mMediaServer and refetched only when the cache is empty or
			// its ID no longer matches MediaServerRefId. The cache is excluded from undo, so this
			// ID check keeps it in step after an undo restores an older ID.
			if (MediaServerRefId == Guid.Empty)
			{
				mMediaServer = null;
			}
			else if (mMediaServer == null ||
					 mMediaServer.ID != MediaServerRefId)
			{
				mMediaServer = GetMediaServerLookupValue();
			}
			return mMediaServer;
		}

		public void SetMediaServer(IMediaServer aMediaServer)
		{
			// This is a reference comparison: passing the same instance again does nothing, while
			// an equal but different instance is adopted.
			if (mMediaServer == aMediaServer)
			{
				return;
			}
			mMediaServer = aMediaServer;
			// Goes through the property setter so that change notification for MediaServerRefId
			// and MediaServerName is raised; null clears the ID.
			MediaServerRefId = mMediaServer == null ? Guid.Empty : mMediaServer.ID;
		}

		[Browsable(false)]
		[PropertyMetadata("MediaServerType", FieldType = typeof(int))]
		[LinkPropertyMetadata("FKNodeType", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
		public NodeTypes MediaServerType
		{
			get
			{
				// Read through the lookup, not the cache; the result is None when no server is
				// assigned or found.
				var lMediaServer = GetMediaServerLookupValue();
				return lMediaServer == null ? NodeTypes.None : lMediaServer.MediaServerType;
			}
		}

		[Browsable(false)]
		[PropertyMetadata("MediaServerFamilyType", FieldType = typeof(int))]
		[LinkPropertyMetadata("FKNodeType", "tblEnterpriseConfig_Node", "Pkey", "FKNode", 1)]
		[LinkPropertyMetadata("FKNodeFamily", "tblLookup_NodeType", "Pkey", "FKNodeType", 2)]
		public NodeFamilies MediaServerFamilyType
		{
			get
			{
				var lMediaServer = GetMediaServerLookupValue();
				return lMediaServer == null ? NodeFamilies.None : lMediaServer.MediaServerFamilyType;
			}
		}

		public override EntityCriteria GetDeleteCriteria()
		{
			var lCrit = base.GetDeleteCriteria();
			// Keeps deletes per entity, since DeleteCommandPreOp syncs the single entity carried
			// by the criteria.
			lCrit.SupportsBatchDelete = false;
			return lCrit;
		}

		public override IEntity Copy()
		{
			var lCopy = base.Copy() as IMediaEntity;
			// When the copy's media server cannot be found in the lookup, its site and server
			// references are cleared instead of pointing at an unknown server.
			if (lCopy.GetMediaServerLookupValue() == null)
			{
				lCopy.SiteRefId = Guid.Empty;
				lCopy.MediaServerRefId = Guid.Empty;
			}
			return lCopy;
		}
		#endregion Methods

		#region Business Rules

		protected override void AddCanWriteRules()
		{
			base.AddCanWriteRules();

			// Adds sync-related write rules typed by the concrete entity T on top of the base
			// rules.
			MediaSyncUtil.AddCanWriteRules<T>(this);
		}

		protected override void AddBusinessRules()
		{
			MediaSyncUtil.AddMediaValidationRules(ValidationRules, this);

			// Warning-level rule with priority 2 on the members property, so an empty group is
			// reported as a warning rather than an error.
			ValidationRules.AddRule<MediaEntityMembership<T, C, G>, RuleArgs>(CheckForMembers, new RuleArgs(MembersPropertyName, RuleSeverity.Warning), 2);
		}

		private static bool CheckForMembers(MediaEntityMembership<T, C, G> aEntity, RuleArgs aArgs)
		{
			// Queues are exempt; for any other type, a null or empty Members list fails the rule.
			if (aEntity is QueueBase) return true;

			if (aEntity.Members == null || aEntity.Members.Count == 0)
			{
				// MultimediaQueueBase gets a different message text, but the error code is the
				// same for both.
				aArgs.Description = aEntity is MultimediaQueueBase ? Resources.WarningGroupNoMembers : Resources.WarningGroupNoMembersNew;
				aArgs.ErrorMessageCode = "no_members_assigned_to_group";
				return false;
			}

			return true;
		}

		#endregion Business Rules

		#region Constraints

		private static T Empty { get { return DataPortal.Create<T>(Guid.Empty); } }

		#endregion Constraints

		#region Factory Methods

		protected MediaEntityMembership() { /* Require use of factory methods */ }

		protected MediaEntityMembership(Guid id)
			: base(id)
		{
		}

		protected MediaEntityMembership(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild)
		{
			
		}

		#endregion

		#region Data Access

		protected override void LoadFields(IQueryResult aQueryResult)
		{
			base.LoadFields(aQueryResult);

			// Reads the five columns named by Properties; AdditionalParams writes the same five
			// back, so a new stored field must be added to both.
			mReporting = aQueryResult.GetField<string>(Properties.Reporting);
			mMediaServerRefId = aQueryResult.GetField<Guid>(Properties.MediaServerRefId);
			mExistsOnMediaServer = aQueryResult.GetField<bool>(Properties.ExistsOnMediaServer);
			mIsActive = aQueryResult.GetField<bool>(Properties.IsActive);
			mIsRealTime = aQueryResult.GetField<bool>(Properties.IsRealTime);
		}

		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.Reporting, Reporting);
			AddParamTo(aParams, Properties.MediaServerRefId, MediaServerRefId);
			AddParamTo(aParams, Properties.ExistsOnMediaServer, ExistsOnMediaServer);
			AddParamTo(aParams, Properties.IsActive, IsActive);
			AddParamTo(aParams, Properties.IsRealTime, IsRealTime);
		}

		protected override void InsertUpdateQueryPreOp(System.Data.IDbCommand aCommand,
		                                               System.Data.IDbConnection aConnection)
		{
			// The media sync is given the same connection that the insert or update uses.
			base.InsertUpdateQueryPreOp(aCommand, aConnection);

			// This is an exact type match: only SIPQueue itself skips the sync, and a type derived
			// from it would still sync.
			if (GetType() == typeof(SIPQueue))
			{
				// the SIP queue is special and kind of unusual. 
				// syncing is handled manually to avoid pushing changes to the PBX
			}
			else
			MediaSyncWrite<T>(aConnection);
		}

		protected void MediaSyncWrite<K>(System.Data.IDbConnection aConnection)
			where K : T
		{
			// The cast through object is needed because this is statically a
			// MediaEntityMembership, not K; it succeeds only when the runtime type is K or derives
			// from it.
			MediaSyncUtil.WriteEntity(mMediaSyncController, (K)(object)this, aConnection, mDbWrapper);
		}

		protected override void DeleteCommandPreOp(EntityCriteria lCriteria, System.Data.IDbCommand aCommand)
		{
			// Same exact-type SIPQueue exemption as for insert and update.
			if (lCriteria.Entity.GetType() != typeof(SIPQueue))
			{
				MediaSyncDelete<T>(lCriteria);
			}
		}

		protected static void MediaSyncDelete<K>(EntityCriteria lCriteria)
			where K : T
		{
			// Static, so it works on the entity carried in the criteria rather than on this
			// instance.
			MediaSyncUtil.DeleteEntity(mMediaSyncController, (K)(object)lCriteria.Entity);
		}

		#endregion Data Access

		#region Special Properties

		public override void OnBeforeSave()
		{
			// Sync state is recomputed on every save before the base save, so AdditionalParams
			// persists the fresh value; with no server the flag is false.
			if (MediaServerRefId != Guid.Empty)
			{
				var lExistsOnMediaServer = MediaSyncUtil.SyncEnabledFor(GetMediaServer());
				ExistsOnMediaServer = lExistsOnMediaServer;
			}
			else
			{
				ExistsOnMediaServer = false;
			}
			base.OnBeforeSave();
		}

		#endregion
	}
}
