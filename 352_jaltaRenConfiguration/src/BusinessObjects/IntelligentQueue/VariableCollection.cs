/*
 * Lists Variable entities from the rules-variables table. The table name repeats the one Variable
 * sets in its static constructor, so a change to one must be matched in the other.
 */
#region

using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Data;

#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
	[Serializable]
	public class VariableCollection:EntityCollection<VariableCollection,Variable>
	{

		internal static VariableCollection Get(IDataReader dataReader)
		{
			return new VariableCollection(dataReader);
		}

		public VariableCollection() { }
		private VariableCollection(IDataReader dataReader) : base(dataReader) { }

		#region implemented abstract members of EntityCollection

		protected override String TableName { get { return @"tblConfig_VWM_Rules_Variables"; } }

		/// <summary>
		/// Site filtering is delegated to the shared helper used by the other entity collections.
		/// </summary>
		protected override VariableCollection WhereAssociatedToSite()
		{
			return Helper.WhereStandardAssociatedToSiteClause<VariableCollection, Variable>(this);
		}

		#endregion
	}
}
