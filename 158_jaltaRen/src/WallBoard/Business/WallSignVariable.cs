/*
 * Keeps one wall sign variable record in fields and moves it to and from a data-layer object of
 * the same name. Both constructors set starting values, build that data object from the connection
 * string and hand it to the base class, and the overload taking an ID then loads that record.
 * FillMe copies the first row of a result table into the fields. AddNew inserts the fields and
 * keeps the returned key, and Update writes them back under that key.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Data;

namespace jaltaRen.WallBoard.Business
{
	public class WallSignVariable : BaseBusiness
	{

		#region Private Class Members

		private jaltaRen.WallBoard.Data.WallSignVariable _WallSignVarData;
		private bool _IsActive;
		private string _Name;
		private int _Width;
		private int _FKJustification;
		private int _FKElseColor;
		private System.Guid _DeviceKey;
		private int _Color1Threshold;
		private int _FKColor1;
		private int _Color2Threshold;
		private int _FKACDVariableType;
		private int _FKColor2;
		private System.Guid _FKSite;
		private int _FKVariableSourceType;

		#endregion

		#region Public Class Members

		public bool IsActive
		{
			get
			{
				return _IsActive;
			}
			set
			{
				_IsActive = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		public int Width
		{
			get
			{
				return _Width;
			}
			set
			{
				_Width = value;
			}
		}

		/// <summary>
		/// Justification, ElseColor, Color1, Color2, ACDVariableType, VariableSourceType and SiteID
		/// read and write the FK-prefixed fields directly, with no checks.
		/// </summary>
		public int Justification
		{
			get
			{
				return _FKJustification;
			}
			set
			{
				_FKJustification = value;
			}
		}

		public int ElseColor
		{
			get
			{
				return _FKElseColor;
			}
			set
			{
				_FKElseColor = value;
			}
		}

		public System.Guid DeviceKey
		{
			get
			{
				return _DeviceKey;
			}
			set
			{
				_DeviceKey = value;
			}
		}

		public int Color1Threshold
		{
			get
			{
				return _Color1Threshold;
			}
			set
			{
				_Color1Threshold = value;
			}
		}

		public int Color1
		{
			get
			{
				return _FKColor1;
			}
			set
			{
				_FKColor1 = value;
			}
		}

		public int Color2Threshold
		{
			get
			{
				return _Color2Threshold;
			}
			set
			{
				_Color2Threshold = value;
			}
		}

		public int ACDVariableType
		{
			get
			{
				return _FKACDVariableType;
			}
			set
			{
				_FKACDVariableType = value;
			}
		}

		public int Color2
		{
			get
			{
				return _FKColor2;
			}
			set
			{
				_FKColor2 = value;
			}
		}

		public Guid SiteID
		{
			get
			{
				return _FKSite;
			}
			set
			{
				_FKSite = value;
			}
		}

		public int VariableSourceType
		{
			get
			{
				return _FKVariableSourceType;
			}
			set
			{
				_FKVariableSourceType = value;
			}
		}

		#endregion

		#region Constructors

		public WallSignVariable(string vConnectionString, System.Guid vID) : base()
		{
			_IsActive = true;
			// New records default to 1 for these lookups and to 2 for ACD variable type, whereas
			// FillMe uses 0 when such a column is null.
			_FKJustification = 1;
			_FKElseColor = 1;
			_FKColor1 = 1;
			_FKACDVariableType = 2;
			_FKColor2 = 1;
			_FKVariableSourceType = 1;
			_ConnectionString = vConnectionString;
			_WallSignVarData = new jaltaRen.WallBoard.Data.WallSignVariable(vConnectionString);
			// The data object is assigned here, before GetIndividual(vID) is called on the base.
			_BaseDataObject = _WallSignVarData;
			GetIndividual(vID);
		}

		public WallSignVariable(string vConnectionString) : base()
		{
			_IsActive = true;
			_FKJustification = 1;
			_FKElseColor = 1;
			_FKColor1 = 1;
			_FKACDVariableType = 2;
			_FKColor2 = 1;
			_FKVariableSourceType = 1;
			_ConnectionString = vConnectionString;
			_WallSignVarData = new jaltaRen.WallBoard.Data.WallSignVariable(vConnectionString);
			_BaseDataObject = _WallSignVarData;
		}

		#endregion

		#region Public Class Methods

		public override System.Guid AddNew()
		{
			// Arguments are positional, and variable source type comes fourth, after width, so
			// this order must match the data-layer AddNew. Keeping the returned key in _iPkey lets
			// a later Update target the new row.
			_iPkey = _WallSignVarData.AddNew(_IsActive, _Name, _Width, _FKVariableSourceType, _FKJustification, _FKElseColor, _DeviceKey, _Color1Threshold, _FKColor1, _Color2Threshold, _FKACDVariableType, _FKColor2, _FKSite);
			return _iPkey;
		}

		public override void Update()
		{
			_WallSignVarData.Update(_iPkey, _IsActive, _Name, _Width, _FKVariableSourceType, _FKJustification, _FKElseColor, _DeviceKey, _Color1Threshold, _FKColor1, _Color2Threshold, _FKACDVariableType, _FKColor2, _FKSite);
		}

		public override void FillMe(DataTable vData)
		{
			DataRowCollection oRows = vData.Rows;

			// An empty table leaves every field as it was, and when several rows come back only
			// the first is read.
			if (oRows.Count > 0)
			{
				// PKey and FKDeviceKey are cast straight to Guid with no null check, so a null in
				// either throws InvalidCastException.
				this._iPkey = (System.Guid)(oRows[0]["PKey"]);
				_IsActive = Conversions.ToBoolean(oRows[0]["IsActive"]);
				_Name = Conversions.ToString(oRows[0]["Name"]);
				_Width = Conversions.ToInteger((oRows[0]["Width"]));
				// A null lookup column becomes 0, so a row with a null FKColor1 gives Color1 = 0,
				// not the constructor's 1.
				_FKJustification = Conversions.ToInteger(Interaction.IIf(oRows[0]["FKJustification"] == DBNull.Value, 0, oRows[0]["FKJustification"]));
				_FKElseColor = Conversions.ToInteger(Interaction.IIf(oRows[0]["FKElseColor"] == DBNull.Value, 0, oRows[0]["FKElseColor"]));
				this._DeviceKey = (System.Guid)(oRows[0]["FKDeviceKey"]);
				_Color1Threshold = Conversions.ToInteger((oRows[0]["Color1Threshold"]));
				_FKColor1 = Conversions.ToInteger(Interaction.IIf(oRows[0]["FKColor1"] == DBNull.Value, 0, oRows[0]["FKColor1"]));
				_Color2Threshold = Conversions.ToInteger((oRows[0]["Color2Threshold"]));
				_FKACDVariableType = Conversions.ToInteger(Interaction.IIf(oRows[0]["FKACDVariableType"] == DBNull.Value, 0, oRows[0]["FKACDVariableType"]));
				_FKColor2 = Conversions.ToInteger(Interaction.IIf(oRows[0]["FKColor2"] == DBNull.Value, 0, oRows[0]["FKColor2"]));
				// A null site becomes Guid.Empty rather than 0.
				this._FKSite = (System.Guid)(Interaction.IIf(oRows[0]["FKSite"] == DBNull.Value, Guid.Empty, oRows[0]["FKSite"]));
				_FKVariableSourceType = Conversions.ToInteger(Interaction.IIf(oRows[0]["FKVariableSourceType"] == DBNull.Value, 0, oRows[0]["FKVariableSourceType"]));
			}
			oRows = null;
		}
		#endregion
	}

}
