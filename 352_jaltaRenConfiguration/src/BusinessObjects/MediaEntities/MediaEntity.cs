using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// Represents a business object that is associated (in one way or another) with a <see cref="IMediaServer"/>.
	/// </summary>
	/// <typeparam name="T">The concrete type of the business object.</typeparam>
	[Serializable()]
	public abstract class MediaEntity<T> : Entity<T>, IMediaEntity where T : MediaEntity<T>
	{
		#region Declarations

		private string mReporting;
		private Guid mMediaServerRefId;
		private bool mExistsOnMediaServer;

		
		/// <summary>
		/// New instances start active and real-time. Loaded instances take their stored values in
		/// LoadFields. Note that the registered property defaults below are false.
		/// </summary>
		private bool mIsActive = true;
		private bool mIsRealTime = true;
		
		private static readonly IMediaSyncController mMediaSyncController;
		private IMediaServer mMediaServer;

		private Guid mSiteRefId = Guid.Empty; // dummy variable

		#endregion

		/// <summary>
		/// Gets the <see cref="DeviceTypes"/> that this entity represents (if any).
		/// </summary>
		/// <value>The <see cref="DeviceTypes"/> that this entity represents (if any).</value>
		public abstract DeviceTypes DeviceType { get; }

		/// <summary>
		/// Gets or sets the dialable for this media entity (if any).
		/// </summary>
		/// <value>The dialable for this entity. For virtual agent/extensions this will be a phone number. For queues this will be an extension.</value>
		public abstract string Dialable { get; set; }

		/// <summary>
		/// Gets the <see cref="MediaEntityID"/> that identifies this entity on the media server.
		/// </summary>
		/// <returns>The <see cref="MediaEntityID"/> of this entity.</returns>
		public abstract MediaEntityID MediaEntityID();

		#region Construction

		/// <summary>
		/// Runs once per closed generic type, so every entity of one concrete type shares this sync
		/// controller. Properties.Initialize is called here so that the nested class's static
		/// property definitions are registered before any instance reads them.
		/// </summary>
		static MediaEntity()
		{
			mMediaSyncController =
					new MediaSyncController(new MediaSyncFactory());

			Properties.Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaEntity{T}"/> class.
		/// </summary>
		protected MediaEntity() : base() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaEntity{T}"/> class.
		/// </summary>
		/// <param name="aId">A <see cref="Guid"/> that uniquely identifies this entity.</param>
		protected MediaEntity(Guid aId) : base(aId) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaEntity{T}"/> class.
		/// </summary>
		/// <param name="aResult">The <see cref="IQueryResult"/> that contains the data for the new <see cref="MediaEntity{T}"/>.</param>
		/// <param name="aIsChild">Value indicating if this entity is a child of another entity.</param>
		protected MediaEntity(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

		#endregion

		#region Properties (Non-Browsable)

		/// <summary>
		/// Gets or sets the reporting group.
		/// </summary>
		/// <value>The reporting for this entity.</value>
		[PropertyMetadata("Reporting")]
		public string Reporting
		{
			get { return mReporting; }
			set
			{
				if (mReporting != value)
				{
					mReporting = value;
					PropertyHasChanged(Properties.Reporting);
				}
			}
		}

		/// <summary>
		/// Gets or sets the media server ref ID.
		/// </summary>
		/// <value>The media server ref ID.</value>
		[PropertyMetadata("FKNode", "MediaServer")]
		public Guid MediaServerRefId
		{
			get { return mMediaServerRefId; }
			set
			{
				if (mMediaServerRefId != value)
				{
					mMediaServerRefId = value;
					PropertyHasChanged(Properties.MediaServerRefId);
					// MediaServerName is derived from MediaServerRefId, so bindings are told that
					// it changed as well.
					PropertyHasChanged(Properties.MediaServerName);

					// The rules are re-run right away because the write rules and validation rules
					// depend on which server is assigned.
					Validate();

					//remove cache if its not a match
					if (mMediaServer != null && mMediaServer.ID != value)
					{
						mMediaServer = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [exists on m server].
		/// </summary>
		/// <value><c>true</c> if [exists on m server]; otherwise, <c>false</c>.</value>
		[PropertyMetadata("ExistsOnPBX")]
		public virtual bool ExistsOnMediaServer
		{
			get { return mExistsOnMediaServer; }
			set
			{
				if (mExistsOnMediaServer != value)
				{
					mExistsOnMediaServer = value;
					PropertyHasChanged(Properties.ExistsOnMediaServer);
				}
			}
		}
		
		#endregion

		/// <summary>
		/// Gets or sets a value indicating whether or not the current <see cref="MediaEntity{T}"/> is active.
		/// </summary>
		/// <value>A <see cref="Boolean"/> value indicating if the current <see cref="MediaEntity{T}"/> is active.</value>
		[PropertyMetadata("isActive", "IsActive")]
		public bool IsActive
		{
			get { return mIsActive; }
			set
			{
				if (mIsActive != value)
				{
					mIsActive = value;
					PropertyHasChanged(Properties.IsActive);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if data for the current <see cref="MediaEntity{T}"/> will be synchronized in real-time or at a certain interval.
		/// </summary>
		/// <value>A <see cref="Boolean"/> value indicating if data for the current <see cref="MediaEntity{T}"/> will be synchronized in real-time or at a certain interval.</value>
		[PropertyMetadata("IsRealTime")]
		public virtual bool IsRealTime
		{
			get { return mIsRealTime; }
			set
			{
				if (mIsRealTime != value)
				{
					mIsRealTime = value;
					PropertyHasChanged(Properties.IsRealTime);
				}
			}
		}

		[PropertyMetadata("")]
		[Browsable(false)]
		public override Guid SiteRefId
		{
			get
			{
				return base.SiteRefId;
			}
			// Assignments are ignored. The site is read through the base class getter only.
			set
			{
			}
		}

		#region Other Getter/Setters (Methods?)

		/// <summary>
		/// Gets the look up value for the <see cref="IMediaServer"/> to which this <see cref="MediaEntity{T}"/> is associated.
		/// </summary>
		/// <returns>A concrete <see cref="IMediaServer"/> implementation or <see langwod="null"/> if the media server cannot be found.</returns>
		public IMediaServer GetMediaServerLookupValue()
		{
			// This always goes to the lookup manager and ignores the cached server, so it reflects
			// the current lookup contents.
			return LookUpManager.MediaServersAll[MediaServerRefId];
		}

		/// <summary>
		/// Gets the <see cref="IMediaServer"/> to which this <see cref="MediaEntity{T}"/> is associated.
		/// </summary>
		/// <returns>A concrete <see cref="IMediaServer"/> implementation or <see langwod="null"/> if the media server cannot be found.</returns>
		public IMediaServer GetMediaServer()
		{
			// The cache is used only while its ID still equals MediaServerRefId. Otherwise the
			// global lookup is consulted, which may return null.
			if (mMediaServer != null && MediaServerRefId == mMediaServer.ID)
				return mMediaServer;
			
			return LookUpManager.MediaServersAll[MediaServerRefId];
		}

		/// <summary>
		/// Sets the <see cref="IMediaServer"/> to which this <see cref="MediaEntity{T}"/> is associated.
		/// </summary>
		/// <param name="aMediaServer">A concrete <see cref="IMediaServer"/> implementation.</param>
		public virtual void SetMediaServer(IMediaServer aMediaServer)
		{
			// The cache is assigned before MediaServerRefId. When the ID setter then compares
			// mMediaServer.ID with the new value, they match and the cached server is kept.
			// Passing null clears both the cache and the reference, leaving Guid.Empty.
			if (aMediaServer != null)
			{
				mMediaServer = aMediaServer;
				MediaServerRefId = aMediaServer.ID;
			}
			else
			{
				mMediaServer = null;
				MediaServerRefId = Guid.Empty;
			}
		}

		#region BrowsableProperties

		/// <summary>
		/// Gets the name of the media server.
		/// </summary>
		/// <value>The name of the media server.</value>
		/// <seealso cref="MediaServerRefId"/>
		[Browsable(false)]
		[PropertyMetadata("MediaServerName")]
		[LinkPropertyMetadata("Name", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
		public string MediaServerName
		{
			get
			{
				// The name is looked up by ID on every read. No value is stored in this object.
				return LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(MediaServerRefId);
			}
		}

		/// <summary>
		/// Gets the media server type.
		/// </summary>
		/// <value>The media server type.</value>
		/// <seealso cref="MediaServerRefId"/>
		[PropertyMetadata("MediaServerType", FieldType = typeof(int))]
		[LinkPropertyMetadata("FKNodeType", "tblEnterpriseConfig_Node", "Pkey", "FKNode")]
		public NodeTypes MediaServerType
		{
			get
			{
				// The type comes from the lookup value, not from the cached server.
				return MediaSyncUtil.GetMediaServerType(GetMediaServerLookupValue());
			}
		}

		/// <summary>
		/// Gets a <see cref="PbxDeviceName" /> for the current <see cref="MediaEntity{T}" />.
		/// </summary>
		/// <value><see cref="PbxDeviceName" /> of <see cref="Name" />.</value>
		public virtual PbxDeviceName MediaEntityName
		{
			get
			{
				// The stored Name is converted with FromDb each time this property is read.
				return PbxDeviceName.FromDb(this.Name);
			}
		}

		#endregion

		#endregion

		#region Helpers

		/// <summary>
		/// Gets a value indicating whether or not data for the current <see cref="MediaEntity{T}"/> will be synchronized in real-time or at a certain interval.
		/// </summary>
		/// <value><c>true</c> if data for the current <see cref="MediaEntity{T}"/> will be not be synchronized in real-time; otherwise, <c>false</c>.</value>
		public bool IsNotRealTime
		{
			// This is the inverse of IsRealTime. Setting it to true sets IsRealTime to false and
			// raises IsRealTime's change notification.
			get { return !IsRealTime; }
			set { IsRealTime = !value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is active and synchronized in real-time.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is active and realtime; otherwise, <c>false</c>.
		/// Shortcut for (IsActive && IsRealTime).
		/// </value>
		public bool IsActiveAndRT
		{
			get { return IsActive && IsRealTime; }
		}

		#endregion
		
		public override EntityCriteria GetDeleteCriteria()
		{
			var lEntityCriteria = base.GetDeleteCriteria();
			
			// Batch delete is switched off for every media entity and for every type derived from
			// it.
			lEntityCriteria.SupportsBatchDelete = false;

			return lEntityCriteria;
		}

		/// <summary>
		/// Base method implementation to add custom <i>CanRead</i> and/or <i>CanWrite</i> rules.
		/// </summary>
		protected override void AddCanWriteRules()
		{
			MediaSyncUtil.AddCanWriteRules(this);

			AddCanWriteRule(DisableRealTimeControls);

			base.AddCanWriteRules();
		}

		/// <summary>
		/// Gets the siteId from the media server.
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// This method exists in case a media server isn't accessable, or as a failsafe.
		/// It examines the mediaserver cache, or asks the lookup manager.
		/// The DummySiteId is a failsafe in case the properties of the ME are wrongly set.
		/// </remarks>
		protected override Guid GetSiteId()
		{
			// The order is the cache first, then the lookup, then DummySiteId. Guid.Empty is never
			// returned unless one of those sources holds it. A server found through the lookup is
			// stored in the cache, so later calls skip the lookup.
			Guid lSiteId = Guid.Empty;
			
			// Check mMediaServer cache
			if (mMediaServer != null && mMediaServerRefId == mMediaServer.ID)
			{
				lSiteId = mMediaServer.SiteRefId;
			}
			else
			{
				IMediaServer lMediaServer = GetMediaServer();
				if(lMediaServer != null)
				{
					mMediaServer = lMediaServer;
					lSiteId = mMediaServer.SiteRefId;
				}
				else
				{
					lSiteId = DummySiteId;
				}
			}

			return lSiteId;
		}

		/// <summary>
		/// Write rule applied to every property. The Name property is always writable. For an
		/// Agent, first and last name stay writable unless the server type passes IsSX200. Every
		/// other property is writable only when the entity is new or its media server is not
		/// historical.
		/// </summary>
		static private bool DisableRealTimeControls(T aMedia, RuleArgs aArgs)
		{
			if (aArgs.PropertyName == Properties.Name.Name)
			{
				return true;
			}

			if (aMedia is Agent &&
					!MediaSyncUtil.IsSX200(((Agent) (object) aMedia).MediaServerType) &&
					(aArgs.PropertyName == Agent.Properties.FirstName.Name || aArgs.PropertyName == Agent.Properties.LastName.Name))
			{
				return true;
			}

			// A missing server (a null lookup) counts as not historical, so the property stays
			// writable. For example, an existing queue on a historical server gets false here and
			// its fields become read-only. The same queue before its first save gets true.
			return aMedia.IsNew || 
				!(aMedia.GetMediaServerLookupValue() != null && 
				  aMedia.GetMediaServerLookupValue().IsHistorical);
		}

		#region AddBusinessRules

		protected override void AddBusinessRules()
		{
			MediaSyncUtil.AddMediaValidationRules(ValidationRules, this);
		}

		#endregion

		#region Persistence

		#region Insert/Update/Delete Queries

		/// <summary>
		/// Loads the business object's instance variables from the values stored in the <see cref="IQueryResult"/>.
		/// </summary>
		/// <param name="aQueryResult">An instance of <see cref="IQueryResult"/> containing the values to which the instance variables will be set.</param>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			// Fields are assigned directly rather than through the setters. Loading therefore
			// raises no PropertyHasChanged and does not re-run Validate.
			mReporting = aQueryResult.GetField<string>(Properties.Reporting);
			mMediaServerRefId = aQueryResult.GetField<Guid>(Properties.MediaServerRefId);
			mExistsOnMediaServer = aQueryResult.GetField<bool>(Properties.ExistsOnMediaServer);
			mIsActive = aQueryResult.GetField<bool>(Properties.IsActive);
			mIsRealTime = aQueryResult.GetField<bool>(Properties.IsRealTime);
		}

		/// <summary>
		/// Stores any additional parameters into a <see cref="IDictionary{TKey,TValue}"/> containing the database parameter name/value pairs.
		/// </summary>
		/// <param name="aParams">A <see cref="IDictionary{TKey,TValue}"/> of parameter name/value pairs where the key is the parameter name and the value is the value of the parameter.</param>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			// These keys match the ones read in LoadFields, so a value that is saved reads back
			// into the same field.
			AddParamTo(aParams, Properties.Reporting, Reporting);
			AddParamTo(aParams, Properties.MediaServerRefId, MediaServerRefId);
			AddParamTo(aParams, Properties.ExistsOnMediaServer, ExistsOnMediaServer);
			AddParamTo(aParams, Properties.IsActive, IsActive);
			AddParamTo(aParams, Properties.IsRealTime, IsRealTime);
		}

		#endregion

		#region Write Media Data

		/// <summary>
		/// Executes before the actual SqlCommand in the data portal is executed.
		/// </summary>
		/// <param name="aCommand">An instance of <see cref="IDbCommand"/> used to insert/update/delete this object in/from the data source.</param>
		/// <param name="aConnection">An instance of <see cref="IDbConnection"/> used to insert/update/delete this object in/from the data source.</param>
		protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
		{
			base.InsertUpdateQueryPreOp(aCommand, aConnection);

			// The switch is written only for real-time entities. The write happens in the
			// pre-operation, before the database command for the insert or update runs. Entities
			// that are not real-time are saved to the database only.
			if (IsRealTime)
			{
				// The shared controller and this connection are passed on. The cast to T holds
				// because of the generic constraint T : MediaEntity<T>.
				MediaSyncUtil.WriteEntity(mMediaSyncController, (T) this, aConnection, mDbWrapper);
			}
		}

		/// <summary>
		/// Executes before the actual SqlCommand in the data portal is executed.
		/// </summary>
		/// <param name="aCriteria">The <see cref="EntityCriteria"/> of the entity being deleted.</param>
		/// <param name="aCommand">An instance of <see cref="IDbCommand"/> used to insert/update/delete this object in/from the data source.</param>
		protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
		{
			// The removal from the switch is requested whatever the value of IsRealTime. This
			// differs from insert and update, which check that flag.
			MediaSyncUtil.DeleteEntity(mMediaSyncController, aCriteria.Entity);
		}

		#endregion

		#endregion

		/// <summary>
		/// Represents all proprties for this business object class.
		/// </summary>
		public static new class Properties
		{
			#region Declarations
			/// <summary>
			/// Placeholder for empty property defintions.
			/// </summary>
			static private MediaEntity<T> local;
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();
			#endregion
			#region Fields
			/// <summary>
			/// A get/set property for the 'Reporting' field/property.
			/// </summary>
			/// <value>A <see cref="PropertyInfo{T}"/> defining the 'Reporting' field/property.</value>
			public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(MediaEntity<T>), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty) { FieldName = "Reporting", FieldType = typeof(string) });

			/// <summary>
			/// A get/set property for the 'MediaServerRefId' field/property.
			/// </summary>
			/// <value>A <see cref="PropertyInfo{T}"/> defining the 'MediaServerRefId' field/property.</value>
			public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(MediaEntity<T>), new PropertyInfo<Guid>("MediaServerRefId", Resources.MediaServer, Guid.Empty) { FieldName = "FKNode", FieldType = typeof(Guid) });

			/// <summary>
			/// A get/set property for the 'SiteRefId' field/property.
			/// </summary>
			/// <value>A <see cref="PropertyInfo{T}"/> defining the 'SiteRefId' field/property.</value>
			public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(MediaEntity<T>), new PropertyInfo<Guid>("SiteRefId", Resources.MediaServer, Guid.Empty) { FieldName = "", FieldType = typeof(Guid) });

			/// <summary>
			/// A get/set property for the 'ExistsOnMediaServer' field/property.
			/// </summary>
			/// <value>A <see cref="PropertyInfo{T}"/> defining the 'ExistsOnMediaServer' field/property.</value>
			public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(MediaEntity<T>), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });

			/// <summary>
			/// A get/set property for the 'IsActive' field/property.
			/// </summary>
			/// <value>A <see cref="PropertyInfo{T}"/> defining the 'IsActive' field/property.</value>
			public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(MediaEntity<T>), new PropertyInfo<bool>("IsActive", Resources.IsActive, false) { FieldName = "isActive", FieldType = typeof(bool) });

			/// <summary>
			/// A get/set property for the 'IsRealTime' field/property.
			/// </summary>
			/// <value>A <see cref="PropertyInfo{T}"/> defining the 'IsRealTime' field/property.</value>
			public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(MediaEntity<T>), new PropertyInfo<bool>("IsRealTime", Resources.IsRealtime, false) { FieldName = "IsRealTime", FieldType = typeof(bool) });

			/// <summary>
			/// These linked properties join this entity's FKNode column to Pkey in
			/// tblEnterpriseConfig_Node to get the server's name and node type.
			/// </summary>
			public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(MediaEntity<T>), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", Resources.Name) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
			public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(MediaEntity<T>), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.Unknown) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType") { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
			public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(MediaEntity<T>), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
			public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(MediaEntity<T>), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(MediaEntity<T>), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(MediaEntity<T>), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
			public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(MediaEntity<T>), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });
			public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(MediaEntity<T>), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
			#endregion

			/// <summary>
			/// Gets an empty instance used to reach the registered property definitions.
			/// </summary>
			private static MediaEntity<T> Local
			{
				get
				{
					if (local == null)
					{
						lock (sync)
						{
							local = (MediaEntity<T>)Empty;
						}
					}

					return local;
				}
			}

			/// <summary>
			/// Ensures that the static property definitions are registered.
			/// </summary>
			internal static void Initialize()
			{
				// These self-assignments have no effect on the values. They touch the static
				// fields so that the nested class's static initializers run and every
				// RegisterProperty call above has executed.
				Name.FieldName = Name.FieldName;
				ID.FieldName = ID.FieldName;
			}

			/// <summary>
			/// Gets the propertyinfo object by its name.
			/// </summary>
			/// <remarks>This method allows collection or service code to access a property without directly
			/// referencing its static metadata. For performance reasons, collections implementing IBusinessListMetaInfo
			/// will want to bypass these methods and opt to directly access the static metadata.</remarks>
			public static IPropertyInfo GetBy(string propertyName)
			{
				// The dictionary indexer throws KeyNotFoundException when the property name is not
				// registered.
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Gets a list of all of the properties.
			/// </summary>
			/// <returns><see cref="IDictionary{T,T}"/> keyed by property name and valued by <see cref="IPropertyInfo"/>.</returns>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				// The dictionary is built once, under the lock, from the registered properties of
				// an empty instance. Every caller then receives that same dictionary instance.
				lock (lLookupSync)
				{
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
					}

					return mPropInfoLookup;
				}
			}		
		}
	}
}
