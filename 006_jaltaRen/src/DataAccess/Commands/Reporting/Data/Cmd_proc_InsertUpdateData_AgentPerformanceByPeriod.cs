/*
 * Wraps one call to the stored procedure [dbo].[proc_InsertUpdateData_AgentPerformanceByPeriod]
 * and holds its 37 inputs as SqlTypes values that callers assign through the PIn_ properties
 * before calling Execute. Each setter stores its value and raises a matching Set flag. Execute
 * reads those flags to decide which parameters get a value and which are left empty so the
 * procedure's own defaults apply. Execute opens a new connection from ConnectionString, runs the
 * procedure, and stores the row count and the integer return code for the RecordsAffected and
 * ReturnValue getters. ToString renders the same call as a T-SQL exec script, and the static
 * Execute overload fills every property from its arguments and runs an instance in one step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{

    #region Custom Stored Procedure Command Calls

/// <summary>
/// An instance keeps its state between calls: values and Set flags persist after Execute, so a
/// reused instance sends everything assigned earlier again. ReturnValue also keeps its last value
/// when a later run returns none.
/// </summary>
public class Cmd_proc_InsertUpdateData_AgentPerformanceByPeriod
{
    /// <summary>
    /// Passes whatever ConnectionUtilty.GetConnectionString() returns to the string constructor.
    /// That call runs on every parameterless construction, including inside the static Execute
    /// before its own connection string replaces it.
    /// </summary>
    public Cmd_proc_InsertUpdateData_AgentPerformanceByPeriod()
        : this(ConnectionUtilty.GetConnectionString())
    {
    }

    /// <summary>
    /// Connection string read by each Execute call; it stays empty until a constructor or the
    /// ConnectionString setter assigns it.
    /// </summary>
    protected string _connectionString = string.Empty;
    /// <summary>
    /// Stays -1 until Execute finishes ExecuteNonQuery, then holds that call's result.
    /// ExecuteNonQuery can itself return -1, so -1 alone does not show whether Execute ran.
    /// </summary>
    protected int _recordsAffected = -1;
    /// <summary>
    /// Procedure return code; it is 0 by default and is only overwritten when the return parameter
    /// comes back non-null.
    /// </summary>
    protected int _returnValue;
    /// <summary>
    /// Each input is a SqlTypes field starting at Null, paired with a bool that records whether its
    /// setter was ever called. The pair lets Execute tell "never assigned" apart from "explicitly
    /// assigned Null".
    /// </summary>
    protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
    protected bool _midnightStartDateSet = false;
    protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
    protected bool _fKDayOfWeekSet = false;
    protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
    protected bool _fKTimeIntervalSet = false;
    /// <summary>
    /// SqlGuid because Execute sends this input as a UniqueIdentifier parameter.
    /// </summary>
    protected SqlGuid _fKAgent = SqlGuid.Null;
    protected bool _fKAgentSet = false;
    /// <summary>
    /// Sent as VarChar with Size 15 in Execute, so only the first 15 characters travel.
    /// </summary>
    protected SqlString _position = SqlString.Null;
    protected bool _positionSet = false;
    /// <summary>
    /// The remaining SqlInt32 and flag pairs follow the same pattern, one pair for each Int
    /// parameter of the procedure.
    /// </summary>
    protected SqlInt32 _shortACD = SqlInt32.Null;
    protected bool _shortACDSet = false;
    protected SqlInt32 _aCDCount = SqlInt32.Null;
    protected bool _aCDCountSet = false;
    protected SqlInt32 _aCDDuration = SqlInt32.Null;
    protected bool _aCDDurationSet = false;
    protected SqlInt32 _aCDTTAns = SqlInt32.Null;
    protected bool _aCDTTAnsSet = false;
    protected SqlInt32 _shortNonACD = SqlInt32.Null;
    protected bool _shortNonACDSet = false;
    protected SqlInt32 _nonACDCount = SqlInt32.Null;
    protected bool _nonACDCountSet = false;
    protected SqlInt32 _nonACDDuration = SqlInt32.Null;
    protected bool _nonACDDurationSet = false;
    protected SqlInt32 _nonACDTTAns = SqlInt32.Null;
    protected bool _nonACDTTAnsSet = false;
    protected SqlInt32 _shortOut = SqlInt32.Null;
    protected bool _shortOutSet = false;
    protected SqlInt32 _outCount = SqlInt32.Null;
    protected bool _outCountSet = false;
    protected SqlInt32 _outDuration = SqlInt32.Null;
    protected bool _outDurationSet = false;
    protected SqlInt32 _abandonCount = SqlInt32.Null;
    protected bool _abandonCountSet = false;
    protected SqlInt32 _tTAbandon = SqlInt32.Null;
    protected bool _tTAbandonSet = false;
    protected SqlInt32 _requeueCount = SqlInt32.Null;
    protected bool _requeueCountSet = false;
    protected SqlInt32 _transferIn = SqlInt32.Null;
    protected bool _transferInSet = false;
    protected SqlInt32 _transferOut = SqlInt32.Null;
    protected bool _transferOutSet = false;
    protected SqlInt32 _conference = SqlInt32.Null;
    protected bool _conferenceSet = false;
    protected SqlInt32 _accountCodes = SqlInt32.Null;
    protected bool _accountCodesSet = false;
    protected SqlInt32 _outAccountCodes = SqlInt32.Null;
    protected bool _outAccountCodesSet = false;
    protected SqlInt32 _internalACDCount = SqlInt32.Null;
    protected bool _internalACDCountSet = false;
    protected SqlInt32 _internalACDDuration = SqlInt32.Null;
    protected bool _internalACDDurationSet = false;
    protected SqlInt32 _externalACDCount = SqlInt32.Null;
    protected bool _externalACDCountSet = false;
    protected SqlInt32 _externalACDDuration = SqlInt32.Null;
    protected bool _externalACDDurationSet = false;
    protected SqlInt32 _internalNonACDCount = SqlInt32.Null;
    protected bool _internalNonACDCountSet = false;
    protected SqlInt32 _internalNonACDDuration = SqlInt32.Null;
    protected bool _internalNonACDDurationSet = false;
    protected SqlInt32 _externalNonACDCount = SqlInt32.Null;
    protected bool _externalNonACDCountSet = false;
    protected SqlInt32 _externalNonACDDuration = SqlInt32.Null;
    protected bool _externalNonACDDurationSet = false;
    protected SqlInt32 _internalOutCount = SqlInt32.Null;
    protected bool _internalOutCountSet = false;
    protected SqlInt32 _internalOutDuration = SqlInt32.Null;
    protected bool _internalOutDurationSet = false;
    protected SqlInt32 _externalOutCount = SqlInt32.Null;
    protected bool _externalOutCountSet = false;
    protected SqlInt32 _externalOutDuration = SqlInt32.Null;
    protected bool _externalOutDurationSet = false;
    protected SqlInt32 _aCDCountWithAccountCode = SqlInt32.Null;
    protected bool _aCDCountWithAccountCodeSet = false;

    /// <summary>
    /// Only stores the connection string; nothing is opened until Execute.
    /// </summary>
    public Cmd_proc_InsertUpdateData_AgentPerformanceByPeriod(string connectionString)
    {
        ConnectionString = connectionString;
    }

    /// <summary>
    /// Execute reads this each time it creates its SqlConnection, so changing it between calls
    /// sends later runs to the new target.
    /// </summary>
    public string ConnectionString
    {
        get
        {
            return _connectionString;
        }

        set
        {
            _connectionString = value;
        }
    }

    /// <summary>
    /// Only meaningful after Execute: it holds the procedure's RETURN value from the latest run
    /// that produced a non-null one.
    /// </summary>
    public int ReturnValue
    {
        get
        {
            return _returnValue;
        }
    }

    /// <summary>
    /// Rows affected as reported by the latest successful Execute, or -1 before any run.
    /// </summary>
    public int RecordsAffected
    {
        get
        {
            return _recordsAffected;
        }
    }

    /// <summary>
    /// Must be non-null before ToString is called, because ToString reads .Value, which throws
    /// SqlNullValueException on Null.
    /// </summary>
    public SqlDateTime PIn_MidnightStartDate
    {
        get
        {
            return _midnightStartDate;
        }

        // Assigning even SqlDateTime.Null marks the value as set, so Execute then sends an
        // explicit NULL instead of leaving the parameter without a value.
        set
        {
            _midnightStartDate = value;
            // The flag is never cleared, so once set, the parameter stays bound for every later
            // Execute on this instance.
            _midnightStartDateSet = true;
        }
    }
    /// <summary>
    /// Sent as Int. ToString prints it unquoted, so a Null value appears as the bare word Null.
    /// </summary>
    public SqlInt32 PIn_FKDayOfWeek
    {
        get
        {
            return _fKDayOfWeek;
        }

        set
        {
            _fKDayOfWeek = value;
            _fKDayOfWeekSet = true;
        }
    }
    public SqlInt32 PIn_FKTimeInterval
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
    public SqlGuid PIn_FKAgent
    {
        get
        {
            return _fKAgent;
        }

        set
        {
            _fKAgent = value;
            _fKAgentSet = true;
        }
    }
    public SqlString PIn_Position
    {
        get
        {
            return _position;
        }

        set
        {
            _position = value;
            _positionSet = true;
        }
    }
    /// <summary>
    /// This and every later SqlInt32 input maps one-to-one onto the Int parameter with the same
    /// name minus the PIn_ prefix. The property order matches the order Execute adds parameters and
    /// ToString prints them.
    /// </summary>
    public SqlInt32 PIn_ShortACD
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
    public SqlInt32 PIn_ACDCount
    {
        get
        {
            return _aCDCount;
        }

        set
        {
            _aCDCount = value;
            _aCDCountSet = true;
        }
    }
    public SqlInt32 PIn_ACDDuration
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
    public SqlInt32 PIn_ACDTTAns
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
    public SqlInt32 PIn_ShortNonACD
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
    public SqlInt32 PIn_NonACDCount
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
    public SqlInt32 PIn_NonACDDuration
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
    public SqlInt32 PIn_NonACDTTAns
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
    public SqlInt32 PIn_ShortOut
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
    public SqlInt32 PIn_OutCount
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
    public SqlInt32 PIn_OutDuration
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
    public SqlInt32 PIn_AbandonCount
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
    public SqlInt32 PIn_TTAbandon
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
    public SqlInt32 PIn_RequeueCount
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
    public SqlInt32 PIn_TransferIn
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
    public SqlInt32 PIn_TransferOut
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
    public SqlInt32 PIn_Conference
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
    public SqlInt32 PIn_AccountCodes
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
    public SqlInt32 PIn_OutAccountCodes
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
    public SqlInt32 PIn_InternalACDCount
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
    public SqlInt32 PIn_InternalACDDuration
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
    public SqlInt32 PIn_ExternalACDCount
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
    public SqlInt32 PIn_ExternalACDDuration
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
    public SqlInt32 PIn_InternalNonACDCount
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
    public SqlInt32 PIn_InternalNonACDDuration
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
    public SqlInt32 PIn_ExternalNonACDCount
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
    public SqlInt32 PIn_ExternalNonACDDuration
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
    public SqlInt32 PIn_InternalOutCount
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
    public SqlInt32 PIn_InternalOutDuration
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
    public SqlInt32 PIn_ExternalOutCount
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
    public SqlInt32 PIn_ExternalOutDuration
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
    /// Last input; ToString prints it without a trailing comma, which closes the argument list.
    /// </summary>
    public SqlInt32 PIn_ACDCountWithAccountCode
    {
        get
        {
            return _aCDCountWithAccountCode;
        }

        set
        {
            _aCDCountWithAccountCode = value;
            _aCDCountWithAccountCodeSet = true;
        }
    }

    /// <summary>
    /// Builds a new SqlCommand and SqlConnection for each call and adds the return-value parameter,
    /// then all 37 inputs in a fixed order. It then runs the procedure and copies the results into
    /// fields. Exceptions from opening or executing reach the caller after the finally block
    /// releases both objects, leaving RecordsAffected and ReturnValue at their earlier values.
    /// </summary>
    public virtual void Execute()
    {
        // Created before the try so the finally block can always reach and dispose them.
        SqlCommand cmd = new SqlCommand();
        SqlConnection conn = new SqlConnection(ConnectionString);

        try
        {
            cmd.Connection = conn;
            // With CommandType.StoredProcedure, SqlClient passes parameters by their @ names, so
            // each name added below must match the procedure's declaration.
            cmd.CommandText = "[dbo].[proc_InsertUpdateData_AgentPerformanceByPeriod]";
            cmd.CommandType = CommandType.StoredProcedure;

            // Added first with ReturnValue direction so the procedure's RETURN code can be read
            // back after execution; it is not a procedure argument.
            SqlParameter paramRetVal = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            paramRetVal.Direction = ParameterDirection.ReturnValue;

            SqlParameter sprmParam1 = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
            sprmParam1.Direction = ParameterDirection.Input;
            // The value is bound when the setter was called or when the field is non-null, for
            // example when a subclass writes the protected field directly. Otherwise Value stays
            // unassigned, SqlClient sends the parameter without a value, and the procedure's
            // default applies. A bound SqlDateTime.Null is sent as SQL NULL.
            if (_midnightStartDateSet || !PIn_MidnightStartDate.IsNull)
            {
                sprmParam1.Value = PIn_MidnightStartDate;
            }
            
            SqlParameter sprmParam2 = cmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
            sprmParam2.Direction = ParameterDirection.Input;
            // Same rule as above. A never-assigned PIn_FKDayOfWeek leaves @FKDayOfWeek without a
            // value. PIn_FKDayOfWeek = SqlInt32.Null sends NULL, and PIn_FKDayOfWeek = 3 sends 3.
            if (_fKDayOfWeekSet || !PIn_FKDayOfWeek.IsNull)
            {
                sprmParam2.Value = PIn_FKDayOfWeek;
            }
            
            SqlParameter sprmParam3 = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
            sprmParam3.Direction = ParameterDirection.Input;
            if (_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
            {
                sprmParam3.Value = PIn_FKTimeInterval;
            }
            
            SqlParameter sprmParam4 = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
            sprmParam4.Direction = ParameterDirection.Input;
            if (_fKAgentSet || !PIn_FKAgent.IsNull)
            {
                sprmParam4.Value = PIn_FKAgent;
            }
            
            // Declared as VarChar, so Position is sent as non-Unicode text.
            SqlParameter sprmParam5 = cmd.Parameters.Add("@Position", SqlDbType.VarChar);
            sprmParam5.Direction = ParameterDirection.Input;
            // Size 15 caps the VarChar length sent; a longer Position is cut to its first 15
            // characters here, not rejected.
            sprmParam5.Size = 15;
            if (_positionSet || !PIn_Position.IsNull)
            {
                sprmParam5.Value = PIn_Position;
            }
            
            SqlParameter sprmParam6 = cmd.Parameters.Add("@ShortACD", SqlDbType.Int);
            sprmParam6.Direction = ParameterDirection.Input;
            if (_shortACDSet || !PIn_ShortACD.IsNull)
            {
                sprmParam6.Value = PIn_ShortACD;
            }
            
            SqlParameter sprmParam7 = cmd.Parameters.Add("@ACDCount", SqlDbType.Int);
            sprmParam7.Direction = ParameterDirection.Input;
            if (_aCDCountSet || !PIn_ACDCount.IsNull)
            {
                sprmParam7.Value = PIn_ACDCount;
            }
            
            SqlParameter sprmParam8 = cmd.Parameters.Add("@ACDDuration", SqlDbType.Int);
            sprmParam8.Direction = ParameterDirection.Input;
            if (_aCDDurationSet || !PIn_ACDDuration.IsNull)
            {
                sprmParam8.Value = PIn_ACDDuration;
            }
            
            SqlParameter sprmParam9 = cmd.Parameters.Add("@ACDTTAns", SqlDbType.Int);
            sprmParam9.Direction = ParameterDirection.Input;
            if (_aCDTTAnsSet || !PIn_ACDTTAns.IsNull)
            {
                sprmParam9.Value = PIn_ACDTTAns;
            }
            
            SqlParameter sprmParam10 = cmd.Parameters.Add("@ShortNonACD", SqlDbType.Int);
            sprmParam10.Direction = ParameterDirection.Input;
            if (_shortNonACDSet || !PIn_ShortNonACD.IsNull)
            {
                sprmParam10.Value = PIn_ShortNonACD;
            }
            
            SqlParameter sprmParam11 = cmd.Parameters.Add("@NonACDCount", SqlDbType.Int);
            sprmParam11.Direction = ParameterDirection.Input;
            if (_nonACDCountSet || !PIn_NonACDCount.IsNull)
            {
                sprmParam11.Value = PIn_NonACDCount;
            }
            
            SqlParameter sprmParam12 = cmd.Parameters.Add("@NonACDDuration", SqlDbType.Int);
            sprmParam12.Direction = ParameterDirection.Input;
            if (_nonACDDurationSet || !PIn_NonACDDuration.IsNull)
            {
                sprmParam12.Value = PIn_NonACDDuration;
            }
            
            SqlParameter sprmParam13 = cmd.Parameters.Add("@NonACDTTAns", SqlDbType.Int);
            sprmParam13.Direction = ParameterDirection.Input;
            if (_nonACDTTAnsSet || !PIn_NonACDTTAns.IsNull)
            {
                sprmParam13.Value = PIn_NonACDTTAns;
            }
            
            // The remaining blocks repeat the same add, set direction, bind-if-set steps, one per
            // Int input.
            SqlParameter sprmParam14 = cmd.Parameters.Add("@ShortOut", SqlDbType.Int);
            sprmParam14.Direction = ParameterDirection.Input;
            if (_shortOutSet || !PIn_ShortOut.IsNull)
            {
                sprmParam14.Value = PIn_ShortOut;
            }
            
            SqlParameter sprmParam15 = cmd.Parameters.Add("@OutCount", SqlDbType.Int);
            sprmParam15.Direction = ParameterDirection.Input;
            if (_outCountSet || !PIn_OutCount.IsNull)
            {
                sprmParam15.Value = PIn_OutCount;
            }
            
            SqlParameter sprmParam16 = cmd.Parameters.Add("@OutDuration", SqlDbType.Int);
            sprmParam16.Direction = ParameterDirection.Input;
            if (_outDurationSet || !PIn_OutDuration.IsNull)
            {
                sprmParam16.Value = PIn_OutDuration;
            }
            
            SqlParameter sprmParam17 = cmd.Parameters.Add("@AbandonCount", SqlDbType.Int);
            sprmParam17.Direction = ParameterDirection.Input;
            if (_abandonCountSet || !PIn_AbandonCount.IsNull)
            {
                sprmParam17.Value = PIn_AbandonCount;
            }
            
            SqlParameter sprmParam18 = cmd.Parameters.Add("@TTAbandon", SqlDbType.Int);
            sprmParam18.Direction = ParameterDirection.Input;
            if (_tTAbandonSet || !PIn_TTAbandon.IsNull)
            {
                sprmParam18.Value = PIn_TTAbandon;
            }
            
            SqlParameter sprmParam19 = cmd.Parameters.Add("@RequeueCount", SqlDbType.Int);
            sprmParam19.Direction = ParameterDirection.Input;
            if (_requeueCountSet || !PIn_RequeueCount.IsNull)
            {
                sprmParam19.Value = PIn_RequeueCount;
            }
            
            SqlParameter sprmParam20 = cmd.Parameters.Add("@TransferIn", SqlDbType.Int);
            sprmParam20.Direction = ParameterDirection.Input;
            if (_transferInSet || !PIn_TransferIn.IsNull)
            {
                sprmParam20.Value = PIn_TransferIn;
            }
            
            SqlParameter sprmParam21 = cmd.Parameters.Add("@TransferOut", SqlDbType.Int);
            sprmParam21.Direction = ParameterDirection.Input;
            if (_transferOutSet || !PIn_TransferOut.IsNull)
            {
                sprmParam21.Value = PIn_TransferOut;
            }
            
            SqlParameter sprmParam22 = cmd.Parameters.Add("@Conference", SqlDbType.Int);
            sprmParam22.Direction = ParameterDirection.Input;
            if (_conferenceSet || !PIn_Conference.IsNull)
            {
                sprmParam22.Value = PIn_Conference;
            }
            
            SqlParameter sprmParam23 = cmd.Parameters.Add("@AccountCodes", SqlDbType.Int);
            sprmParam23.Direction = ParameterDirection.Input;
            if (_accountCodesSet || !PIn_AccountCodes.IsNull)
            {
                sprmParam23.Value = PIn_AccountCodes;
            }
            
            SqlParameter sprmParam24 = cmd.Parameters.Add("@OutAccountCodes", SqlDbType.Int);
            sprmParam24.Direction = ParameterDirection.Input;
            if (_outAccountCodesSet || !PIn_OutAccountCodes.IsNull)
            {
                sprmParam24.Value = PIn_OutAccountCodes;
            }
            
            SqlParameter sprmParam25 = cmd.Parameters.Add("@InternalACDCount", SqlDbType.Int);
            sprmParam25.Direction = ParameterDirection.Input;
            if (_internalACDCountSet || !PIn_InternalACDCount.IsNull)
            {
                sprmParam25.Value = PIn_InternalACDCount;
            }
            
            SqlParameter sprmParam26 = cmd.Parameters.Add("@InternalACDDuration", SqlDbType.Int);
            sprmParam26.Direction = ParameterDirection.Input;
            if (_internalACDDurationSet || !PIn_InternalACDDuration.IsNull)
            {
                sprmParam26.Value = PIn_InternalACDDuration;
            }
            
            SqlParameter sprmParam27 = cmd.Parameters.Add("@ExternalACDCount", SqlDbType.Int);
            sprmParam27.Direction = ParameterDirection.Input;
            if (_externalACDCountSet || !PIn_ExternalACDCount.IsNull)
            {
                sprmParam27.Value = PIn_ExternalACDCount;
            }
            
            SqlParameter sprmParam28 = cmd.Parameters.Add("@ExternalACDDuration", SqlDbType.Int);
            sprmParam28.Direction = ParameterDirection.Input;
            if (_externalACDDurationSet || !PIn_ExternalACDDuration.IsNull)
            {
                sprmParam28.Value = PIn_ExternalACDDuration;
            }
            
            SqlParameter sprmParam29 = cmd.Parameters.Add("@InternalNonACDCount", SqlDbType.Int);
            sprmParam29.Direction = ParameterDirection.Input;
            if (_internalNonACDCountSet || !PIn_InternalNonACDCount.IsNull)
            {
                sprmParam29.Value = PIn_InternalNonACDCount;
            }
            
            SqlParameter sprmParam30 = cmd.Parameters.Add("@InternalNonACDDuration", SqlDbType.Int);
            sprmParam30.Direction = ParameterDirection.Input;
            if (_internalNonACDDurationSet || !PIn_InternalNonACDDuration.IsNull)
            {
                sprmParam30.Value = PIn_InternalNonACDDuration;
            }
            
            SqlParameter sprmParam31 = cmd.Parameters.Add("@ExternalNonACDCount", SqlDbType.Int);
            sprmParam31.Direction = ParameterDirection.Input;
            if (_externalNonACDCountSet || !PIn_ExternalNonACDCount.IsNull)
            {
                sprmParam31.Value = PIn_ExternalNonACDCount;
            }
            
            SqlParameter sprmParam32 = cmd.Parameters.Add("@ExternalNonACDDuration", SqlDbType.Int);
            sprmParam32.Direction = ParameterDirection.Input;
            if (_externalNonACDDurationSet || !PIn_ExternalNonACDDuration.IsNull)
            {
                sprmParam32.Value = PIn_ExternalNonACDDuration;
            }
            
            SqlParameter sprmParam33 = cmd.Parameters.Add("@InternalOutCount", SqlDbType.Int);
            sprmParam33.Direction = ParameterDirection.Input;
            if (_internalOutCountSet || !PIn_InternalOutCount.IsNull)
            {
                sprmParam33.Value = PIn_InternalOutCount;
            }
            
            SqlParameter sprmParam34 = cmd.Parameters.Add("@InternalOutDuration", SqlDbType.Int);
            sprmParam34.Direction = ParameterDirection.Input;
            if (_internalOutDurationSet || !PIn_InternalOutDuration.IsNull)
            {
                sprmParam34.Value = PIn_InternalOutDuration;
            }
            
            SqlParameter sprmParam35 = cmd.Parameters.Add("@ExternalOutCount", SqlDbType.Int);
            sprmParam35.Direction = ParameterDirection.Input;
            if (_externalOutCountSet || !PIn_ExternalOutCount.IsNull)
            {
                sprmParam35.Value = PIn_ExternalOutCount;
            }
            
            SqlParameter sprmParam36 = cmd.Parameters.Add("@ExternalOutDuration", SqlDbType.Int);
            sprmParam36.Direction = ParameterDirection.Input;
            if (_externalOutDurationSet || !PIn_ExternalOutDuration.IsNull)
            {
                sprmParam36.Value = PIn_ExternalOutDuration;
            }
            
            // When adding an input, keep this block, the ToString line and the static overload's
            // argument in step. ToString passes values by position, so its order must follow the
            // procedure's declared order, even though these named parameters do not depend on
            // order.
            SqlParameter sprmParam37 = cmd.Parameters.Add("@ACDCountWithAccountCode", SqlDbType.Int);
            sprmParam37.Direction = ParameterDirection.Input;
            if (_aCDCountWithAccountCodeSet || !PIn_ACDCountWithAccountCode.IsNull)
            {
                sprmParam37.Value = PIn_ACDCountWithAccountCode;
            }
            
            // The connection opens only after all parameters are prepared, so building them never
            // happens on an open connection.
            conn.Open();

            // Holds the row count the server reports for the procedure's statements, or -1 when it
            // reports none, for example under SET NOCOUNT ON.
            this._recordsAffected = cmd.ExecuteNonQuery();

            // The return parameter is filled only after execution. The null and DBNull checks keep
            // the earlier _returnValue instead of failing the int cast, and the cast is a direct
            // unbox that matches the Int type declared on the parameter.
            if (paramRetVal.Value != null && paramRetVal.Value != DBNull.Value)
            {
                this._returnValue = (int)paramRetVal.Value;
            }
        }
        finally
        {
            // Closes only an open connection, since the failure may have come from Open itself.
            // Dispose follows in every case, for the connection and then the command.
            if (conn.State == System.Data.ConnectionState.Open)
            {
                conn.Close();
            }

            conn.Dispose();
            cmd.Dispose();
        }
    }

    /// <summary>
    /// Renders the call as a T-SQL script string; Execute does not use it. Values are placed by
    /// position in the procedure's declared order using the SqlTypes text forms, so a Null numeric
    /// prints as the word Null, which T-SQL reads as NULL.
    /// </summary>
    public override string ToString()
    {
    	// set dateformat mdy tells the server to read the date literal month first, matching the
    	// MM/dd/yyyy pattern used for the first argument whatever the server's language setting.
    	StringBuilder builder = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_AgentPerformanceByPeriod]");
        // InvariantCulture keeps the slash and colon separators fixed regardless of the current
        // culture. .Value requires a non-null date, so ToString throws when PIn_MidnightStartDate
        // is Null.
        builder.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
        builder.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
        builder.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
        // The Guid and Position values are wrapped in single quotes, so the server receives them
        // as string literals and converts them to the parameter types.
        builder.Append(string.Format(" '{0}' ,", PIn_FKAgent));
        builder.Append(string.Format(" '{0}' ,", PIn_Position));
        builder.Append(string.Format(" {0} ,", PIn_ShortACD));
        builder.Append(string.Format(" {0} ,", PIn_ACDCount));
        builder.Append(string.Format(" {0} ,", PIn_ACDDuration));
        builder.Append(string.Format(" {0} ,", PIn_ACDTTAns));
        builder.Append(string.Format(" {0} ,", PIn_ShortNonACD));
        builder.Append(string.Format(" {0} ,", PIn_NonACDCount));
        builder.Append(string.Format(" {0} ,", PIn_NonACDDuration));
        builder.Append(string.Format(" {0} ,", PIn_NonACDTTAns));
        builder.Append(string.Format(" {0} ,", PIn_ShortOut));
        builder.Append(string.Format(" {0} ,", PIn_OutCount));
        builder.Append(string.Format(" {0} ,", PIn_OutDuration));
        builder.Append(string.Format(" {0} ,", PIn_AbandonCount));
        builder.Append(string.Format(" {0} ,", PIn_TTAbandon));
        builder.Append(string.Format(" {0} ,", PIn_RequeueCount));
        builder.Append(string.Format(" {0} ,", PIn_TransferIn));
        builder.Append(string.Format(" {0} ,", PIn_TransferOut));
        builder.Append(string.Format(" {0} ,", PIn_Conference));
        builder.Append(string.Format(" {0} ,", PIn_AccountCodes));
        builder.Append(string.Format(" {0} ,", PIn_OutAccountCodes));
        builder.Append(string.Format(" {0} ,", PIn_InternalACDCount));
        builder.Append(string.Format(" {0} ,", PIn_InternalACDDuration));
        builder.Append(string.Format(" {0} ,", PIn_ExternalACDCount));
        builder.Append(string.Format(" {0} ,", PIn_ExternalACDDuration));
        builder.Append(string.Format(" {0} ,", PIn_InternalNonACDCount));
        builder.Append(string.Format(" {0} ,", PIn_InternalNonACDDuration));
        builder.Append(string.Format(" {0} ,", PIn_ExternalNonACDCount));
        builder.Append(string.Format(" {0} ,", PIn_ExternalNonACDDuration));
        builder.Append(string.Format(" {0} ,", PIn_InternalOutCount));
        builder.Append(string.Format(" {0} ,", PIn_InternalOutDuration));
        builder.Append(string.Format(" {0} ,", PIn_ExternalOutCount));
        builder.Append(string.Format(" {0} ,", PIn_ExternalOutDuration));
        // The final argument has no comma, so the exec argument list ends cleanly.
        builder.Append(string.Format(" {0} ", PIn_ACDCountWithAccountCode));
        return builder.ToString();
    }

    /// <summary>
    /// One-call helper that assigns every input from its arguments and runs a new instance. Because
    /// every setter is called, all 37 Set flags become true and every parameter is bound, so a
    /// SqlXxx.Null argument sends SQL NULL, never the procedure's default. The row count and return
    /// code are discarded with the instance; callers that need them must use an instance and its
    /// properties.
    /// </summary>
    public static void Execute(
                string connectionString,
                SqlDateTime midnightStartDate,
                SqlInt32 fKDayOfWeek,
                SqlInt32 fKTimeInterval,
                SqlGuid fKAgent,
                SqlString position,
                SqlInt32 shortACD,
                SqlInt32 aCDCount,
                SqlInt32 aCDDuration,
                SqlInt32 aCDTTAns,
                SqlInt32 shortNonACD,
                SqlInt32 nonACDCount,
                SqlInt32 nonACDDuration,
                SqlInt32 nonACDTTAns,
                SqlInt32 shortOut,
                SqlInt32 outCount,
                SqlInt32 outDuration,
                SqlInt32 abandonCount,
                SqlInt32 tTAbandon,
                SqlInt32 requeueCount,
                SqlInt32 transferIn,
                SqlInt32 transferOut,
                SqlInt32 conference,
                SqlInt32 accountCodes,
                SqlInt32 outAccountCodes,
                SqlInt32 internalACDCount,
                SqlInt32 internalACDDuration,
                SqlInt32 externalACDCount,
                SqlInt32 externalACDDuration,
                SqlInt32 internalNonACDCount,
                SqlInt32 internalNonACDDuration,
                SqlInt32 externalNonACDCount,
                SqlInt32 externalNonACDDuration,
                SqlInt32 internalOutCount,
                SqlInt32 internalOutDuration,
                SqlInt32 externalOutCount,
                SqlInt32 externalOutDuration,
                SqlInt32 aCDCountWithAccountCode
)
{
    // The parameterless constructor runs first and calls ConnectionUtilty.GetConnectionString().
    // The initializer then replaces that value with connectionString before Execute reads it.
    new Cmd_proc_InsertUpdateData_AgentPerformanceByPeriod(){ConnectionString = connectionString, PIn_MidnightStartDate = midnightStartDate, PIn_FKDayOfWeek = fKDayOfWeek, PIn_FKTimeInterval = fKTimeInterval, PIn_FKAgent = fKAgent, PIn_Position = position, PIn_ShortACD = shortACD, PIn_ACDCount = aCDCount, PIn_ACDDuration = aCDDuration, PIn_ACDTTAns = aCDTTAns, PIn_ShortNonACD = shortNonACD, PIn_NonACDCount = nonACDCount, PIn_NonACDDuration = nonACDDuration, PIn_NonACDTTAns = nonACDTTAns, PIn_ShortOut = shortOut, PIn_OutCount = outCount, PIn_OutDuration = outDuration, PIn_AbandonCount = abandonCount, PIn_TTAbandon = tTAbandon, PIn_RequeueCount = requeueCount, PIn_TransferIn = transferIn, PIn_TransferOut = transferOut, PIn_Conference = conference, PIn_AccountCodes = accountCodes, PIn_OutAccountCodes = outAccountCodes, PIn_InternalACDCount = internalACDCount, PIn_InternalACDDuration = internalACDDuration, PIn_ExternalACDCount = externalACDCount, PIn_ExternalACDDuration = externalACDDuration, PIn_InternalNonACDCount = internalNonACDCount, PIn_InternalNonACDDuration = internalNonACDDuration, PIn_ExternalNonACDCount = externalNonACDCount, PIn_ExternalNonACDDuration = externalNonACDDuration, PIn_InternalOutCount = internalOutCount, PIn_InternalOutDuration = internalOutDuration, PIn_ExternalOutCount = externalOutCount, PIn_ExternalOutDuration = externalOutDuration, PIn_ACDCountWithAccountCode = aCDCountWithAccountCode}.Execute();
}

}
#endregion

}
