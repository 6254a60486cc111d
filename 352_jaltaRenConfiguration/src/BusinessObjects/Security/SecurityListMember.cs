/*
 * Maps rows of the vw_SecurityListMembers view onto a CSLA entity. A nested static Properties
 * class registers each property with its column name and default. The static constructor wires up
 * those registrations and the enum-to-int conversions before any instance exists. Instances fill
 * their backing fields from a query result or through the property setters. The Reporting string
 * is also read as a number and, depending on ListType, becomes a monitor type or a report type.
 * When saving, the list and member keys and the two enum values, as ints, are added as parameters.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Security
{
	/// <summary>
	/// Represents both a lookup key pair and contains a Type of
	/// lookup that then describes the lookup key pair.  Used
	/// to determine how to further populate list member-type fields
	/// such as queues or Skill Groups
	/// </summary>
	[Serializable]
	public class SecurityListMember : Entity<SecurityListMember>
	{
		#region Constructors/(Finalizer)
		/// <summary>
		/// Default constructor.
		/// </summary>
		private SecurityListMember()
		{
			// Default ctor.
		}
		
		/// <summary>
		/// Static constructor.
		/// </summary>
		static SecurityListMember()
		{	
			// Names the view this entity type reads from; SecurityListMemberCollection also takes
			// its TableName from here.
			Entity<SecurityListMember>.SetTableName("vw_SecurityListMembers");
			// The entity type itself carries no device; a member's device kind is held per
			// instance in MemberType.
			SecurityListMember.mDeviceType = DeviceTypes.NoDevice;
			// Touching Properties runs its static constructor first, so every PropertyInfo is
			// registered before Initialize copies the Name and ID column names.
			SecurityListMember.Properties.Initialize();
			jaltaRen.Configuration.BusinessObjects.Util.PropertyConverter converter = jaltaRen.Configuration.BusinessObjects.Util.PropertyConverter.GetInstance();
			// Registers a plain cast pair for each enum-typed property. MemberType and ListType
			// are stored in int columns, so a stored 3 becomes (DeviceTypes)3 and converts back to
			// 3.
			converter.Register<DeviceTypes, int>(SecurityListMember.Properties.MemberType, (DeviceTypes aType) => (int)aType, (int aInt) => (DeviceTypes)aInt);
			converter.Register<SecurityListType, int>(SecurityListMember.Properties.ListType, (SecurityListType aType) => (int)aType, (int aInt) => (SecurityListType)aInt);
		}
		/// <summary>
		/// Private field.
		/// </summary>
		ReportIndentifiers mReportID = ReportIndentifiers.none;
		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="id">Primary key ID.</param>
		internal SecurityListMember(System.Guid id) : base(id)
		{
		}
		/// <summary>
		/// Constructor that allows the SecurityListMember to
		/// be constructed from an IQueryResult.
		/// </summary>
		/// <param name="aResult">The query result to use to initialize state of this object.</param>
		/// <param name="aIsChild">A Child or a Root/Base Object.</param>
		public SecurityListMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
		{
	      // Nothing to do here
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// Holds one registered PropertyInfo per property, each carrying its display name, default
		/// and view column (FieldName), plus a name lookup that is built lazily.
		/// </summary>
		public static class Properties
		{
			/// <summary>
			/// The instance is built with the private constructor only so GetAll can reach a
			/// FieldManager. sync guards its creation and lLookupSync guards the name lookup.
			/// </summary>
			private static SecurityListMember local;
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();

			public static PropertyInfo<System.Guid> ListRefId;
			public static PropertyInfo<System.Guid> ListMemberRefId;
			public static PropertyInfo<SecurityListType> ListType;
			public static PropertyInfo<DeviceTypes> MemberType;
			public static PropertyInfo<string> Reporting;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<string> MediaServerName;
			public static PropertyInfo<SecurityRealTimeMonitorType> MonitorType;
			public static PropertyInfo<ReportIndentifiers> ReportType;
			public static PropertyInfo<string> Display;
			public static PropertyInfo<System.Guid> ID;
			public static PropertyInfo<DateTime> Created;
			public static PropertyInfo<DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<System.Guid> SiteRefId;

			/// <summary>
			/// Creates the helper instance on first use; it is private to this class and used only
			/// by GetAll.
			/// </summary>
			private static SecurityListMember Local {
				get {
					if (local == null) {
						lock (sync) {
							local = new SecurityListMember();
						}
					}
					return local;
				}
			}

			/// <summary>
			/// Copies this view's column names, "Name" and "Pkey", onto the matching generic Entity
			/// properties. This must run after the registrations in the static constructor below,
			/// which the call order in the outer static constructor ensures.
			/// </summary>
			internal static void Initialize()
			{
				Entity<SecurityListMember>.Properties.Name.FieldName = Name.FieldName;
				Entity<SecurityListMember>.Properties.ID.FieldName = ID.FieldName;
			}

			static Properties()
			{
				// Each registration binds a property to its column: ListRefId to FKListKey,
				// ListMemberRefId to FKMemberKey, MemberType to FKLookupKey, ID to Pkey, and
				// Created and LastModified to CreatedOn and ModifiedOn.
				ListRefId = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(SecurityListMember), new PropertyInfo<System.Guid>("ListRefId", "ListRefId", default(System.Guid), RelationshipTypes.Child) { FieldName = "FKListKey", FieldType = typeof(System.Guid) });
				ListMemberRefId = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(SecurityListMember), new PropertyInfo<System.Guid>("ListMemberRefId", "ListMemberRefId", default(System.Guid), RelationshipTypes.Child) { FieldName = "FKMemberKey", FieldType = typeof(System.Guid) });
				// ListType and MemberType default to Unknown and NoDevice and are stored as int
				// columns, matching the int casts in AdditionalParams.
				ListType = Csla.Core.BusinessBase.RegisterProperty<SecurityListType>(typeof(SecurityListMember), new PropertyInfo<SecurityListType>("ListType", "ListType", SecurityListType.Unknown, RelationshipTypes.Child) { FieldName = "ListType", FieldType = typeof(int) });
				MemberType = Csla.Core.BusinessBase.RegisterProperty<DeviceTypes>(typeof(SecurityListMember), new PropertyInfo<DeviceTypes>("MemberType", "MemberType", DeviceTypes.NoDevice, RelationshipTypes.Child) { FieldName = "FKLookupKey", FieldType = typeof(int) });
				Reporting = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SecurityListMember), new PropertyInfo<string>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting, string.Empty, RelationshipTypes.Child) { FieldName = "Reporting", FieldType = typeof(string) });
				Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SecurityListMember), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
				MediaServerName = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SecurityListMember), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.Child) { FieldName = "MediaServerName", FieldType = typeof(string) });
				// MonitorType, ReportType, Display and SiteRefId register an empty FieldName.
				// LoadFields reads none of them; MonitorType and ReportType are derived from
				// Reporting instead.
				MonitorType = Csla.Core.BusinessBase.RegisterProperty<SecurityRealTimeMonitorType>(typeof(SecurityListMember), new PropertyInfo<SecurityRealTimeMonitorType>("MonitorType", "", SecurityRealTimeMonitorType.Unknown, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(SecurityRealTimeMonitorType) });
				ReportType = Csla.Core.BusinessBase.RegisterProperty<ReportIndentifiers>(typeof(SecurityListMember), new PropertyInfo<ReportIndentifiers>("ReportType", "", default(ReportIndentifiers), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(ReportIndentifiers) });
				Display = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SecurityListMember), new PropertyInfo<string>("Display", "", string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
				ID = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(SecurityListMember), new PropertyInfo<System.Guid>("ID", "ID", default(System.Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
				Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(SecurityListMember), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
				LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(SecurityListMember), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
				CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SecurityListMember), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
				LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(SecurityListMember), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
				SiteRefId = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(SecurityListMember), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(System.Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(System.Guid) });
			}

			/// <summary>
			/// Looks up a property by name, such as "ListRefId"; an unknown name throws
			/// KeyNotFoundException from the dictionary indexer.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// Builds the name-to-info dictionary once, under lLookupSync, from the FieldManager of
			/// the Local instance. Later calls return that same dictionary, so any change a caller
			/// makes is seen by all later callers.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync) {
					if (mPropInfoLookup == null) {
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						Local.FieldManager.GetRegisteredProperties().ForEach((IPropertyInfo aInfo) => {
							mPropInfoLookup[aInfo.Name] = aInfo;
						});
					}
				}
				return mPropInfoLookup;
			}
		}
		/// <summary>
		/// The public setters write through SetPropertyValue with their registered PropertyInfo.
		/// The getters return the backing fields, which LoadFields also fills directly.
		/// </summary>
		[PropertyMetadata("FKListKey")]
		public System.Guid ListRefId {
			get { return mListRefId; }
			set { this.SetPropertyValue(ref this.mListRefId, value, Properties.ListRefId); }
		}

		[PropertyMetadata("FKMemberKey")]
		public System.Guid ListMemberRefId {
			get { return mListMemberRefId; }
			set { this.SetPropertyValue(ref this.mListMemberRefId, value, Properties.ListMemberRefId); }
		}

		[PropertyMetadata("ListType", FieldType = typeof(Int32), DefaultValue = "jaltaRen.Configuration.BusinessObjects.Security.SecurityListType.Unknown")]
		public SecurityListType ListType {
			get { return mListType; }
			set { this.SetPropertyValue(ref this.mListType, value, Properties.ListType); }
		}
		
		[PropertyMetadata("FKLookupKey", FieldType = typeof(Int32), DefaultValue = "jaltaRen.Lookup.DeviceTypes.NoDevice")]
		public DeviceTypes MemberType {
			get { return mListMemberDeviceType; }
			set { this.SetPropertyValue(ref this.mListMemberDeviceType, value, Properties.MemberType); }
		}
		
		/// <summary>
		/// After storing the value, the setter reparses it according to the current ListType. For a
		/// MonitorList, "2" sets MonitorType to (SecurityRealTimeMonitorType)2; for a ReportList it
		/// sets the report id; other list types leave both unchanged. ListType must therefore be
		/// set before Reporting, because changing ListType later does not re-derive either value.
		/// </summary>
		[PropertyMetadata("Reporting")]
		public string Reporting {
			get { return mReporting; }
			set { this.SetPropertyValue(ref this.mReporting, value, Properties.Reporting);
				if(ListType == jaltaRen.Configuration.BusinessObjects.Security.SecurityListType.MonitorList) {
				  MonitorType = DiscoverMonitorType(mReporting);
				 } else if(ListType == jaltaRen.Configuration.BusinessObjects.Security.SecurityListType.ReportList) {
				  mReportID = DiscoverReportType(mReporting);
				 }
			}
		}
		
		[PropertyMetadata("Name")]
		public override string Name {
			get { return mName; }
			set { this.SetPropertyValue(ref this.mName, value, Properties.Name); }
		}

		[PropertyMetadata("MediaServerName")]
		public string MediaServerName {
			get { return mMediaServerName; }
			set { this.SetPropertyValue(ref this.mMediaServerName, value, Properties.MediaServerName); }
		}

		/// <summary>
		/// MonitorType, ReportType and Display assign their fields directly, without going through
		/// SetPropertyValue.
		/// </summary>
		[PropertyMetadata("")]
		public SecurityRealTimeMonitorType MonitorType {
			get { return mMonitorType; }
			set { mMonitorType = value; }
		}

		[PropertyMetadata("")]
		public ReportIndentifiers ReportType {
			get { return mReportID; }
			set { mReportID = value; }
		}

		[PropertyMetadata("")]
		public string Display {
			get { return mDisplayValue; }
			set { mDisplayValue = value; }
		}

		/// <summary>
		/// LoadFields writes these fields straight from the query result without going through the
		/// setters.
		/// </summary>
		private System.Guid mListRefId;
		private System.Guid mListMemberRefId;
		private DeviceTypes mListMemberDeviceType;
		private string mDisplayValue;
		private string mMediaServerName;
		private string mReporting;
		private string mName;
		private SecurityListType mListType;
		private SecurityRealTimeMonitorType mMonitorType;
		#endregion
		
		#region Helper methods
		/// <summary>
		/// Loads the strongly-typed instance fields from the query result.
		/// </summary>
		/// <param name="aQueryResult">The result to be loaded from.</param>
		protected override void LoadFields(IQueryResult aQueryResult)
		{			
			// Reads each mapped column straight into its field. mReporting and mListType are
			// loaded before the derivation at the end because it needs both.
			mListMemberRefId = aQueryResult.GetField<System.Guid>(Properties.ListMemberRefId);
			mListRefId = aQueryResult.GetField<System.Guid>(Properties.ListRefId);
			mReporting = aQueryResult.GetField<string>(Properties.Reporting);
			mName = aQueryResult.GetField<string>(Properties.Name);
			mListMemberDeviceType = aQueryResult.GetField<DeviceTypes>(Properties.MemberType);
			// A null MediaServerName column becomes an empty string, matching the property's
			// registered default. The column is read twice, once for the check and once for the
			// value.
			mMediaServerName = aQueryResult.GetField<string>(Properties.MediaServerName) != null ? aQueryResult.GetField<string>(Properties.MediaServerName) : String.Empty;
			mListType = aQueryResult.GetField<SecurityListType>(Properties.ListType);
			// Derivation here goes through the plain MonitorType and ReportType setters, not the
			// Reporting setter. For example, a ReportList row with Reporting "7" gets ReportType
			// (ReportIndentifiers)7.
			if (mListType == jaltaRen.Configuration.BusinessObjects.Security.SecurityListType.MonitorList) {
				MonitorType = DiscoverMonitorType(mReporting);
			} else if (mListType == jaltaRen.Configuration.BusinessObjects.Security.SecurityListType.ReportList) {
				ReportType = DiscoverReportType(mReporting);
			}
		}

		/// <summary>A row of a view has no unique value of its own: no constraint values are supplied.</summary>
		protected override string[] ConstraintValues()
		{
		    return new string[0];
		}

		/// <summary>
		/// Adds all SecurityListMember-specific fields to the parameter dictionary.
		/// </summary>
		/// <param name="aParams">Dictionary of key pair values to add to.</param>
		protected override void AdditionalParams(System.Collections.Generic.IDictionary<string, object> aParams)
		{
			// Only the two keys and the two enums are added here. The enums are cast to int so
			// they match the int FieldType registered for their columns.
			AddParamTo(aParams, Properties.ListMemberRefId, this.ListMemberRefId);
			AddParamTo(aParams, Properties.ListRefId, this.ListRefId);
			AddParamTo(aParams, Properties.MemberType, (int)mListMemberDeviceType);
			AddParamTo(aParams, Properties.ListType, (int)mListType);
		}

		/// <summary>
		/// TryParse sets result to 0 when parsing fails, so null, "" or "abc" give
		/// (ReportIndentifiers)0, while "12" gives 12 whether or not the enum defines that value.
		/// </summary>
		ReportIndentifiers DiscoverReportType(string value)
		{
			int result = 0;
			Int32.TryParse(value, out result);
			return (ReportIndentifiers)result;
		}

		/// <summary>
		/// Parses the same way as DiscoverReportType: text that does not parse maps to 0, and any
		/// parsed number is cast as it stands.
		/// </summary>
		SecurityRealTimeMonitorType DiscoverMonitorType(string value)
		{
			int result = 0;
			Int32.TryParse(value, out result);
			return (SecurityRealTimeMonitorType)result;
		}
		#endregion
	} // SecurityListMember
} // jaltaRen.Configuration.BusinessObjects.Security
