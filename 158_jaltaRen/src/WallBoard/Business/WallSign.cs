/*
 * Represents one wall sign: editable settings, a read-only firmware status snapshot, and
 * persistence through a Data.WallSign that also serves as the base data object. Loading runs
 * GetIndividual, which hands the table to FillMe. AddNew inserts the sign and records the new key,
 * and Update writes back only once a key exists. Serialization carries the settings, the
 * connection string and two flags, but not the key, port settings or firmware. A deserialized sign
 * must therefore be reloaded or added before Update accepts it.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.Serialization;

namespace jaltaRen.WallBoard.Business
{

	#region "Wallsign"
	[Serializable()]
	public class WallSign : BaseBusiness, ISerializable
	{
		public const string DEFAULT_PORT_SETTING = "COM;1;9600;8;N;1;";

		#region "Object variables"
		private Data.WallSign _WallSignData;
		private string _sName;
		private string _sAddress;
		private Guid _iFKSignGroup;
		private int _iFKMemory;
		private string _sPortSettings;
		/// <summary>
		/// Filled only by FillMe. It keeps default values until a row has been loaded.
		/// </summary>
		private FirmWare _FirmWare;

		/// <summary>
		/// Read from the database and serialized, but never sent by AddNew or Update.
		/// </summary>
		private bool _ComportsOk;
		#endregion
		private bool _ResetSignNoRespondMidnight;

		/// <summary>
		/// Saved by both AddNew and Update.
		/// </summary>
		public bool ResetSignNoRespondMidnight
		{
			get
			{
				return _ResetSignNoRespondMidnight;
			}
			set
			{
				_ResetSignNoRespondMidnight = value;
			}
		}
		#region "Getter/setter"

		public bool ComportsOK
		{
			get
			{
				return _ComportsOk;
			}
		}

		/// <summary>
		/// FirmWare is a struct, so this returns a copy. Assigning to a field of the result does
		/// not change the sign.
		/// </summary>
		public FirmWare SignFirmWare
		{
			get
			{
				return _FirmWare;
			}
		}

		public string PortSettings
		{
			get
			{
				return _sPortSettings;
			}
			set
			{
				_sPortSettings = value;
			}
		}
		public string Name
		{
			get
			{
				return _sName;
			}
			set
			{
				_sName = value;
			}
		}
		public string Address
		{
			get
			{
				return _sAddress;
			}
			set
			{
				_sAddress = value;
			}
		}

		public Guid SignGroup
		{
			get
			{
				return _iFKSignGroup;
			}
			set
			{
				_iFKSignGroup = value;
			}
		}

		public int Memory
		{
			get
			{
				return _iFKMemory;
			}
			set
			{
				_iFKMemory = value;
			}
		}
		#endregion

		#region "Constructors"
		/// <summary>
		/// The defaults are set before loading, so a row-less table leaves Address "0" and Memory
		/// 2. _iPkey then stays Guid.Empty, and Update throws.
		/// </summary>
		public WallSign(string vConnectionString, Guid vID) : base()
		{
			_sAddress = "0";
			_iFKMemory = 2;
			_ConnectionString = vConnectionString;
			_WallSignData = new Data.WallSign(vConnectionString);
			_BaseDataObject = _WallSignData;
			GetIndividual(vID);
		}

		/// <summary>
		/// Creates a new, unsaved sign. _iPkey stays Guid.Empty until AddNew runs.
		/// </summary>
		public WallSign(string vConnectionString) : base()
		{
			_sAddress = "0";
			_iFKMemory = 2;
			_ConnectionString = vConnectionString;
			_WallSignData = new Data.WallSign(vConnectionString);
			_BaseDataObject = _WallSignData;
		}

		/// <summary>
		/// Restores exactly the keys written by GetObjectData. PortSettings, the key and the
		/// firmware snapshot keep their defaults.
		/// </summary>
		protected WallSign(SerializationInfo info, StreamingContext context) : base()
		{
			_sAddress = "0";
			_iFKMemory = 2;
			Name = Conversions.ToString(info.GetValue("Name", typeof(string)));
			Address = Conversions.ToString(info.GetValue("Address", typeof(string)));
			object signGroup = info.GetValue("SignGroup", typeof(Guid));
			// A null value from GetValue becomes Guid.Empty instead of failing the unboxing cast.
			this.SignGroup = signGroup == null ? Guid.Empty : (Guid)signGroup;
			Memory = Conversions.ToInteger(info.GetValue("Memory", typeof(int)));
			_ConnectionString = Conversions.ToString(info.GetValue("ConnectionString", typeof(string)));
			_WallSignData = new Data.WallSign(_ConnectionString);
			_BaseDataObject = _WallSignData;
			this._ComportsOk = info.GetBoolean("ComportsOK");
			this._ResetSignNoRespondMidnight = info.GetBoolean("ResetSignNoRespondMidnight");
		}
		#endregion

		#region "AddNew"
		public override Guid AddNew()
		{
			// Storing the returned key is what lets a later Update pass its guard.
			_iPkey = _WallSignData.AddNew(_sName, _sAddress, _iFKSignGroup, _iFKMemory, _sPortSettings, _ResetSignNoRespondMidnight);
			return _iPkey;
		}
		#endregion

		#region "Update"
		public override void Update()
		{
			// Guid.Empty means the sign was never loaded or added, so no row can be targeted.
			if (_iPkey.Equals(Guid.Empty))
			{
				throw new InvalidOperationException("Object properties must be set before updating.");
			}

			_WallSignData.Update(_iPkey, _sName, _sAddress, _iFKSignGroup, _iFKMemory, _sPortSettings, _ResetSignNoRespondMidnight);
		}
		#endregion

		#region "FillMe"
		/// <summary>
		/// Only the first row is read. An empty table leaves every field as it was.
		/// </summary>
		public override void FillMe(DataTable vData)
		{
			DataRowCollection mRows = vData.Rows;
			if (mRows.Count > 0)
			{
				_sName = Conversions.ToString(mRows[0]["Name"]);
				_sAddress =  Conversions.ToString(mRows[0]["Address"]);
				// A null FKSignGroup becomes Guid.Empty, so the unboxing cast on the next line
				// always receives a Guid.
				object signGroup = Interaction.IIf(mRows[0]["FKSignGroup"] == DBNull.Value, Guid.Empty, mRows[0]["FKSignGroup"]);
				this._iFKSignGroup = signGroup == null ? Guid.Empty : (Guid)signGroup;
				_iFKMemory = Conversions.ToInteger(mRows[0]["FKSignMemory"]);
				// PKey is cast directly, without a DBNull check, so it must be present in the row.
				this._iPkey = (Guid)mRows[0]["PKey"];
				_sPortSettings = Conversions.ToString(mRows[0]["Connectivity"]);
				_ComportsOk = Conversions.ToBoolean(mRows[0]["ComportsOK"]);
				_ResetSignNoRespondMidnight = Conversions.ToBoolean(mRows[0]["ResetSignNoRespondMidnight"]);
				// Each firmware column follows the same pattern: DBNull is replaced with 0, false
				// or an empty string before conversion.
				_FirmWare.BitFramingErrorsToday = Conversions.ToInteger(Interaction.IIf(mRows[0]["BitFramingErrorsToday"] == DBNull.Value, 0, mRows[0]["BitFramingErrorsToday"]));
				_FirmWare.BitParityErrorsToday = Conversions.ToInteger(Interaction.IIf(mRows[0]["BitParityErrorsToday"] == DBNull.Value, 0, mRows[0]["BitParityErrorsToday"]));
				_FirmWare.CheckSumErrorsToday = Conversions.ToInteger(Interaction.IIf(mRows[0]["CheckSumErrorsToday"] == DBNull.Value, 0, mRows[0]["CheckSumErrorsToday"]));
				_FirmWare.ClockIs24HourFormat = Conversions.ToBoolean(Interaction.IIf(mRows[0]["ClockIs24Format"] == DBNull.Value, false, mRows[0]["ClockIs24Format"]));
				_FirmWare.CorruptedResponsesToday = Conversions.ToInteger(Interaction.IIf(mRows[0]["CorruptedResponsesToday"] == DBNull.Value, 0, mRows[0]["CorruptedResponsesToday"]));
				_FirmWare.CurrentDay = Conversions.ToInteger(Interaction.IIf(mRows[0]["CurrentDay"] == DBNull.Value, 0, mRows[0]["CurrentDay"]));
				_FirmWare.CurrentHour = Conversions.ToInteger(Interaction.IIf(mRows[0]["CurrentHour"] == DBNull.Value, 0, mRows[0]["CurrentHour"]));
				_FirmWare.CurrentMonth = Conversions.ToInteger(Interaction.IIf(mRows[0]["CurrentMonth"] == DBNull.Value, 0, mRows[0]["CurrentMonth"]));
				_FirmWare.CurrentYear = Conversions.ToInteger(Interaction.IIf(mRows[0]["CurrentYear"] == DBNull.Value, 0, mRows[0]["CurrentYear"]));
				_FirmWare.CurrrentMin = Conversions.ToInteger(Interaction.IIf(mRows[0]["CurrentMin"] == DBNull.Value, 0, mRows[0]["CurrentMin"]));
				_FirmWare.DayOfWeek = Conversions.ToInteger(Interaction.IIf(mRows[0]["DayOfWeek"] == DBNull.Value, 0, mRows[0]["DayOfWeek"]));
				_FirmWare.FreeMemory = Conversions.ToInteger(Interaction.IIf(mRows[0]["FreeMemory"] == DBNull.Value, 0, mRows[0]["FreeMemory"]));
				_FirmWare.IllegalCommandsToday = Conversions.ToInteger(Interaction.IIf(mRows[0]["IllegalCommandsToday"] == DBNull.Value, 0, mRows[0]["IllegalCommandsToday"]));
				// DBNull is passed as null, and Conversions.ToDate(null) gives DateTime's default
				// value.
				_FirmWare.LastReplyDate = Conversions.ToDate(Interaction.IIf(mRows[0]["LastReplyDate"] == DBNull.Value, null, mRows[0]["LastReplyDate"]));
				_FirmWare.NumberOfActiveFiles = Conversions.ToInteger(Interaction.IIf(mRows[0]["NumberOfActiveFiles"] == DBNull.Value, 0, mRows[0]["NumberOfActiveFiles"]));
				_FirmWare.ResetsDueToNoResponseToday = Conversions.ToInteger(Interaction.IIf(mRows[0]["ResetsDueToNoResponseToday"] == DBNull.Value, 0, mRows[0]["ResetsDueToNoResponseToday"]));
				_FirmWare.SerialBufferOverflowToday = Conversions.ToInteger(Interaction.IIf(mRows[0]["SerialBufferOverflowToday"] == DBNull.Value, 0, mRows[0]["SerialBufferOverflowToday"]));
				// A null FirmwareSignType becomes the integer 0 and then the string "0", not an
				// empty string.
				_FirmWare.SignType = Conversions.ToString(Interaction.IIf(mRows[0]["FirmwareSignType"] == DBNull.Value, 0, mRows[0]["FirmwareSignType"]));
				_FirmWare.SKREnabled = Conversions.ToBoolean(Interaction.IIf(mRows[0]["SKREnabled"] == DBNull.Value, false, mRows[0]["SKREnabled"]));
				_FirmWare.TotalMemory = Conversions.ToInteger(Interaction.IIf(mRows[0]["TotalMemory"] == DBNull.Value, 0, mRows[0]["TotalMemory"]));
				_FirmWare.FirmWareRelease = Conversions.ToString(Interaction.IIf(mRows[0]["FirmWareRelease"] == DBNull.Value, "", mRows[0]["FirmWareRelease"]));
				_FirmWare.LastRequestDate = Conversions.ToDate(Interaction.IIf(mRows[0]["LastRequestDate"] == DBNull.Value, null, mRows[0]["LastRequestDate"]));
				object messagePkey = Interaction.IIf(mRows[0]["MessagePkey"] == DBNull.Value, null, mRows[0]["MessagePkey"]);
				// A missing MessagePkey becomes Guid.Empty.
				this._FirmWare.MessagePkey = messagePkey == null ? Guid.Empty : (Guid)messagePkey;
				_FirmWare.DateMsgLastChanged = Conversions.ToDate(Interaction.IIf(mRows[0]["DateMsgLastChanged"] == DBNull.Value, null, mRows[0]["DateMsgLastChanged"]));
				_FirmWare.DateMsgLastRefreshed = Conversions.ToDate(Interaction.IIf(mRows[0]["DateMsgLastRefreshed"] == DBNull.Value, null, mRows[0]["DateMsgLastRefreshed"]));
				_FirmWare.DateVarLastRefreshed = Conversions.ToDate(Interaction.IIf(mRows[0]["DateVarLastRefreshed"] == DBNull.Value, null, mRows[0]["DateVarLastRefreshed"]));
				// A null column gives the enum value 0 for both MsgPlayType and MsgRunningState.
				_FirmWare.MsgPlayType = (Lookup.eWALLBOARD_MSGPLAYING_TYPES) Conversions.ToInteger(Interaction.IIf(mRows[0]["MsgPlayType"] == DBNull.Value, 0, mRows[0]["MsgPlayType"]));
				_FirmWare.MsgRunningState = (Lookup.eWALLBOARD_RUNNING_STATE) Conversions.ToInteger(Interaction.IIf(mRows[0]["MsgRunningState"] == DBNull.Value, 0, mRows[0]["MsgRunningState"]));
				_FirmWare.VariablesForMessage = Conversions.ToString(Interaction.IIf(mRows[0]["VariablesForMessage"] == DBNull.Value, "", mRows[0]["VariablesForMessage"]));
			}
			mRows = null;
		}
		#endregion
		#region "ISerializable"
		/// <summary>
		/// The key names here must match those read by the serialization constructor. Renaming one
		/// on only one side breaks deserialization.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Name", _sName);
			info.AddValue("Address", _sAddress);
			info.AddValue("SignGroup", _iFKSignGroup);
			info.AddValue("Memory", _iFKMemory);
			info.AddValue("ConnectionString", _ConnectionString);
			info.AddValue("ComportsOK", _ComportsOk);
			info.AddValue("ResetSignNoRespondMidnight", _ResetSignNoRespondMidnight);
		}
		#endregion
		#region "Firmware structure"
		/// <summary>
		/// Holds the sign's last known firmware status and counters as loaded by FillMe. It is not
		/// serialized, and AddNew and Update never write it back.
		/// </summary>
		public struct FirmWare
		{
			public DateTime LastReplyDate;
			public DateTime LastRequestDate;
			public string FirmWareRelease;
			public string SignType;
			public bool SKREnabled;
			public int TotalMemory;
			public int FreeMemory;
			public int DayOfWeek;
			public int CurrentYear;
			public int CurrentMonth;
			public int CurrentDay;
			public int CurrentHour;
			public int CurrrentMin;
			public bool ClockIs24HourFormat;
			public int NumberOfActiveFiles;
			public int IllegalCommandsToday;
			public int CheckSumErrorsToday;
			public int SerialBufferOverflowToday;
			public int BitFramingErrorsToday;
			public int BitParityErrorsToday;
			public int CorruptedResponsesToday;
			public int ResetsDueToNoResponseToday;
			public Guid MessagePkey;
			public DateTime DateMsgLastChanged;
			public DateTime DateMsgLastRefreshed;
			public DateTime DateVarLastRefreshed;
			public Lookup.eWALLBOARD_MSGPLAYING_TYPES MsgPlayType;
			public Lookup.eWALLBOARD_RUNNING_STATE MsgRunningState;
			public string VariablesForMessage;
		}
		#endregion
	}
	#endregion
}
