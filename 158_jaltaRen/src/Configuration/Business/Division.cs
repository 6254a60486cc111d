/*
 * Loads and saves one division through its typed data-layer object, also stored as _DataLayer so
 * the inherited member lookups and Delete reach it. Unlike the attendant classes, it keeps its key
 * in the base _intID. As a result, the inherited PKey, Delete and parameterless getMembers all use
 * the key that AddNew or FillMe set.
 */
using System;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{

	public class Division : BaseGroupDeviceBusiness
	{

		private jaltaRen.Configuration.Data.Division _Division;

		public Division(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_Division = new jaltaRen.Configuration.Data.Division(_ConnString);
			_DataLayer = _Division;
		}

		public Division(System.Guid vintAgentGroupTeamID, string vstrConnString)
		{
			_ConnString = vstrConnString;
			_Division = new jaltaRen.Configuration.Data.Division(_ConnString);
			_DataLayer = _Division;

			getIndividual(vintAgentGroupTeamID);
		}

		public override void AddNew()
		{
			_intID = _Division.AddNew(_strName, _strReporting);
			_dtLastModified = DateTime.Now;
		}
		/// <summary>
		/// The fields are updated only after the insert returns its key.
		/// </summary>
		public void AddNew(string vstrName, string vstrReporting)
		{
			_intID = _Division.AddNew(vstrName, vstrReporting);
			_strName = vstrName;
			_strReporting = vstrReporting;
			_dtLastModified = DateTime.Now;
		}

		public override void Update()
		{
			_Division.Update(_intID, _strName, _strReporting);
			_dtLastModified = DateTime.Now;
		}


		/// <summary>
		/// Reads only the first row; an empty table leaves the fields unchanged.
		/// </summary>
		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				_dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);
				_intID = vData.Rows[0]["PKey"] != null ? (System.Guid)vData.Rows[0]["PKey"] : default(System.Guid);
				_strName = Conversions.ToString(vData.Rows[0]["Name"]);
				_strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
			}
		}

		/// <summary>
		/// The base reference is cleared before the shared object is disposed through the typed
		/// field.
		/// </summary>
		public override void Dispose()
		{
			_DataLayer = null;
			_Division.Dispose();
		}
	}
}
