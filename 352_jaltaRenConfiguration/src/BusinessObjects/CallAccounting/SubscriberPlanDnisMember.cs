/*
 * Represents one member row linking a subscriber plan to a DNIS entry, with a rate and a call type
 * attached: an editable child entity holding four Guid foreign keys, plus a collection of such
 * entities. The static constructor points the base Entity's Name and ID descriptors at this
 * entity's columns, then registers the entity table. Only the plan and DNIS keys carry linked
 * descriptors into the join table; the rate and call type keys are plain columns. LoadFields reads
 * all four keys and AdditionalParams emits the same four as parameters, in matching order, and the
 * collection reuses the entity's registered table name.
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
	/// jaltaRen.Configuration.BusinessObjects.CallAccounting.SubscriberPlanDnisMember (Editable ChildBusinessObject).<br/>
	/// This is a generated <see cref="SubscriberPlanDnisMember"/> business object.
	/// This class is an item of <see cref="SubscriberPlanDnisMemberCollection"/> collection.
	/// </summary>
	[Serializable]
	public class SubscriberPlanDnisMember : Entity<SubscriberPlanDnisMember>{
	
		/// <summary>
		/// Holds this entity's registered descriptors, whose FieldName gives the column, and a
		/// name-keyed lookup built the first time GetAll runs.
		/// </summary>
		public static class Properties { 
			/// <summary>
			/// Instance that exists only so GetAll can read the registered properties from its
			/// FieldManager.
			/// </summary>
			private static SubscriberPlanDnisMember local = null; 
			/// <summary>
			/// Stays null until GetAll fills it, then holds the same dictionary for every later
			/// call.
			/// </summary>
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup; 
			/// <summary>
			/// Guards creation of Local. GetAll takes lLookupSync first and then this lock through
			/// Local, always in that order, since only GetAll reaches Local.
			/// </summary>
			private static object sync = new object(); 
			private static object lLookupSync = new object(); 
		
       		/// <summary>
       		/// Bound to FKSubscriber; the linked descriptor joins the entity table's Pkey to FKDNIS
       		/// in the join table.
       		/// </summary>
       		public static PropertyInfo<System.Guid> SubscriberPlanRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.Guid>("SubscriberPlanRefId", "SubscriberPlanRefId") {FieldName = "FKSubscriber", FieldType=typeof(System.Guid), LinkedProperty = new PropertyInfo<System.Guid>("FKSubscriber", "SubscriberPlanRefId") {FieldName = "FKSubscriber", FieldType=typeof(System.Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKDNIS"}});
       		/// <summary>
       		/// Bound to FKDNIS, using the same join table and the same Pkey-to-FKDNIS join as the
       		/// plan key.
       		/// </summary>
       		public static PropertyInfo<System.Guid> DnisRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.Guid>("DnisRefId", "DnisRefId") {FieldName = "FKDNIS", FieldType=typeof(System.Guid), LinkedProperty = new PropertyInfo<System.Guid>("FKDNIS", "DnisRefId") {FieldName = "FKDNIS", FieldType=typeof(System.Guid), SecondaryTableName = cJoinTableName, PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKDNIS"}});
		    /// <summary>
		    /// Plain column descriptor for FKRate with no linked descriptor, so no join-table
		    /// information travels with it.
		    /// </summary>
		    public static PropertyInfo<System.Guid> RateRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.Guid>("RateRefId", "RateRefId") {FieldName = "FKRate", FieldType=typeof(Guid)});
		    /// <summary>
		    /// Plain column descriptor for FKCallType, also without a linked descriptor.
		    /// </summary>
		    public static PropertyInfo<System.Guid> CallTypeRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.Guid>("CallTypeRefId", "CallTypeRefId") {FieldName = "FKCallType", FieldType=typeof(Guid)});
			/// <summary>
			/// Primary key in the Pkey column; Initialize copies this column name to the base ID
			/// descriptor.
			/// </summary>
			public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.Guid>("ID", "ID") {FieldName = "Pkey", FieldType=typeof(System.Guid)});
			/// <summary>
			/// Name and the audit strings take their display names from resources and default to an
			/// empty string rather than null.
			/// </summary>
			public static PropertyInfo<System.String> Name = RegisterProperty<System.String>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty) {FieldName = "Name", FieldType=typeof(string)});
			/// <summary>
			/// The timestamp properties map to CreatedOn and ModifiedOn, so SQL must use FieldName,
			/// not the property name.
			/// </summary>
			public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created) {FieldName = "CreatedOn", FieldType=typeof(System.DateTime)});
			public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified) {FieldName = "ModifiedOn", FieldType=typeof(System.DateTime)});
			public static PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) {FieldName = "CreatedBy", FieldType=typeof(string)});
			public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) {FieldName = "ModifiedBy", FieldType=typeof(string)});
		    /// <summary>
		    /// Registered with a resource display name, but LoadFields and AdditionalParams both
		    /// leave it out.
		    /// </summary>
		    public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(SubscriberPlanDnisMember), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId) {FieldName = "", FieldType=typeof(Guid)});
		    
            /// <summary>
            /// Creates the instance under the sync lock on first read; later reads return the same
            /// object.
            /// </summary>
            private static SubscriberPlanDnisMember Local { get { if ((object)local == null) {lock (sync) {local = new SubscriberPlanDnisMember();}} return local; } } 
	
			/// <summary>
			/// Copies the Name and Pkey column names onto the base Entity descriptors, so base code
			/// using Name and ID addresses this table's columns; the static constructor calls this
			/// before it sets the table name.
			/// </summary>
			internal static void Initialize() {
			    Entity<SubscriberPlanDnisMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<SubscriberPlanDnisMember>.Properties.ID.FieldName = ID.FieldName;
			}
			
			/// <summary>
			/// Takes a property name, not a column name; for example, GetBy("DnisRefId") yields the
			/// FKDNIS descriptor. An unknown name throws KeyNotFoundException from the Dictionary
			/// indexer.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName){
				return GetAll()[propertyName]; 
			}
			
		    /// <summary>
		    /// Builds the lookup once, under lLookupSync, from the FieldManager's registered
		    /// properties keyed by Name; a repeated name keeps the last descriptor. The same
		    /// dictionary instance is returned to every caller.
		    /// </summary>
		    public static IDictionary<string, IPropertyInfo> GetAll() {
				lock (lLookupSync) { if (mPropInfoLookup == null) { mPropInfoLookup = new Dictionary<string, IPropertyInfo>(); Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; }); } } return mPropInfoLookup;
			}
		}
		
		
		#region Constants
	
		/// <summary>
		/// Join table named by the linked descriptors and the LinkPropertyMetadata attributes; it
		/// differs from the entity table registered in the static constructor.
		/// </summary>
		private const string cJoinTableName = "tblConfig_CA_SubscriberPlanDNISRates";
		
		#endregion
		
		#region Business Properties and Methods
		
		//declare members
		private System.Guid mSubscriberPlanRefId;
		/// <summary>
		/// LoadFields writes these backing fields directly, so loading bypasses the setters and
		/// their change notifications.
		/// </summary>
		private System.Guid mDnisRefId;
		private System.Guid mCallTypeRefId;
		private System.Guid mRateRefId;
			
		#region business property bindings
		/// <summary>
		/// Data binds SubscriberPlanRefId to FKSubscriber
		/// </summary>
		[PropertyMetadata("FKSubscriber")]
		[LinkPropertyMetadata("FKSubscriber", cJoinTableName, "FKDNIS", "Pkey")]
		public System.Guid SubscriberPlanRefId
		{
			get { return mSubscriberPlanRefId; }
			// Routes the change through the base SetPropertyValue with the registered descriptor.
			set{ SetPropertyValue(ref mSubscriberPlanRefId, value, Properties.SubscriberPlanRefId); }
		}
		/// <summary>
		/// Data binds DnisRefId to FKDNIS
		/// </summary>
		[PropertyMetadata("FKDNIS")]
		[LinkPropertyMetadata("FKDNIS", cJoinTableName, "FKDNIS", "Pkey")]
		public System.Guid DnisRefId
		{
			get { return mDnisRefId; }
			// Uses the same SetPropertyValue pattern as SubscriberPlanRefId, keyed by the
			// DnisRefId descriptor.
			set{ SetPropertyValue(ref mDnisRefId, value, Properties.DnisRefId); }
		}
		/// <summary>
		/// Data binds RateRefId to FKRate
		/// </summary>
		[PropertyMetadata("FKRate")]
		public System.Guid RateRefId
		{
			get { return mRateRefId; }
			// Guid.Equals compares by value, so setting the current rate again changes nothing and
			// raises no PropertyHasChanged; a different Guid updates the field and reports the
			// change under the name "RateRefId".
			set{ if (!mRateRefId.Equals(value)) { mRateRefId = value; PropertyHasChanged("RateRefId"); } }
		}
		/// <summary>
		/// Data binds CallTypeRefId to FKCallType
		/// </summary>
		[PropertyMetadata("FKCallType")]
		public System.Guid CallTypeRefId
		{
			get { return mCallTypeRefId; }
			// Same compare-then-notify pattern as RateRefId; the string passed to
			// PropertyHasChanged must match the property name if it is ever renamed.
			set{ if (!mCallTypeRefId.Equals(value)) { mCallTypeRefId = value; PropertyHasChanged("CallTypeRefId"); } }
		}
		
		#endregion
		
		#region Id Value Properties
	
		#endregion
		
		#region object method
		
		/// <summary>
		/// Returns an empty array, not null, so callers iterating the result see no values.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[0];
		}
		
		/// <summary>
		/// Reads all four keys through their descriptors, so the columns come from FieldName:
		/// FKSubscriber, FKDNIS, FKCallType and FKRate.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mSubscriberPlanRefId = aQueryResult.GetField<System.Guid>(Properties.SubscriberPlanRefId);
			mDnisRefId = aQueryResult.GetField<System.Guid>(Properties.DnisRefId);
			mCallTypeRefId = aQueryResult.GetField<System.Guid>(Properties.CallTypeRefId);
			mRateRefId = aQueryResult.GetField<System.Guid>(Properties.RateRefId);
		}
		
		/// <summary>
		/// Adds the same four keys in the same order as LoadFields, so every column that is read
		/// also appears as a parameter.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			AddParamTo(aParams, Properties.SubscriberPlanRefId, SubscriberPlanRefId);
			AddParamTo(aParams, Properties.DnisRefId, DnisRefId);
			AddParamTo(aParams, Properties.CallTypeRefId, CallTypeRefId);
			AddParamTo(aParams, Properties.RateRefId, RateRefId);
		}
		
		#endregion
		
		#endregion
		
		#region Factory Methods
	
		#region constructors
		
		#region declarations
		#endregion
		
		#region initializer
		
		/// <summary>
		/// Runs once for the type before first use: Initialize fixes the base Name and ID columns
		/// first, then the table is registered.
		/// </summary>
		static SubscriberPlanDnisMember()
		{
			SubscriberPlanDnisMember.Properties.Initialize();
			// Registers the entity table rather than the join table; the collection's TableName
			// returns this value.
			Entity<SubscriberPlanDnisMember>.SetTableName("tblConfig_DNIS");
		}
	
		#endregion
		
		#endregion
		
		/// <summary>
		/// Internal, so code outside the assembly builds items from query results or through the
		/// collection.
		/// </summary>
		internal SubscriberPlanDnisMember()
		{ 
			/* require use of factory method */ 
		}
		
		/// <summary>
		/// Hands the key to the base constructor unchanged.
		/// </summary>
		internal SubscriberPlanDnisMember(System.Guid id) : base(id) {}
		
		/// <summary>
		/// Public constructor for building an item from a query result; aIsChild is forwarded as
		/// given.
		/// </summary>
		public SubscriberPlanDnisMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) {}
	
		#endregion
	}
	#endregion
}
#region Data Collections

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	#region SubscriberPlanDnisMemberCollection

	/// <summary>
	/// SubscriberPlanDnisMemberCollection (Editable Child Data Collection).<br/>
	/// This is a generated <see cref="SubscriberPlanDnisMemberCollection"/> business object.
	/// This class is a collection of <see cref="SubscriberPlanDnisMember"/> business objects.
	/// </summary>
	[Serializable]
	public class SubscriberPlanDnisMemberCollection : EntityCollection<SubscriberPlanDnisMemberCollection, SubscriberPlanDnisMember>
	{

	    #region Factory Methods
		
		/// <summary>
		/// Creates an empty collection, ready for new members to be added.
		/// </summary>
		public SubscriberPlanDnisMemberCollection()
		{
		}
		
		/// <summary>
		/// Private; Get is the only path to it, and the reader goes straight to the base
		/// constructor.
		/// </summary>
		private SubscriberPlanDnisMemberCollection(IDataReader aDataReader) : base(aDataReader)
		{
			/* require use of factory method */
		}
		
		/// <summary>
		/// Factory that exposes the private reader constructor inside the assembly.
		/// </summary>
		internal static SubscriberPlanDnisMemberCollection Get(IDataReader aDataReader)
		{
			return new SubscriberPlanDnisMemberCollection(aDataReader);
		}
		
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// Reads the member entity's registered table, so the collection and its items stay on the
		/// same table.
		/// </summary>
		protected override string TableName
		{
			get { return Entity<SubscriberPlanDnisMember>.TableName; }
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
