/*
 * Holds Subroutine entities read from the subroutine table and offers filters for visible
 * workflows and for membership in a call flow. CreateEntity turns each result row into a child
 * entity and loads its extended attributes, so every item in the list carries them.
 */
#region

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Data;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
	[Serializable]
	public class SubroutineCollection : EntityCollection<SubroutineCollection, Subroutine>
	{
		#region Factory Methods

		internal static SubroutineCollection Get(IDataReader aDataReader)
		{
			return new SubroutineCollection(aDataReader);
		}

		public SubroutineCollection() { }
		private SubroutineCollection(IDataReader aDataReader) : base(aDataReader) { }

		#endregion

		#region Custom Methods

		/// <summary>
		/// Keeps subroutines with Visible set to true. Under site-based security it also keeps only
		/// those whose SiteRefId equals the client's associated site.
		/// </summary>
		public SubroutineCollection GetAllVisibleWorkflows()
		{
			var subroutines = this.Where<Boolean>(Subroutine.Properties.Visible, true);
			if (ClientContext.UsingSiteBasedSecurity())
			{
				// SITE SPECIFC SUPPORT
				// Since Sites a'int definitive paramerterized tables, we must manually parse out the Site Associations
				subroutines = subroutines.Where(Subroutine.Properties.SiteRefId, ClientContext.AssociatedSite);
			}
			return subroutines;

		}

		/// <summary>
		/// Returns the subroutines named by call flow member rows with this call flow ID, mapping
		/// each member to its SubroutineRefId.
		/// </summary>
		public SubroutineCollection WhereInCallflow(Guid aCallflowId)
		{
			return WhereMembership<CallflowSubroutineMemberCollection, CallflowSubroutineMember>(
				CallflowSubroutineMember.Properties.CallflowRefId
				,
				aCallflowId
				,
				false
				,
				aMember => aMember.SubroutineRefId);
		}
		#endregion

		#region Overrides of EntityCollection<SubroutineCollection,Subroutine>

		protected override string TableName { get { return Subroutine.SubroutineTableName; } }

		protected override Subroutine CreateEntity(IQueryResult aQueryResult)
		{
			var subroutine = new Subroutine(aQueryResult, true);
			subroutine.LoadExtendedAttributes();
			return subroutine;
		}

		protected override String EntityDataChangedExpressionFilter
		{
			// For example, this yields [DeviceType] = "Subroutine".
			get { return string.Format("[DeviceType] = \"{0}\"", typeof(Subroutine).Name); }
		}

		protected override SubroutineCollection WhereAssociatedToSite()
		{
			return Helper.WhereStandardAssociatedToSiteClause<SubroutineCollection, Subroutine>(this);
		}
		#endregion

	}
}
