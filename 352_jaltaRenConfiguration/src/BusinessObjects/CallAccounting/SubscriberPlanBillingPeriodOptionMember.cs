/*
 * Represents one member row linking a subscriber plan to a billing period option: an editable
 * child entity holding two Guid foreign keys, plus a collection of such entities. The static
 * constructor first points the base Entity's Name and ID descriptors at this entity's columns,
 * then registers the entity table. Property descriptors and metadata attributes tie each key to a
 * join table through a linked descriptor. LoadFields reads both keys from a query result, and
 * AdditionalParams emits the same two keys as parameters, so reads and parameter output cover the
 * same pair. The collection reuses the entity's registered table name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	#region BusinessObject

	/// <summary>
	/// jaltaRen.Configuration.BusinessObjects.CallAccounting.SubscriberPlanBillingPeriodOptionMember (Editable ChildBusinessObject).<br/>
	/// This is a generated <see cref="SubscriberPlanBillingPeriodOptionMember"/> business object.
	/// This class is an item of <see cref="SubscriberPlanBillingPeriodOptionMemberCollection"/> collection.
	/// </summary>
	[Serializable]
	public class SubscriberPlanBillingPeriodOptionMember : Entity<SubscriberPlanBillingPeriodOptionMember>{
	
		/// <summary>
		/// Holds the registered property descriptors and a name-to-descriptor lookup that is built
		/// on first use; each descriptor carries its column name in FieldName, and the two key
		/// descriptors also carry a LinkedProperty naming the join table and the columns it joins
		/// on.
		/// </summary>
		public static class Properties { 
			/// <summary>
			/// Instance created on first use of Local, only so GetAll can reach its FieldManager.
			/// </summary>
			private static SubscriberPlanBillingPeriodOptionMember local = null; 
			/// <summary>
			/// Name-keyed lookup; it stays null until the first GetAll call fills it.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup; 
			/// <summary>
			/// Lock for creating Local. GetAll takes lLookupSync first and then this lock through
			/// Local, always in that order, because Local is private and only GetAll reaches it.
			/// </summary>
			private static object sync = new object(); 
			private static object lLookupSync = new object(); 
		
       		/// <summary>
       		/// Bound to the FKOption column; the linked descriptor joins the entity table's Pkey to
       		/// FKOption in the join table.
       		/// </summary>
       		public static PropertyInfo<System.Guid> BillingPeriodOptionRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.Guid>("BillingPeriodOptionRefId", "BillingPeriodOptionRefId") {FieldName = "FKOption", FieldType=typeof(System.Guid), LinkedProperty = new PropertyInfo<System.Guid>("FKOption", "BillingPeriodOptionRefId") {FieldName = "FKOption", FieldType=typeof(System.Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKOption"}});
       		/// <summary>
       		/// Bound to FKSubscriberPlan; its linked descriptor uses the same join table and the
       		/// same Pkey-to-FKOption join as BillingPeriodOptionRefId and differs only in the
       		/// column it names.
       		/// </summary>
       		public static PropertyInfo<System.Guid> SubscriberPlanRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.Guid>("SubscriberPlanRefId", "SubscriberPlanRefId") {FieldName = "FKSubscriberPlan", FieldType=typeof(System.Guid), LinkedProperty = new PropertyInfo<System.Guid>("FKSubscriberPlan", "SubscriberPlanRefId") {FieldName = "FKSubscriberPlan", FieldType=typeof(System.Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKOption"}});
			/// <summary>
			/// Primary key, stored in the Pkey column; Initialize copies this column name onto the
			/// base ID descriptor.
			/// </summary>
			public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.Guid>("ID", "ID") {FieldName = "Pkey", FieldType=typeof(System.Guid)});
			/// <summary>
			/// Display names for Name and the audit fields come from the resource file, and the
			/// string descriptors default to an empty string rather than null.
			/// </summary>
			public static PropertyInfo<System.String> Name = RegisterProperty<System.String>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty) {FieldName = "Name", FieldType=typeof(string)});
			/// <summary>
			/// The audit timestamps map to CreatedOn and ModifiedOn, which differ from the property
			/// names, so query-building code must use FieldName rather than the property name.
			/// </summary>
			public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created) {FieldName = "CreatedOn", FieldType=typeof(System.DateTime)});
			public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified) {FieldName = "ModifiedOn", FieldType=typeof(System.DateTime)});
			public static PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) {FieldName = "CreatedBy", FieldType=typeof(string)});
			public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) {FieldName = "ModifiedBy", FieldType=typeof(string)});
		    /// <summary>
		    /// Registered with a resource display name, but neither LoadFields nor AdditionalParams
		    /// touches it.
		    /// </summary>
		    public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanBillingPeriodOptionMember), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId) {FieldName = "", FieldType=typeof(Guid)});
		    
            /// <summary>
            /// Creates the instance under the sync lock the first time it is read and returns the
            /// same instance afterwards.
            /// </summary>
            private static SubscriberPlanBillingPeriodOptionMember Local { get { if ((object)local == null) {lock (sync) {local = new SubscriberPlanBillingPeriodOptionMember();}} return local; } } 
	
			/// <summary>
			/// Points the base Entity's Name and ID descriptors at this entity's Name and Pkey
			/// columns, so base code using those two properties hits the right columns; the static
			/// constructor calls this before it sets the table name.
			/// </summary>
			internal static void Initialize() {
			    Entity<SubscriberPlanBillingPeriodOptionMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<SubscriberPlanBillingPeriodOptionMember>.Properties.ID.FieldName = ID.FieldName;
			}
			
			/// <summary>
			/// Looks the descriptor up by property name, not by column name; for example,
			/// GetBy("BillingPeriodOptionRefId") returns the descriptor for the FKOption column. An
			/// unknown name makes the Dictionary indexer throw KeyNotFoundException.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName){
				return GetAll()[propertyName]; 
			}
			
		    /// <summary>
		    /// Fills the lookup once, under lLookupSync, from the properties registered with the
		    /// FieldManager, keyed by each descriptor's Name; if a name repeats, the last
		    /// descriptor wins. Every call returns the same dictionary instance, so a change made
		    /// by one caller is seen by all.
		    /// </summary>
		    public static IDictionary<string, IPropertyInfo> GetAll() {
				lock (lLookupSync) { if (mPropInfoLookup == null) { mPropInfoLookup = new Dictionary<string, IPropertyInfo>(); Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; }); } } return mPropInfoLookup;
			}
		}
		
		
		#region Constants
	
		/// <summary>
		/// Join table named by the linked descriptors and the LinkPropertyMetadata attributes; it
		/// is distinct from the entity table registered in the static constructor.
		/// </summary>
		private const string cJoinTableName = "tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members";
		
		#endregion
		
		#region Business Properties and Methods
		
		//declare members
		private System.Guid mBillingPeriodOptionRefId;
		/// <summary>
		/// Backing fields for the two keys. LoadFields assigns them directly, so loading does not
		/// pass through the property setters.
		/// </summary>
		private System.Guid mSubscriberPlanRefId;
			
		#region business property bindings
		/// <summary>
		/// Data binds BillingPeriodOptionRefId to FKOption
		/// </summary>
		[PropertyMetadata("FKOption")]
		[LinkPropertyMetadata("FKOption", cJoinTableName, "FKOption", "Pkey")]
		public System.Guid BillingPeriodOptionRefId
		{
			get { return mBillingPeriodOptionRefId; }
			// Routes the change through the base SetPropertyValue together with the registered
			// descriptor, rather than writing the field directly.
			set{ SetPropertyValue(ref mBillingPeriodOptionRefId, value, Properties.BillingPeriodOptionRefId); }
		}
		/// <summary>
		/// Data binds SubscriberPlanRefId to FKSubscriberPlan
		/// </summary>
		[PropertyMetadata("FKSubscriberPlan")]
		[LinkPropertyMetadata("FKSubscriberPlan", cJoinTableName, "FKOption", "Pkey")]
		public System.Guid SubscriberPlanRefId
		{
			get { return mSubscriberPlanRefId; }
			// Follows the same setter pattern as BillingPeriodOptionRefId, keyed by the
			// SubscriberPlanRefId descriptor.
			set{ SetPropertyValue(ref mSubscriberPlanRefId, value, Properties.SubscriberPlanRefId); }
		}
		
		#endregion
		
		#region Id Value Properties
	
		#endregion
		
		#region object method
		
		/// <summary>
		/// Returns an empty array, not null, so callers that iterate the result simply see zero
		/// values.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[0];
		}
		
		/// <summary>
		/// Reads only the two keys, each through its descriptor, so the column names come from
		/// FieldName: FKOption and FKSubscriberPlan.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mBillingPeriodOptionRefId = aQueryResult.GetField<System.Guid>(Properties.BillingPeriodOptionRefId);
			mSubscriberPlanRefId = aQueryResult.GetField<System.Guid>(Properties.SubscriberPlanRefId);
		}
		
		/// <summary>
		/// Adds the two keys under their descriptors, in the same order as LoadFields, so the
		/// parameters name exactly the properties that LoadFields reads.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.BillingPeriodOptionRefId, BillingPeriodOptionRefId);
			AddParamTo(aParams, Properties.SubscriberPlanRefId, SubscriberPlanRefId);
		}
		
		#endregion
		
		#endregion
		
		#region Factory Methods
	
		#region constructors
		
		#region declarations
		#endregion
		
		#region initializer
		
		/// <summary>
		/// Runs once for the type before first use. Initialize sets the base Name and ID columns,
		/// then the entity table is registered.
		/// </summary>
		static SubscriberPlanBillingPeriodOptionMember()
		{
			SubscriberPlanBillingPeriodOptionMember.Properties.Initialize();
			// Registers the entity table here, not the join table; the collection's TableName
			// returns this value.
			Entity<SubscriberPlanBillingPeriodOptionMember>.SetTableName("tblConfig_CA_BillingPeriodOption");
		}
	
		#endregion
		
		#endregion
		
		/// <summary>
		/// Internal and parameterless, so code outside the assembly gets instances from the
		/// query-result constructor or through the collection.
		/// </summary>
		internal SubscriberPlanBillingPeriodOptionMember()
		{ 
			/* require use of factory method */ 
		}
		
		/// <summary>
		/// Passes the key straight to the base constructor, which takes it as the entity's id.
		/// </summary>
		internal SubscriberPlanBillingPeriodOptionMember(System.Guid id) : base(id) {}
		
		/// <summary>
		/// Public so that loading code can build an item from a query result; aIsChild is passed
		/// through unchanged.
		/// </summary>
		public SubscriberPlanBillingPeriodOptionMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) {}
	
		#endregion
	}
	#endregion
}
#region Data Collections

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	#region SubscriberPlanBillingPeriodOptionMemberCollection

	/// <summary>
	/// SubscriberPlanBillingPeriodOptionMemberCollection (Editable Child Data Collection).<br/>
	/// This is a generated <see cref="SubscriberPlanBillingPeriodOptionMemberCollection"/> business object.
	/// This class is a collection of <see cref="SubscriberPlanBillingPeriodOptionMember"/> business objects.
	/// </summary>
	[Serializable]
	public class SubscriberPlanBillingPeriodOptionMemberCollection : EntityCollection<SubscriberPlanBillingPeriodOptionMemberCollection, SubscriberPlanBillingPeriodOptionMember>
	{

	    #region Factory Methods
		
		/// <summary>
		/// Creates an empty collection, to which new members can be added.
		/// </summary>
		public SubscriberPlanBillingPeriodOptionMemberCollection()
		{
		}
		
		/// <summary>
		/// Private; code in the assembly goes through Get, and the reader is handed unchanged to
		/// the base constructor.
		/// </summary>
		private SubscriberPlanBillingPeriodOptionMemberCollection(IDataReader aDataReader) : base(aDataReader)
		{
			/* require use of factory method */
		}
		
		/// <summary>
		/// Factory that wraps the private reader constructor.
		/// </summary>
		internal static SubscriberPlanBillingPeriodOptionMemberCollection Get(IDataReader aDataReader)
		{
			return new SubscriberPlanBillingPeriodOptionMemberCollection(aDataReader);
		}
		
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// Returns the table registered for the member entity, so the collection and its items
		/// always name the same table.
		/// </summary>
		protected override string TableName
		{
			get { return Entity<SubscriberPlanBillingPeriodOptionMember>.TableName; }
		}
	
		#endregion
	}
	#endregion
}

#endregion

#region Support Code

namespace jaltaRen.Configuration.BusinessObjects.Properties {
}

#endregion
