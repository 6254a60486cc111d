/*
 * Holds one user's preferences as a snapshot of their database row. The constructor checks its
 * arguments and loads the row at once. The properties only change the cached fields. Update writes
 * those fields back and reloads them, and Delete removes the stored row. Each call opens a fresh
 * Data.DataAccess on the saved connection string.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.UserPreferences.Business
{
	public class IndividualUserPreferences
	{
		#region "Member Variables"
		protected string m_ConnectionString;
		protected Guid m_UserKey;
		public const int DEFAULT_ITEMS_TO_LIST = 25;
		protected Lookup.Languages _LanguageKey;
		protected string _LanguageCode;
		protected int _ItemsToList;
		protected bool _HammerEmployeeAssociations;
		#endregion

		#region "Constructors"
		/// <summary>
		/// Validation runs before any field is set, so a rejected argument leaves no half-built
		/// object. A successful constructor has always read the row.
		/// </summary>
		public IndividualUserPreferences(string sConnectionString, Guid iUserKey)
		{
			if (sConnectionString == null || sConnectionString.Length == 0)
			{
				throw new ArgumentNullException("sConnectionString", "Connection string cannot be blank");
			}

			if (iUserKey.Equals(Guid.Empty))
			{
				throw new ArgumentException("User key must be greater than 0", "iUserKey");
			}

			m_ConnectionString = sConnectionString;
			m_UserKey = iUserKey;
			LoadUserPreferences();
		}
		#endregion

		#region "Object methods"
		public void Delete()
		{
			Data.DataAccess oData = new Data.DataAccess(m_ConnectionString);
			oData.Delete(m_UserKey);
		}

		#region "Properties"
		public int ItemsToList
		{
			get
			{
				return _ItemsToList;
			}

			set
			{
				_ItemsToList = value;
			}
		}

		public bool HammerEmployeeAssociations
		{
			get
			{
				return _HammerEmployeeAssociations;
			}

			set
			{
				_HammerEmployeeAssociations = value;
			}
		}

		public Lookup.Languages LanguageKey
		{
			get
			{
				return _LanguageKey;
			}

			set
			{
				_LanguageKey = value;
			}
		}

		/// <summary>
		/// LanguageCode has no setter. It changes only when LoadUserPreferences reads it from the
		/// row.
		/// </summary>
		public string LanguageCode
		{
			get
			{
				return _LanguageCode;
			}
		}
		#endregion

		/// <summary>
		/// The reload after the write refreshes LanguageCode to match the LanguageKey just saved.
		/// It also replaces the other fields with what the database now holds.
		/// </summary>
		public void Update()
		{
			Data.DataAccess oData = new Data.DataAccess(m_ConnectionString);
			oData.update(m_UserKey, _LanguageKey, _ItemsToList, _HammerEmployeeAssociations);
			LoadUserPreferences();
		}

		protected void LoadUserPreferences()
		{
			Data.DataAccess oData = new Data.DataAccess(m_ConnectionString);
			// Only the first row is used. When the user has no row, indexing Rows[0] throws
			// IndexOutOfRangeException.
			DataRow row = oData.getIndividual(m_UserKey).Rows[0];
			_LanguageCode = Conversions.ToString(row["LanguageCode"]);
			_LanguageKey = (Lookup.Languages) Conversions.ToInteger(row["FKLanguage"]);
			_ItemsToList = Conversions.ToInteger(row["ItemsToList"]);
			// Any value not equal to 0 becomes true. For example, 1 gives true and 0 gives false.
			_HammerEmployeeAssociations = Conversions.ToBoolean(Interaction.IIf(Operators.ConditionalCompareObjectEqual(row["HammerEmployeeAssociation"], 0, true), false, true));

			row = null;
		}
		#endregion

	}
}
