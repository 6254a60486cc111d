/*
 * Wraps one call to the dbo.proc_InsertUpdateData_TrunkPerformanceByPeriod stored procedure.
 * Callers either fill the PIn_ properties on an instance and call Execute, or pass every value to
 * the static Execute overload. Execute binds each property as a named input parameter, runs the
 * procedure with ExecuteNonQuery, and keeps the row count and return code in RecordsAffected and
 * ReturnValue. Each property is backed by a SqlTypes field that starts as Null and by a protected
 * flag that its setter raises; Execute reads both to decide whether a parameter gets a value.
 * ToString builds a text form of the same call from the property values alone, positionally,
 * without consulting the flags. The result properties are only meaningful after Execute has
 * returned without throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using jaltaRen.Framework.Common;
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	///<summary>
	///This class is to Execute the proc_InsertUpdateData_TrunkPerformanceByPeriod stored procedure.
	///</summary>
	public class Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod
	{
		// Members for input/output/inputoutput parameters
		protected int _returnValue;
		/// <summary>
		/// Each ...Set flag records that the matching PIn_ setter has run at least once. Nothing in
		/// this class resets a flag, so it stays true for the life of the instance, across repeated
		/// Execute calls. Execute uses the flag to tell an explicit Null from a value never
		/// touched. With the flag up and the value Null, SQL NULL is sent. With the flag down and
		/// the value Null, the parameter is left without a value.
		/// </summary>
		protected bool _midnightStartDateSet;
		protected bool _fKDayOfWeekSet;
		protected bool _fKTimeIntervalSet;
		protected bool _fKTrunkSet;
		protected bool _positionSet;
		protected bool _shortACDSet;
		protected bool _aCDCountSet;
		protected bool _aCDDurationSet;
		protected bool _aCDTTAnsSet;
		protected bool _shortNonACDSet;
		protected bool _nonACDCountSet;
		protected bool _nonACDDurationSet;
		protected bool _nonACDTTAnsSet;
		protected bool _shortOutSet;
		protected bool _outCountSet;
		protected bool _outDurationSet;
		protected bool _abandonCountSet;
		protected bool _tTAbandonSet;
		protected bool _requeueCountSet;
		protected bool _transferInSet;
		protected bool _transferOutSet;
		protected bool _conferenceSet;
		protected bool _accountCodesSet;
		protected bool _outAccountCodesSet;
		protected bool _internalACDCountSet;
		protected bool _internalACDDurationSet;
		protected bool _externalACDCountSet;
		protected bool _externalACDDurationSet;
		protected bool _internalNonACDCountSet;
		protected bool _internalNonACDDurationSet;
		protected bool _externalNonACDCountSet;
		protected bool _externalNonACDDurationSet;
		protected bool _internalOutCountSet;
		protected bool _internalOutDurationSet;
		protected bool _externalOutCountSet;
		protected bool _externalOutDurationSet;
		protected bool _trunkBusyPeak1Set;

		///<summary>
		///Create a new instance of the <see cref="Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod"/> class.
		///</summary>
        public Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod() : this(ConnectionUtilty.GetConnectionString())
        {
		}

		/// <summary>
		/// Empty only until a constructor body runs, because both constructors assign the
		/// ConnectionString property. The parameterless one passes along whatever
		/// ConnectionUtilty.GetConnectionString returns.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until an Execute call gets a result from ExecuteNonQuery. If Execute throws
		/// before that point the previous value remains, so a fresh instance whose only call failed
		/// still reports -1.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Every backing field starts as its SqlTypes Null. A Null field with a false flag means
		/// "not supplied": Execute then leaves the parameter's Value unassigned. SqlClient sends
		/// such a parameter as default, so the procedure's own default applies, or SQL Server
		/// reports the parameter as missing if the procedure declares none.
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _midnightStartDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected System.Data.SqlTypes.SqlInt32 _fKDayOfWeek = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _fKTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlGuid _fKTrunk = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlString _position = System.Data.SqlTypes.SqlString.Null;
		protected System.Data.SqlTypes.SqlInt32 _shortACD = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _aCDCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _aCDDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _aCDTTAns = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _shortNonACD = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _nonACDCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _nonACDDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _nonACDTTAns = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _shortOut = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _outCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _outDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _abandonCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _tTAbandon = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _requeueCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _transferIn = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _transferOut = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _conference = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _accountCodes = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _outAccountCodes = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _internalACDCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _internalACDDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _externalACDCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _externalACDDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _internalNonACDCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _internalNonACDDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _externalNonACDCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _externalNonACDDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _internalOutCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _internalOutDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _externalOutCount = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _externalOutDuration = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _trunkBusyPeak1 = System.Data.SqlTypes.SqlInt32.Null;

		///<summary>
		///Create a new instance of the <see cref="Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod"/> class.
		///</summary>
		///<param name="connectionString">The connection string to connect to the database on.</param>
		public Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod(string connectionString)
        {
            // Assigns through the property rather than the field. No check is made here, so a null
            // or malformed string only surfaces when Execute constructs or opens its
            // SqlConnection.
            ConnectionString = connectionString;
		}
        /// <summary>
        /// Gets or sets the connection string used to connect to the database when Execute() is called.
        /// </summary>
        /// <returns>The connection string used to connect to the database when Execute() is called.</returns>
		public string ConnectionString
		{
			get
			{
				// Returns the stored string as-is. No fallback to the default connection string
				// happens here if a caller set it to null.
				return _connectionString;
			}
			set
			{
				// Read afresh by each Execute, so changing it between calls points the next call
				// at another database without building a new instance.
				_connectionString = value;
			}
		}
		/// <summary>
		/// Gets The ReturnValue value.
		/// </summary>
		/// <returns>The ReturnValue value.</returns>
        public int ReturnValue
		{
			get
			{
				// 0 on a new instance. Execute overwrites it only when the return-value parameter
				// comes back non-null, so after a failed call the code from an earlier successful
				// call can still be read here.
				return _returnValue;
			}
		}
		/// <summary>
		/// Gets the RecordsAffected value.
		/// </summary>
		/// <returns>The RecordsAffected value.</returns>
		public int RecordsAffected
		{
			get
			{
				// The count from the last completed ExecuteNonQuery, or -1 before any. SQL Server
				// can also yield -1 itself, for example when the procedure runs with SET NOCOUNT
				// ON, so -1 does not by itself mean Execute never ran.
				return _recordsAffected;
			}
		}

		/// <summary>
		/// Gets or sets the PIn_MidnightStartDate value.
		/// </summary>
		/// <returns>The PIn_MidnightStartDate value.</returns>
        public System.Data.SqlTypes.SqlDateTime PIn_MidnightStartDate
        {
            get
            {
                // Returns the stored value even when it is Null. Callers can test IsNull on it,
                // whereas ToString reads .Value and throws in that case.
                return _midnightStartDate;
			}
            set
            {
	            _midnightStartDate = value;
	            // Raising the flag here, even when the assigned value is SqlDateTime.Null, is what
	            // makes Execute send an explicit NULL for @MidnightStartDate instead of leaving it
	            // unsupplied.
	            _midnightStartDateSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_FKDayOfWeek value.
		/// </summary>
		/// <returns>The PIn_FKDayOfWeek value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_FKDayOfWeek
        {
            get
            {
                return _fKDayOfWeek;
			}
            set
            {
	            _fKDayOfWeek = value;
	            // Every setter below follows this pattern: value and flag are written together.
	            // Through the public members there is no way to lower the flag again, so
	            // "unsupplied" can only be restored on a new instance.
	            _fKDayOfWeekSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_FKTimeInterval value.
		/// </summary>
		/// <returns>The PIn_FKTimeInterval value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_FKTimeInterval
        {
            get
            {
                return _fKTimeInterval;
			}
            set
            {
	            _fKTimeInterval = value;
	            _fKTimeIntervalSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_FKTrunk value.
		/// </summary>
		/// <returns>The PIn_FKTrunk value.</returns>
        public System.Data.SqlTypes.SqlGuid PIn_FKTrunk
        {
            get
            {
                return _fKTrunk;
			}
            set
            {
	            _fKTrunk = value;
	            // A SqlGuid.Null assigned here still marks the parameter as set. ToString, which
	            // ignores flags, writes NULL for it either way.
	            _fKTrunkSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_Position value.
		/// </summary>
		/// <returns>The PIn_Position value.</returns>
        public System.Data.SqlTypes.SqlString PIn_Position
        {
            get
            {
                // Returned as stored and untruncated, even when longer than the 15 characters
                // Execute actually sends.
                return _position;
			}
            set
            {
	            // No length check is made here. A string longer than 15 characters is accepted and
	            // is only cut when Execute binds it to the size-15 varchar parameter.
	            _position = value;
	            _positionSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ShortACD value.
		/// </summary>
		/// <returns>The PIn_ShortACD value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ShortACD
        {
            get
            {
                return _shortACD;
			}
            set
            {
	            _shortACD = value;
	            _shortACDSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ACDCount value.
		/// </summary>
		/// <returns>The PIn_ACDCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ACDCount
        {
            get
            {
                return _aCDCount;
			}
            set
            {
	            // The count and duration properties carry no range checks. Any SqlInt32, including
	            // negatives or zero, passes straight through to the procedure.
	            _aCDCount = value;
	            _aCDCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ACDDuration value.
		/// </summary>
		/// <returns>The PIn_ACDDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ACDDuration
        {
            get
            {
                return _aCDDuration;
			}
            set
            {
	            _aCDDuration = value;
	            _aCDDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ACDTTAns value.
		/// </summary>
		/// <returns>The PIn_ACDTTAns value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ACDTTAns
        {
            get
            {
                return _aCDTTAns;
			}
            set
            {
	            _aCDTTAns = value;
	            _aCDTTAnsSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ShortNonACD value.
		/// </summary>
		/// <returns>The PIn_ShortNonACD value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ShortNonACD
        {
            get
            {
                return _shortNonACD;
			}
            set
            {
	            _shortNonACD = value;
	            _shortNonACDSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_NonACDCount value.
		/// </summary>
		/// <returns>The PIn_NonACDCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_NonACDCount
        {
            get
            {
                return _nonACDCount;
			}
            set
            {
	            _nonACDCount = value;
	            _nonACDCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_NonACDDuration value.
		/// </summary>
		/// <returns>The PIn_NonACDDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_NonACDDuration
        {
            get
            {
                return _nonACDDuration;
			}
            set
            {
	            _nonACDDuration = value;
	            _nonACDDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_NonACDTTAns value.
		/// </summary>
		/// <returns>The PIn_NonACDTTAns value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_NonACDTTAns
        {
            get
            {
                return _nonACDTTAns;
			}
            set
            {
	            _nonACDTTAns = value;
	            _nonACDTTAnsSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ShortOut value.
		/// </summary>
		/// <returns>The PIn_ShortOut value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ShortOut
        {
            get
            {
                return _shortOut;
			}
            set
            {
	            _shortOut = value;
	            _shortOutSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_OutCount value.
		/// </summary>
		/// <returns>The PIn_OutCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_OutCount
        {
            get
            {
                return _outCount;
			}
            set
            {
	            _outCount = value;
	            _outCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_OutDuration value.
		/// </summary>
		/// <returns>The PIn_OutDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_OutDuration
        {
            get
            {
                return _outDuration;
			}
            set
            {
	            _outDuration = value;
	            _outDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_AbandonCount value.
		/// </summary>
		/// <returns>The PIn_AbandonCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_AbandonCount
        {
            get
            {
                return _abandonCount;
			}
            set
            {
	            _abandonCount = value;
	            _abandonCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_TTAbandon value.
		/// </summary>
		/// <returns>The PIn_TTAbandon value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_TTAbandon
        {
            get
            {
                return _tTAbandon;
			}
            set
            {
	            _tTAbandon = value;
	            _tTAbandonSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_RequeueCount value.
		/// </summary>
		/// <returns>The PIn_RequeueCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_RequeueCount
        {
            get
            {
                return _requeueCount;
			}
            set
            {
	            _requeueCount = value;
	            _requeueCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_TransferIn value.
		/// </summary>
		/// <returns>The PIn_TransferIn value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_TransferIn
        {
            get
            {
                return _transferIn;
			}
            set
            {
	            _transferIn = value;
	            _transferInSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_TransferOut value.
		/// </summary>
		/// <returns>The PIn_TransferOut value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_TransferOut
        {
            get
            {
                return _transferOut;
			}
            set
            {
	            _transferOut = value;
	            _transferOutSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_Conference value.
		/// </summary>
		/// <returns>The PIn_Conference value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_Conference
        {
            get
            {
                return _conference;
			}
            set
            {
	            _conference = value;
	            _conferenceSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_AccountCodes value.
		/// </summary>
		/// <returns>The PIn_AccountCodes value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_AccountCodes
        {
            get
            {
                return _accountCodes;
			}
            set
            {
	            _accountCodes = value;
	            _accountCodesSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_OutAccountCodes value.
		/// </summary>
		/// <returns>The PIn_OutAccountCodes value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_OutAccountCodes
        {
            get
            {
                return _outAccountCodes;
			}
            set
            {
	            _outAccountCodes = value;
	            _outAccountCodesSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_InternalACDCount value.
		/// </summary>
		/// <returns>The PIn_InternalACDCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_InternalACDCount
        {
            get
            {
                return _internalACDCount;
			}
            set
            {
	            _internalACDCount = value;
	            _internalACDCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_InternalACDDuration value.
		/// </summary>
		/// <returns>The PIn_InternalACDDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_InternalACDDuration
        {
            get
            {
                return _internalACDDuration;
			}
            set
            {
	            _internalACDDuration = value;
	            _internalACDDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ExternalACDCount value.
		/// </summary>
		/// <returns>The PIn_ExternalACDCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ExternalACDCount
        {
            get
            {
                return _externalACDCount;
			}
            set
            {
	            _externalACDCount = value;
	            _externalACDCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ExternalACDDuration value.
		/// </summary>
		/// <returns>The PIn_ExternalACDDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ExternalACDDuration
        {
            get
            {
                return _externalACDDuration;
			}
            set
            {
	            _externalACDDuration = value;
	            _externalACDDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_InternalNonACDCount value.
		/// </summary>
		/// <returns>The PIn_InternalNonACDCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_InternalNonACDCount
        {
            get
            {
                return _internalNonACDCount;
			}
            set
            {
	            _internalNonACDCount = value;
	            _internalNonACDCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_InternalNonACDDuration value.
		/// </summary>
		/// <returns>The PIn_InternalNonACDDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_InternalNonACDDuration
        {
            get
            {
                return _internalNonACDDuration;
			}
            set
            {
	            _internalNonACDDuration = value;
	            _internalNonACDDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ExternalNonACDCount value.
		/// </summary>
		/// <returns>The PIn_ExternalNonACDCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ExternalNonACDCount
        {
            get
            {
                return _externalNonACDCount;
			}
            set
            {
	            _externalNonACDCount = value;
	            _externalNonACDCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ExternalNonACDDuration value.
		/// </summary>
		/// <returns>The PIn_ExternalNonACDDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ExternalNonACDDuration
        {
            get
            {
                return _externalNonACDDuration;
			}
            set
            {
	            _externalNonACDDuration = value;
	            _externalNonACDDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_InternalOutCount value.
		/// </summary>
		/// <returns>The PIn_InternalOutCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_InternalOutCount
        {
            get
            {
                return _internalOutCount;
			}
            set
            {
	            _internalOutCount = value;
	            _internalOutCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_InternalOutDuration value.
		/// </summary>
		/// <returns>The PIn_InternalOutDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_InternalOutDuration
        {
            get
            {
                return _internalOutDuration;
			}
            set
            {
	            _internalOutDuration = value;
	            _internalOutDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ExternalOutCount value.
		/// </summary>
		/// <returns>The PIn_ExternalOutCount value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ExternalOutCount
        {
            get
            {
                return _externalOutCount;
			}
            set
            {
	            _externalOutCount = value;
	            _externalOutCountSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_ExternalOutDuration value.
		/// </summary>
		/// <returns>The PIn_ExternalOutDuration value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_ExternalOutDuration
        {
            get
            {
                return _externalOutDuration;
			}
            set
            {
	            _externalOutDuration = value;
	            _externalOutDurationSet = true;
            }
        }

		/// <summary>
		/// Gets or sets the PIn_TrunkBusyPeak1 value.
		/// </summary>
		/// <returns>The PIn_TrunkBusyPeak1 value.</returns>
        public System.Data.SqlTypes.SqlInt32 PIn_TrunkBusyPeak1
        {
            get
            {
                return _trunkBusyPeak1;
			}
            set
            {
	            _trunkBusyPeak1 = value;
	            // Last setter. Properties can be assigned in any order because Execute reads all
	            // of them only when it runs.
	            _trunkBusyPeak1Set = true;
            }
        }

		///<summary>
		///Execute the stored procedure.
		///</summary>
        public virtual void Execute()
        {
            // Command and connection are created before the try so the finally block can close and
            // dispose them, whatever fails while parameters are built or while the procedure runs.
            SqlCommand objSqlCommand = new SqlCommand();
            SqlConnection objSqlConnection = new SqlConnection(ConnectionString);

            try
            {
                // Configure the SqlCommand and SqlParameter objects.
                objSqlCommand.Connection = objSqlConnection;
                // Schema-qualified, bracketed procedure name. With CommandType.StoredProcedure,
                // SqlClient calls this procedure directly and the parameters travel by name, not
                // by position.
                objSqlCommand.CommandText = "[dbo].[proc_InsertUpdateData_TrunkPerformanceByPeriod]";
                objSqlCommand.CommandType = CommandType.StoredProcedure;

                // Return Value
                SqlParameter objReturnValueParameter = objSqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                // The return-value parameter is read back after ExecuteNonQuery. Its place in the
                // collection does not matter, because SqlClient identifies it by its ReturnValue
                // direction rather than by order.
                objReturnValueParameter.Direction = ParameterDirection.ReturnValue;
                // Every input parameter follows the same three steps: add it with an explicit
                // SqlDbType, mark it Input, and assign Value only when the caller set the property
                // or the field holds a non-null value.
                SqlParameter objMidnightStartDateParameter = objSqlCommand.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
                objMidnightStartDateParameter.Direction = ParameterDirection.Input;
                // The second test also catches a derived class that wrote the protected field
                // directly without raising the flag. If both tests fail, Value stays unassigned
                // and the procedure's default is used. If the flag is up but the value is Null,
                // SQL NULL is sent.
                if (_midnightStartDateSet  ||  !PIn_MidnightStartDate.IsNull)
                {
                    // The SqlDateTime itself is given as the Value. SqlClient accepts SqlTypes
                    // values directly, so a non-null value goes across as a datetime and a Null
                    // goes across as SQL NULL.
                    objMidnightStartDateParameter.Value = PIn_MidnightStartDate;
                }

                SqlParameter objFKDayOfWeekParameter = objSqlCommand.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
                objFKDayOfWeekParameter.Direction = ParameterDirection.Input;
                if (_fKDayOfWeekSet  ||  !PIn_FKDayOfWeek.IsNull)
                {
                    objFKDayOfWeekParameter.Value = PIn_FKDayOfWeek;
                }

                SqlParameter objFKTimeIntervalParameter = objSqlCommand.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
                objFKTimeIntervalParameter.Direction = ParameterDirection.Input;
                if (_fKTimeIntervalSet  ||  !PIn_FKTimeInterval.IsNull)
                {
                    objFKTimeIntervalParameter.Value = PIn_FKTimeInterval;
                }

                // The uniqueidentifier type matches the SqlGuid property, so a set guid is sent
                // without any string conversion.
                SqlParameter objFKTrunkParameter = objSqlCommand.Parameters.Add("@FKTrunk", SqlDbType.UniqueIdentifier);
                objFKTrunkParameter.Direction = ParameterDirection.Input;
                if (_fKTrunkSet  ||  !PIn_FKTrunk.IsNull)
                {
                    objFKTrunkParameter.Value = PIn_FKTrunk;
                }

                SqlParameter objPositionParameter = objSqlCommand.Parameters.Add("@Position", SqlDbType.VarChar);
                objPositionParameter.Direction = ParameterDirection.Input;
                // Size caps what is sent. A 20-character Position is cut to its first 15
                // characters before the procedure sees it, while ToString still writes all 20.
                objPositionParameter.Size = 15;
                if (_positionSet  ||  !PIn_Position.IsNull)
                {
                    objPositionParameter.Value = PIn_Position;
                }

                // From here to @TrunkBusyPeak1, every parameter is an int mirroring a SqlInt32
                // property and is handled exactly as @MidnightStartDate is above. Each name passed
                // to Parameters.Add must equal the procedure's parameter name, since binding is by
                // name.
                SqlParameter objShortACDParameter = objSqlCommand.Parameters.Add("@ShortACD", SqlDbType.Int);
                objShortACDParameter.Direction = ParameterDirection.Input;
                if (_shortACDSet  ||  !PIn_ShortACD.IsNull)
                {
                    objShortACDParameter.Value = PIn_ShortACD;
                }

                SqlParameter objACDCountParameter = objSqlCommand.Parameters.Add("@ACDCount", SqlDbType.Int);
                objACDCountParameter.Direction = ParameterDirection.Input;
                if (_aCDCountSet  ||  !PIn_ACDCount.IsNull)
                {
                    objACDCountParameter.Value = PIn_ACDCount;
                }

                SqlParameter objACDDurationParameter = objSqlCommand.Parameters.Add("@ACDDuration", SqlDbType.Int);
                objACDDurationParameter.Direction = ParameterDirection.Input;
                if (_aCDDurationSet  ||  !PIn_ACDDuration.IsNull)
                {
                    objACDDurationParameter.Value = PIn_ACDDuration;
                }

                SqlParameter objACDTTAnsParameter = objSqlCommand.Parameters.Add("@ACDTTAns", SqlDbType.Int);
                objACDTTAnsParameter.Direction = ParameterDirection.Input;
                if (_aCDTTAnsSet  ||  !PIn_ACDTTAns.IsNull)
                {
                    objACDTTAnsParameter.Value = PIn_ACDTTAns;
                }

                SqlParameter objShortNonACDParameter = objSqlCommand.Parameters.Add("@ShortNonACD", SqlDbType.Int);
                objShortNonACDParameter.Direction = ParameterDirection.Input;
                if (_shortNonACDSet  ||  !PIn_ShortNonACD.IsNull)
                {
                    objShortNonACDParameter.Value = PIn_ShortNonACD;
                }

                SqlParameter objNonACDCountParameter = objSqlCommand.Parameters.Add("@NonACDCount", SqlDbType.Int);
                objNonACDCountParameter.Direction = ParameterDirection.Input;
                if (_nonACDCountSet  ||  !PIn_NonACDCount.IsNull)
                {
                    objNonACDCountParameter.Value = PIn_NonACDCount;
                }

                SqlParameter objNonACDDurationParameter = objSqlCommand.Parameters.Add("@NonACDDuration", SqlDbType.Int);
                objNonACDDurationParameter.Direction = ParameterDirection.Input;
                if (_nonACDDurationSet  ||  !PIn_NonACDDuration.IsNull)
                {
                    objNonACDDurationParameter.Value = PIn_NonACDDuration;
                }

                SqlParameter objNonACDTTAnsParameter = objSqlCommand.Parameters.Add("@NonACDTTAns", SqlDbType.Int);
                objNonACDTTAnsParameter.Direction = ParameterDirection.Input;
                if (_nonACDTTAnsSet  ||  !PIn_NonACDTTAns.IsNull)
                {
                    objNonACDTTAnsParameter.Value = PIn_NonACDTTAns;
                }

                SqlParameter objShortOutParameter = objSqlCommand.Parameters.Add("@ShortOut", SqlDbType.Int);
                objShortOutParameter.Direction = ParameterDirection.Input;
                if (_shortOutSet  ||  !PIn_ShortOut.IsNull)
                {
                    objShortOutParameter.Value = PIn_ShortOut;
                }

                SqlParameter objOutCountParameter = objSqlCommand.Parameters.Add("@OutCount", SqlDbType.Int);
                objOutCountParameter.Direction = ParameterDirection.Input;
                if (_outCountSet  ||  !PIn_OutCount.IsNull)
                {
                    objOutCountParameter.Value = PIn_OutCount;
                }

                SqlParameter objOutDurationParameter = objSqlCommand.Parameters.Add("@OutDuration", SqlDbType.Int);
                objOutDurationParameter.Direction = ParameterDirection.Input;
                if (_outDurationSet  ||  !PIn_OutDuration.IsNull)
                {
                    objOutDurationParameter.Value = PIn_OutDuration;
                }

                SqlParameter objAbandonCountParameter = objSqlCommand.Parameters.Add("@AbandonCount", SqlDbType.Int);
                objAbandonCountParameter.Direction = ParameterDirection.Input;
                if (_abandonCountSet  ||  !PIn_AbandonCount.IsNull)
                {
                    objAbandonCountParameter.Value = PIn_AbandonCount;
                }

                SqlParameter objTTAbandonParameter = objSqlCommand.Parameters.Add("@TTAbandon", SqlDbType.Int);
                objTTAbandonParameter.Direction = ParameterDirection.Input;
                if (_tTAbandonSet  ||  !PIn_TTAbandon.IsNull)
                {
                    objTTAbandonParameter.Value = PIn_TTAbandon;
                }

                SqlParameter objRequeueCountParameter = objSqlCommand.Parameters.Add("@RequeueCount", SqlDbType.Int);
                objRequeueCountParameter.Direction = ParameterDirection.Input;
                if (_requeueCountSet  ||  !PIn_RequeueCount.IsNull)
                {
                    objRequeueCountParameter.Value = PIn_RequeueCount;
                }

                SqlParameter objTransferInParameter = objSqlCommand.Parameters.Add("@TransferIn", SqlDbType.Int);
                objTransferInParameter.Direction = ParameterDirection.Input;
                if (_transferInSet  ||  !PIn_TransferIn.IsNull)
                {
                    objTransferInParameter.Value = PIn_TransferIn;
                }

                SqlParameter objTransferOutParameter = objSqlCommand.Parameters.Add("@TransferOut", SqlDbType.Int);
                objTransferOutParameter.Direction = ParameterDirection.Input;
                if (_transferOutSet  ||  !PIn_TransferOut.IsNull)
                {
                    objTransferOutParameter.Value = PIn_TransferOut;
                }

                SqlParameter objConferenceParameter = objSqlCommand.Parameters.Add("@Conference", SqlDbType.Int);
                objConferenceParameter.Direction = ParameterDirection.Input;
                if (_conferenceSet  ||  !PIn_Conference.IsNull)
                {
                    objConferenceParameter.Value = PIn_Conference;
                }

                SqlParameter objAccountCodesParameter = objSqlCommand.Parameters.Add("@AccountCodes", SqlDbType.Int);
                objAccountCodesParameter.Direction = ParameterDirection.Input;
                if (_accountCodesSet  ||  !PIn_AccountCodes.IsNull)
                {
                    objAccountCodesParameter.Value = PIn_AccountCodes;
                }

                SqlParameter objOutAccountCodesParameter = objSqlCommand.Parameters.Add("@OutAccountCodes", SqlDbType.Int);
                objOutAccountCodesParameter.Direction = ParameterDirection.Input;
                if (_outAccountCodesSet  ||  !PIn_OutAccountCodes.IsNull)
                {
                    objOutAccountCodesParameter.Value = PIn_OutAccountCodes;
                }

                SqlParameter objInternalACDCountParameter = objSqlCommand.Parameters.Add("@InternalACDCount", SqlDbType.Int);
                objInternalACDCountParameter.Direction = ParameterDirection.Input;
                if (_internalACDCountSet  ||  !PIn_InternalACDCount.IsNull)
                {
                    objInternalACDCountParameter.Value = PIn_InternalACDCount;
                }

                SqlParameter objInternalACDDurationParameter = objSqlCommand.Parameters.Add("@InternalACDDuration", SqlDbType.Int);
                objInternalACDDurationParameter.Direction = ParameterDirection.Input;
                if (_internalACDDurationSet  ||  !PIn_InternalACDDuration.IsNull)
                {
                    objInternalACDDurationParameter.Value = PIn_InternalACDDuration;
                }

                SqlParameter objExternalACDCountParameter = objSqlCommand.Parameters.Add("@ExternalACDCount", SqlDbType.Int);
                objExternalACDCountParameter.Direction = ParameterDirection.Input;
                if (_externalACDCountSet  ||  !PIn_ExternalACDCount.IsNull)
                {
                    objExternalACDCountParameter.Value = PIn_ExternalACDCount;
                }

                SqlParameter objExternalACDDurationParameter = objSqlCommand.Parameters.Add("@ExternalACDDuration", SqlDbType.Int);
                objExternalACDDurationParameter.Direction = ParameterDirection.Input;
                if (_externalACDDurationSet  ||  !PIn_ExternalACDDuration.IsNull)
                {
                    objExternalACDDurationParameter.Value = PIn_ExternalACDDuration;
                }

                SqlParameter objInternalNonACDCountParameter = objSqlCommand.Parameters.Add("@InternalNonACDCount", SqlDbType.Int);
                objInternalNonACDCountParameter.Direction = ParameterDirection.Input;
                if (_internalNonACDCountSet  ||  !PIn_InternalNonACDCount.IsNull)
                {
                    objInternalNonACDCountParameter.Value = PIn_InternalNonACDCount;
                }

                SqlParameter objInternalNonACDDurationParameter = objSqlCommand.Parameters.Add("@InternalNonACDDuration", SqlDbType.Int);
                objInternalNonACDDurationParameter.Direction = ParameterDirection.Input;
                if (_internalNonACDDurationSet  ||  !PIn_InternalNonACDDuration.IsNull)
                {
                    objInternalNonACDDurationParameter.Value = PIn_InternalNonACDDuration;
                }

                SqlParameter objExternalNonACDCountParameter = objSqlCommand.Parameters.Add("@ExternalNonACDCount", SqlDbType.Int);
                objExternalNonACDCountParameter.Direction = ParameterDirection.Input;
                if (_externalNonACDCountSet  ||  !PIn_ExternalNonACDCount.IsNull)
                {
                    objExternalNonACDCountParameter.Value = PIn_ExternalNonACDCount;
                }

                SqlParameter objExternalNonACDDurationParameter = objSqlCommand.Parameters.Add("@ExternalNonACDDuration", SqlDbType.Int);
                objExternalNonACDDurationParameter.Direction = ParameterDirection.Input;
                if (_externalNonACDDurationSet  ||  !PIn_ExternalNonACDDuration.IsNull)
                {
                    objExternalNonACDDurationParameter.Value = PIn_ExternalNonACDDuration;
                }

                SqlParameter objInternalOutCountParameter = objSqlCommand.Parameters.Add("@InternalOutCount", SqlDbType.Int);
                objInternalOutCountParameter.Direction = ParameterDirection.Input;
                if (_internalOutCountSet  ||  !PIn_InternalOutCount.IsNull)
                {
                    objInternalOutCountParameter.Value = PIn_InternalOutCount;
                }

                SqlParameter objInternalOutDurationParameter = objSqlCommand.Parameters.Add("@InternalOutDuration", SqlDbType.Int);
                objInternalOutDurationParameter.Direction = ParameterDirection.Input;
                if (_internalOutDurationSet  ||  !PIn_InternalOutDuration.IsNull)
                {
                    objInternalOutDurationParameter.Value = PIn_InternalOutDuration;
                }

                SqlParameter objExternalOutCountParameter = objSqlCommand.Parameters.Add("@ExternalOutCount", SqlDbType.Int);
                objExternalOutCountParameter.Direction = ParameterDirection.Input;
                if (_externalOutCountSet  ||  !PIn_ExternalOutCount.IsNull)
                {
                    objExternalOutCountParameter.Value = PIn_ExternalOutCount;
                }

                SqlParameter objExternalOutDurationParameter = objSqlCommand.Parameters.Add("@ExternalOutDuration", SqlDbType.Int);
                objExternalOutDurationParameter.Direction = ParameterDirection.Input;
                if (_externalOutDurationSet  ||  !PIn_ExternalOutDuration.IsNull)
                {
                    objExternalOutDurationParameter.Value = PIn_ExternalOutDuration;
                }

                // Final parameter. A new procedure parameter needs its own field, flag, property,
                // block here, ToString entry and static Execute argument, all kept in step.
                SqlParameter objTrunkBusyPeak1Parameter = objSqlCommand.Parameters.Add("@TrunkBusyPeak1", SqlDbType.Int);
                objTrunkBusyPeak1Parameter.Direction = ParameterDirection.Input;
                // As with every block above, the condition is evaluated on its own. A parameter
                // that fails it is still present in the collection, just without a Value.
                if (_trunkBusyPeak1Set  ||  !PIn_TrunkBusyPeak1.IsNull)
                {
                    objTrunkBusyPeak1Parameter.Value = PIn_TrunkBusyPeak1;
                }



                // Execute the command and get the results.
                objSqlConnection.Open();
                // The connection opens only after all parameters are built, so it is held just for
                // the call. An exception from Open or ExecuteNonQuery propagates after the finally
                // block runs, leaving both result properties unchanged.
                _recordsAffected = objSqlCommand.ExecuteNonQuery();
                // The return value is filled in only once the call has completed. This guard keeps
                // the cast below from failing if nothing came back.
                if (objReturnValueParameter.Value != null  &&  objReturnValueParameter.Value != DBNull.Value)
                {
                    // Unboxing cast: for an Int return parameter SqlClient stores a boxed Int32,
                    // which this yields directly.
                    _returnValue = (int)objReturnValueParameter.Value;
                }

            }
            finally
            {
                // If Open itself threw, the state is not Open and Close is skipped. The Dispose
                // calls below run in every case.
                if (objSqlConnection.State == ConnectionState.Open)
                {
                    objSqlConnection.Close();
                }
                // Disposing the connection returns it to the pool when pooling is enabled. The
                // command is disposed after the connection it references.
                objSqlConnection.Dispose();
                objSqlCommand.Dispose();
            }
        }

      	///<summary>
		///Creates the SQL text for this command.
		///</summary>
        public override string ToString()
        {
            // The script starts with set dateformat mdy so the server reads the month-first date
            // written below the same way, whatever the session's language or date setting.
            StringBuilder objSB = new StringBuilder("set dateformat mdy;");
            // Unlike Execute, every argument is written positionally and the ...Set flags are
            // ignored. The order below must therefore match the procedure's declared parameter
            // order, and a parameter Execute would leave unsupplied appears here as Null instead
            // of falling back to its default.
            objSB.Append("exec [dbo].[proc_InsertUpdateData_TrunkPerformanceByPeriod]");

            // SqlDateTime.Value throws SqlNullValueException when the property is Null, so
            // ToString fails on an instance without a start date. Fractional seconds are not
            // written: a time of 23:59:59.997 appears as 23:59:59.
            objSB.Append(String.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
            // A SqlInt32 formats through its own ToString. A number such as 42 is written bare,
            // and a Null is written as the word Null, which T-SQL reads as NULL because keywords
            // are case-insensitive.
            objSB.Append(String.Format(" {0} ,", PIn_FKDayOfWeek));
            objSB.Append(String.Format(" {0} ,", PIn_FKTimeInterval));
            // The guid is written as a quoted string, which SQL Server converts to
            // uniqueidentifier. A Null guid is written as unquoted NULL.
            objSB.Append(PIn_FKTrunk.IsNull ? " NULL ," : String.Format(" '{0}' ,", PIn_FKTrunk));
            // Single quotes inside Position are doubled so the value stays one literal: a'b is
            // written as 'a''b'. No 15-character cut is applied here, unlike the bound parameter
            // in Execute.
            objSB.Append(PIn_Position.IsNull ? " NULL ," : String.Format(" '{0}' ,", PIn_Position.ToString().Replace("'", "''")));
            objSB.Append(String.Format(" {0} ,", PIn_ShortACD));
            objSB.Append(String.Format(" {0} ,", PIn_ACDCount));
            objSB.Append(String.Format(" {0} ,", PIn_ACDDuration));
            objSB.Append(String.Format(" {0} ,", PIn_ACDTTAns));
            objSB.Append(String.Format(" {0} ,", PIn_ShortNonACD));
            objSB.Append(String.Format(" {0} ,", PIn_NonACDCount));
            objSB.Append(String.Format(" {0} ,", PIn_NonACDDuration));
            objSB.Append(String.Format(" {0} ,", PIn_NonACDTTAns));
            objSB.Append(String.Format(" {0} ,", PIn_ShortOut));
            objSB.Append(String.Format(" {0} ,", PIn_OutCount));
            objSB.Append(String.Format(" {0} ,", PIn_OutDuration));
            objSB.Append(String.Format(" {0} ,", PIn_AbandonCount));
            objSB.Append(String.Format(" {0} ,", PIn_TTAbandon));
            objSB.Append(String.Format(" {0} ,", PIn_RequeueCount));
            objSB.Append(String.Format(" {0} ,", PIn_TransferIn));
            objSB.Append(String.Format(" {0} ,", PIn_TransferOut));
            objSB.Append(String.Format(" {0} ,", PIn_Conference));
            objSB.Append(String.Format(" {0} ,", PIn_AccountCodes));
            objSB.Append(String.Format(" {0} ,", PIn_OutAccountCodes));
            objSB.Append(String.Format(" {0} ,", PIn_InternalACDCount));
            objSB.Append(String.Format(" {0} ,", PIn_InternalACDDuration));
            objSB.Append(String.Format(" {0} ,", PIn_ExternalACDCount));
            objSB.Append(String.Format(" {0} ,", PIn_ExternalACDDuration));
            objSB.Append(String.Format(" {0} ,", PIn_InternalNonACDCount));
            objSB.Append(String.Format(" {0} ,", PIn_InternalNonACDDuration));
            objSB.Append(String.Format(" {0} ,", PIn_ExternalNonACDCount));
            objSB.Append(String.Format(" {0} ,", PIn_ExternalNonACDDuration));
            objSB.Append(String.Format(" {0} ,", PIn_InternalOutCount));
            objSB.Append(String.Format(" {0} ,", PIn_InternalOutDuration));
            objSB.Append(String.Format(" {0} ,", PIn_ExternalOutCount));
            objSB.Append(String.Format(" {0} ,", PIn_ExternalOutDuration));
            // The last value has no trailing comma, which closes the argument list.
            objSB.Append(String.Format(" {0} ", PIn_TrunkBusyPeak1));

            // Returns the script text only. Execute never builds or runs this string.
            return objSB.ToString();
		}

		///<summary>
		///Create an instance of the <see cref="Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod"/> class and execute the stored procedure.
		///</summary>
		public static void Execute(string connectionString
			, System.Data.SqlTypes.SqlDateTime midnightStartDate
			, System.Data.SqlTypes.SqlInt32 fKDayOfWeek
			, System.Data.SqlTypes.SqlInt32 fKTimeInterval
			, System.Data.SqlTypes.SqlGuid fKTrunk
			, System.Data.SqlTypes.SqlString position
			, System.Data.SqlTypes.SqlInt32 shortACD
			, System.Data.SqlTypes.SqlInt32 aCDCount
			, System.Data.SqlTypes.SqlInt32 aCDDuration
			, System.Data.SqlTypes.SqlInt32 aCDTTAns
			, System.Data.SqlTypes.SqlInt32 shortNonACD
			, System.Data.SqlTypes.SqlInt32 nonACDCount
			, System.Data.SqlTypes.SqlInt32 nonACDDuration
			, System.Data.SqlTypes.SqlInt32 nonACDTTAns
			, System.Data.SqlTypes.SqlInt32 shortOut
			, System.Data.SqlTypes.SqlInt32 outCount
			, System.Data.SqlTypes.SqlInt32 outDuration
			, System.Data.SqlTypes.SqlInt32 abandonCount
			, System.Data.SqlTypes.SqlInt32 tTAbandon
			, System.Data.SqlTypes.SqlInt32 requeueCount
			, System.Data.SqlTypes.SqlInt32 transferIn
			, System.Data.SqlTypes.SqlInt32 transferOut
			, System.Data.SqlTypes.SqlInt32 conference
			, System.Data.SqlTypes.SqlInt32 accountCodes
			, System.Data.SqlTypes.SqlInt32 outAccountCodes
			, System.Data.SqlTypes.SqlInt32 internalACDCount
			, System.Data.SqlTypes.SqlInt32 internalACDDuration
			, System.Data.SqlTypes.SqlInt32 externalACDCount
			, System.Data.SqlTypes.SqlInt32 externalACDDuration
			, System.Data.SqlTypes.SqlInt32 internalNonACDCount
			, System.Data.SqlTypes.SqlInt32 internalNonACDDuration
			, System.Data.SqlTypes.SqlInt32 externalNonACDCount
			, System.Data.SqlTypes.SqlInt32 externalNonACDDuration
			, System.Data.SqlTypes.SqlInt32 internalOutCount
			, System.Data.SqlTypes.SqlInt32 internalOutDuration
			, System.Data.SqlTypes.SqlInt32 externalOutCount
			, System.Data.SqlTypes.SqlInt32 externalOutDuration
			, System.Data.SqlTypes.SqlInt32 trunkBusyPeak1
			)
		{
			// The parameterless constructor runs first and fetches the default connection string.
			// The object initializer then replaces it with the supplied one.
			new Cmd_proc_InsertUpdateData_TrunkPerformanceByPeriod()
			{
				// Every property is assigned through its setter, so every flag goes up and Execute
				// sends every parameter. A Null argument therefore arrives as SQL NULL and never
				// falls back to a procedure default. The instance is discarded afterwards, so its
				// ReturnValue and RecordsAffected are lost to this caller, while exceptions still
				// propagate.
				ConnectionString = connectionString
				, PIn_MidnightStartDate = midnightStartDate
				, PIn_FKDayOfWeek = fKDayOfWeek
				, PIn_FKTimeInterval = fKTimeInterval
				, PIn_FKTrunk = fKTrunk
				, PIn_Position = position
				, PIn_ShortACD = shortACD
				, PIn_ACDCount = aCDCount
				, PIn_ACDDuration = aCDDuration
				, PIn_ACDTTAns = aCDTTAns
				, PIn_ShortNonACD = shortNonACD
				, PIn_NonACDCount = nonACDCount
				, PIn_NonACDDuration = nonACDDuration
				, PIn_NonACDTTAns = nonACDTTAns
				, PIn_ShortOut = shortOut
				, PIn_OutCount = outCount
				, PIn_OutDuration = outDuration
				, PIn_AbandonCount = abandonCount
				, PIn_TTAbandon = tTAbandon
				, PIn_RequeueCount = requeueCount
				, PIn_TransferIn = transferIn
				, PIn_TransferOut = transferOut
				, PIn_Conference = conference
				, PIn_AccountCodes = accountCodes
				, PIn_OutAccountCodes = outAccountCodes
				, PIn_InternalACDCount = internalACDCount
				, PIn_InternalACDDuration = internalACDDuration
				, PIn_ExternalACDCount = externalACDCount
				, PIn_ExternalACDDuration = externalACDDuration
				, PIn_InternalNonACDCount = internalNonACDCount
				, PIn_InternalNonACDDuration = internalNonACDDuration
				, PIn_ExternalNonACDCount = externalNonACDCount
				, PIn_ExternalNonACDDuration = externalNonACDDuration
				, PIn_InternalOutCount = internalOutCount
				, PIn_InternalOutDuration = internalOutDuration
				, PIn_ExternalOutCount = externalOutCount
				, PIn_ExternalOutDuration = externalOutDuration
				, PIn_TrunkBusyPeak1 = trunkBusyPeak1
			}.Execute();
		}
	}
}
