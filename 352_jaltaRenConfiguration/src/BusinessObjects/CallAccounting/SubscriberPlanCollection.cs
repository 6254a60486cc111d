using System;
using System.Data.SqlClient;
using System.Data;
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
	#region SubscriberPlanCollection

	/// <summary>
	/// SubscriberPlanCollection (Editable Child Data Collection).<br/>
	/// This is a generated <see cref="SubscriberPlanCollection"/> business object.
	/// This class is a collection of <see cref="SubscriberPlan"/> business objects.
	/// </summary>
	[Serializable]
	public class SubscriberPlanCollection : EntityCollection<SubscriberPlanCollection, SubscriberPlan>
	{

	    #region Factory Methods
		
		/// <summary>
		/// Creates an empty collection, to which plans can then be added.
		/// </summary>
		public SubscriberPlanCollection()
		{
		}
		
		/// <summary>
		/// Fills the collection from the reader's rows. Callers outside this class use Get.
		/// </summary>
		private SubscriberPlanCollection(IDataReader aDataReader) : base(aDataReader)
		{
			/* require use of factory method */
		}
		
		internal static SubscriberPlanCollection Get(IDataReader aDataReader)
		{
			return new SubscriberPlanCollection(aDataReader);
		}
		
		#endregion
		
		#region Overrides
		
		/// <summary>
		/// Takes the table name from Entity&lt;SubscriberPlan&gt;, so it follows whatever name
		/// SubscriberPlan registers.
		/// </summary>
		protected override string TableName
		{
			get { return Entity<SubscriberPlan>.TableName; }
		}
	
		#endregion
	}
	#endregion
}
