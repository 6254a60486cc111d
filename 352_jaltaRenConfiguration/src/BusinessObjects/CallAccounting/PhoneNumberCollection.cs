/*
 * Holds a list of phone number entities and answers digit-pattern lookups and filtered queries
 * over them. Traverse builds a digit tree from the loaded items, while the Where methods add
 * group-membership and contact criteria.
 */
using System;
using System.Transactions;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.DigitTree;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	[Serializable]
	public class PhoneNumberCollection : EntityCollection<PhoneNumberCollection, PhoneNumber>
	{
		#region Constructor
		public PhoneNumberCollection() { }

		internal PhoneNumberCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }

		#endregion

		#region Method

		public PhoneNumber Traverse(string digitPattern, bool strict)
		{
			// The tree is rebuilt on every call, so the cost grows with Count. Each number is
			// inserted under three keys (area-city plus exchange code, dialing number, and
			// exchange code alone), so a pattern can match any of these forms.
			DigitNode<PhoneNumber> lNode = new DigitNode<PhoneNumber>();

			for (int i = 0; i < Count; i++)
			{
				PhoneNumber p = (PhoneNumber)this[i];
				lNode.Insert(p.AreaCityNumber + p.CityExchangeCode, p);
				lNode.Insert(p.DialingNumber, p);
				lNode.Insert(p.CityExchangeCode, p);
			}

			return lNode.Traverse(digitPattern, strict);
		}

		public PhoneNumberCollection Where(PhoneNumberGroup group, bool returnNonMembers)
		{
			return this.WhereMembership(group, returnNonMembers);
		}

		public PhoneNumberCollection WhereIsContact(bool hideInReports)
		{
			// When hideInReports is true, a HideInReports = true criterion is added first. Every
			// call then limits the result to CityUserDefined 1 and a non-empty ContactName.
			if (hideInReports)
			{
				this.Where(PhoneNumber.Properties.HideInReports, true);
			}
			return this
				.Where(PhoneNumber.Properties.CityUserDefined, 1)
				.WhereIsNotNullOrEmpty(PhoneNumber.Properties.ContactName);
		}
		#endregion

		#region Properties

		protected override string TableName
		{
			get { return "vw_PhoneNumbers"; }
		}

		#endregion
	}
}
