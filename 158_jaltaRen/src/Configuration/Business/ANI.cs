/*
 * Holds one ANI record (name, number and digits to follow) in memory and moves it to and from the
 * typed data-layer object that each constructor creates. That same object is also stored in the
 * base _DataLayer field, so the inherited late-bound Delete and getAll reach it too. The ID
 * constructor loads at once: getIndividual fetches a table and hands it to FillMe. AddNew and
 * Update push the current fields back and stamp the local modified time.
 */
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{

	public class ANI : BaseWithOutReportingDeviceBusiness
	{
		private jaltaRen.Configuration.Data.ANI _ANIData;
		private string _strANI;
		private string _strName;
		private int _intDigitsToFollow;

		public ANI(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_ANIData = new jaltaRen.Configuration.Data.ANI(_ConnString);
			_DataLayer = _ANIData;
		}

		public ANI(System.Guid vintAniID, string vstrConnString)
		{
			_ConnString = vstrConnString;
			_ANIData = new jaltaRen.Configuration.Data.ANI(_ConnString);
			_DataLayer = _ANIData;
			getIndividual(vintAniID);
		}

		public string Name
		{
			get
			{
				return _strName;
			}
			set
			{
				_strName = value;
			}
		}

		public string AniNumber
		{
			get
			{
				return _strANI;
			}
			set
			{
				_strANI = value;
			}
		}

		public int DigitsToFollow
		{
			get
			{
				return _intDigitsToFollow;
			}
			set
			{
				_intDigitsToFollow = value;
			}
		}

		public override void AddNew()
		{
			_intID = _ANIData.AddNew(_strName, _strANI, _intDigitsToFollow);
			_dtLastModified = System.DateTime.Now;
		}

		/// <summary>
		/// The given values are copied into the fields only after the data-layer insert returns, so
		/// an insert that throws leaves the fields as they were.
		/// </summary>
		public void AddNew(string vstrName, string vstrANI, int vintDigitsToFollow)
		{
			_intID = _ANIData.AddNew(vstrName, vstrANI, vintDigitsToFollow);
			_strName = vstrName;
			_strANI = vstrANI;
			_intDigitsToFollow = vintDigitsToFollow;
			_dtLastModified = System.DateTime.Now;
		}

		public override void Update()
		{
			_ANIData.Update(_intID, _strName, _strANI, _intDigitsToFollow);
			_dtLastModified = System.DateTime.Now;
		}

		/// <summary>
		/// Reads only the first row. An empty table resets every field instead, so the ID becomes
		/// the empty Guid, the modified time becomes DateTime.MinValue, the strings become null and
		/// the digit count becomes 0.
		/// </summary>
		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				_dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);
				_intID = vData.Rows[0]["PKey"] != null ? (System.Guid)vData.Rows[0]["PKey"] : default(System.Guid);
				_strName = Conversions.ToString(vData.Rows[0]["Name"]);
				_intDigitsToFollow = Conversions.ToInteger(vData.Rows[0]["DigitsToFollow"]);
				_strANI = Conversions.ToString(vData.Rows[0]["ANI"]);
			}
			else
			{
				_dtLastModified = System.DateTime.MinValue;
				_intID = default(System.Guid);
				_strName = null;
				_intDigitsToFollow = 0;
				_strANI = null;
			}
		}

		/// <summary>
		/// Both references name the same object; the base one is cleared before the typed one is
		/// disposed.
		/// </summary>
		public override void Dispose()
		{
			_DataLayer = null;
			_ANIData.Dispose();
		}
	}
}
