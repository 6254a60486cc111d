/*
 * Wraps one call of the stored procedure [dbo].[proc_InsertData_tblData_CA_Trace], which takes 48
 * input values describing a phone call, and can also render the same values as text. A caller
 * fills the typed Sql* properties, sets ConnectionString and then calls Execute. Execute opens its
 * own connection, binds every property as a parameter, runs the procedure, and keeps the row count
 * and the RETURN status for RecordsAffected and ReturnValue. Each property setter except Location
 * raises a matching flag, so Execute can tell an explicitly assigned Null from a property that was
 * never touched. ToString builds an exec script from the current values and ToBulkInsertRow builds
 * a delimited name/value row; neither of them touches the database or reads the flags.
 */
using System;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
		/// <summary>
		/// A stateful, single-use-at-a-time command object: values are set through properties,
		/// Execute sends them, and the results are left in fields for the caller to read. Nothing
		/// here locks, so one instance should not be filled or executed from several threads at
		/// once. Every value property uses a System.Data.SqlTypes type, so SQL NULL is carried by
		/// the type itself rather than by a C# null.
		/// </summary>
		public class Cmd_Proc_InsertData_tblData_CA_Trace
		{
				/// <summary>
				/// Holds the procedure's RETURN status from the last Execute. It starts at 0 and is
				/// only overwritten when the returned value is neither null nor DBNull, so a run
				/// that returns nothing leaves the previous status in place.
				/// </summary>
				protected int _returnValue;

				/// <summary>
				/// Each *Set flag turns true the first time its property setter runs and is never
				/// reset. Execute reads it so that an explicit assignment of a Null value is still
				/// bound and sent as SQL NULL. A property that was never assigned and is still Null
				/// leaves its parameter value unset, so the procedure's own default applies.
				/// Reusing an instance keeps all flags raised from earlier runs.
				/// </summary>
				protected bool _fKMediaServerSet = false;
				protected bool _fKAgentSet = false;
				protected bool _agentSet = false;
				protected bool _fKExtensionSet = false;
				protected bool _extensionSet = false;
				protected bool _fKEmployeeSet = false;
				protected bool _employeeSet = false;
				protected bool _fKTrunkSet = false;
				protected bool _trunkSet = false;
				protected bool _fKQueueSet = false;
				protected bool _queueSet = false;
				protected bool _fKAnsweringAgentGroupSet = false;
				protected bool _answeringAgentGroupSet = false;
				protected bool _fKDNISSet = false;
				protected bool _dNISSet = false;
				protected bool _fKAccountCodeSet = false;
				protected bool _accountCodeSet = false;
				protected bool _fKANISet = false;
				protected bool _aNISet = false;
				protected bool _midnightStartDateSet = false;
				protected bool _durationSet = false;
				protected bool _timeToAnswerSet = false;
				protected bool _digitsDialedSet = false;
				protected bool _routingDigitsSet = false;
				protected bool _callIDSet = false;
				protected bool _callIDSeqSet = false;
				protected bool _accocCallIDSet = false;
				protected bool _fKTransferConfSet = false;
				protected bool _fKCallTypeSet = false;
				protected bool _fKCallCostingTypeSet = false;
				protected bool _numberOfCostUnitsSet = false;
				protected bool _fKCarrierPkeySet = false;
				protected bool _fKTollFraudTypeSet = false;
				protected bool _fKDayOfWeekSet = false;
				protected bool _fKTimeIntervalSet = false;
				protected bool _callStartTimeSet = false;
				protected bool _subscriberCostSet = false;
				protected bool _fKSubscriberPkeySet = false;
				protected bool _thirdPartySet = false;
				protected bool _fKThirdPartySet = false;
				protected bool _fKThirdPartyTypeSet = false;
				protected bool _fKCallDirectionSet = false;
				protected bool _pegCountSet = false;
				protected bool _fKSubscriberCallCostingTypeSet = false;
				protected bool _fKSubscriberCallRateSet = false;
				protected bool _fKCarrierCallRateSet = false;
				protected bool _callerIDSet = false;
				
				/// <summary>
				/// Used by Execute to build a fresh SqlConnection on every call. It is empty after
				/// the parameterless constructor, and opening a connection with an empty string
				/// fails, so it must be assigned before Execute.
				/// </summary>
				protected string _connectionString = string.Empty;
				/// <summary>
				/// Starts at -1 and is replaced by the ExecuteNonQuery result on each successful
				/// run. ExecuteNonQuery itself also yields -1 when the server reports no row count,
				/// for example under SET NOCOUNT ON, so -1 does not prove that Execute never ran.
				/// If Execute throws before that call, the previous value stays.
				/// </summary>
				protected int _recordsAffected = -1;
		
				/// <summary>
				/// Every backing value starts as the Null of its Sql type. ToString and
				/// ToBulkInsertRow check IsNull on each one and write SQL null or an empty slot for
				/// it, and Execute leaves the parameter unassigned unless the matching flag is
				/// raised.
				/// </summary>
				protected SqlGuid _fKMediaServer = SqlGuid.Null;
				protected SqlGuid _fKAgent = SqlGuid.Null;
				protected SqlString _agent = SqlString.Null;
				protected SqlGuid _fKExtension = SqlGuid.Null;
				protected SqlString _extension = SqlString.Null;
				protected SqlGuid _fKEmployee = SqlGuid.Null;
				protected SqlString _employee = SqlString.Null;
				protected SqlGuid _fKTrunk = SqlGuid.Null;
				protected SqlString _trunk = SqlString.Null;
				protected SqlGuid _fKQueue = SqlGuid.Null;
				protected SqlString _queue = SqlString.Null;
				protected SqlGuid _fKAnsweringAgentGroup = SqlGuid.Null;
				protected SqlString _answeringAgentGroup = SqlString.Null;
				protected SqlGuid _fKDNIS = SqlGuid.Null;
				protected SqlString _dNIS = SqlString.Null;
				protected SqlGuid _fKAccountCode = SqlGuid.Null;
				protected SqlString _accountCode = SqlString.Null;
				protected SqlGuid _fKANI = SqlGuid.Null;
				protected SqlString _aNI = SqlString.Null;
				/// <summary>
				/// Date values are later written by ToString and ToBulkInsertRow as month/day/year
				/// with a 24-hour time. Any fraction of a second is dropped from that text,
				/// although Execute sends the full SqlDateTime.
				/// </summary>
				protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
				protected SqlInt32 _duration = SqlInt32.Null;
				protected SqlInt32 _timeToAnswer = SqlInt32.Null;
				protected SqlString _digitsDialed = SqlString.Null;
				protected SqlString _routingDigits = SqlString.Null;
				protected SqlString _callID = SqlString.Null;
				protected SqlString _callIDSeq = SqlString.Null;
				protected SqlString _accocCallID = SqlString.Null;
				protected SqlInt32 _fKTransferConf = SqlInt32.Null;
				protected SqlInt32 _fKCallType = SqlInt32.Null;
				protected SqlGuid _fKCallCostingType = SqlGuid.Null;
				/// <summary>
				/// A money value. Execute binds it as SQL money with precision 19 and scale 4, and
				/// the text forms print it with the invariant culture so the decimal separator is a
				/// period.
				/// </summary>
				protected SqlMoney _numberOfCostUnits = SqlMoney.Null;
				protected SqlGuid _fKCarrierPkey = SqlGuid.Null;
				protected SqlInt32 _fKTollFraudType = SqlInt32.Null;
				protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
				protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
				protected SqlDateTime _callStartTime = SqlDateTime.Null;
				protected SqlMoney _subscriberCost = SqlMoney.Null;
				protected SqlGuid _fKSubscriberPkey = SqlGuid.Null;
				protected SqlString _thirdParty = SqlString.Null;
				protected SqlGuid _fKThirdParty = SqlGuid.Null;
				protected SqlInt32 _fKThirdPartyType = SqlInt32.Null;
				protected SqlInt32 _fKCallDirection = SqlInt32.Null;
				/// <summary>
				/// A nullable bit. ToString writes it as 1 or 0, while ToBulkInsertRow writes the
				/// SqlBoolean's own text instead.
				/// </summary>
				protected SqlBoolean _pegCount = SqlBoolean.Null;
				protected SqlGuid _fKSubscriberCallCostingType = SqlGuid.Null;
				protected SqlGuid _fKSubscriberCallRate = SqlGuid.Null;
				protected SqlGuid _fKCarrierCallRate = SqlGuid.Null;
				protected SqlString _callerID = SqlString.Null;

				
				/// <summary>
				/// Leaves ConnectionString empty. The caller must assign it before calling Execute,
				/// because Execute always builds its connection from that property.
				/// </summary>
				public Cmd_Proc_InsertData_tblData_CA_Trace() {}

				/// <summary>
				/// Stores the string through the ConnectionString property, so it ends up in the
				/// same field the setter uses; no connection is opened here.
				/// </summary>
				public Cmd_Proc_InsertData_tblData_CA_Trace(string connectionString)
				{
						this.ConnectionString = connectionString;
				}
		
				/// <summary>
				/// A plain accessor with no validation, so a bad string only surfaces when Execute
				/// opens the connection.
				/// </summary>
				public string ConnectionString
				{
						get { return this._connectionString; }
						set { this._connectionString = value; }
				}
		
				/// <summary>
				/// Read-only view of the RETURN status captured by the most recent Execute. It
				/// reads 0 until a run returns a non-null status.
				/// </summary>
				public int ReturnValue { get { return this._returnValue; } }
				/// <summary>
				/// Read-only view of the row count from ExecuteNonQuery. It reads -1 before the
				/// first successful run.
				/// </summary>
				public int RecordsAffected { get { return this._recordsAffected; } }

				/// <summary>
				/// Every GUID property follows this pattern: the setter stores the value and raises
				/// its flag. Assigning SqlGuid.Null therefore still marks the property as set, and
				/// Execute then sends an explicit NULL instead of leaving the parameter at the
				/// procedure's default.
				/// </summary>
				public SqlGuid FKMediaServer
				{
						get { return this._fKMediaServer; }
						set { 
						this._fKMediaServer = value;
						_fKMediaServerSet = true;
						}
				}
				public SqlGuid FKAgent
				{
						get { return this._fKAgent; }
						set { 
						this._fKAgent = value;
						_fKAgentSet = true;
						}
				}
				/// <summary>
				/// String properties follow the same store-and-flag pattern. Execute binds this one
				/// as NVarChar with Size 20, and SqlClient cuts a longer input value down to that
				/// size before sending it. The text forms do not truncate.
				/// </summary>
				public SqlString Agent
				{
						get { return this._agent; }
						set { 
						this._agent = value;
						_agentSet = true;
						}
				}
				public SqlGuid FKExtension
				{
						get { return this._fKExtension; }
						set { 
						this._fKExtension = value;
						_fKExtensionSet = true;
						}
				}
				public SqlString Extension
				{
						get { return this._extension; }
						set { 
						this._extension = value;
						_extensionSet = true;
						}
				}
				public SqlGuid FKEmployee
				{
						get { return this._fKEmployee; }
						set { 
						this._fKEmployee = value;
						_fKEmployeeSet = true;
						}
				}
				public SqlString Employee
				{
						get { return this._employee; }
						set { 
						this._employee = value;
						_employeeSet = true;
						}
				}
				public SqlGuid FKTrunk
				{
						get { return this._fKTrunk; }
						set { 
						this._fKTrunk = value;
						_fKTrunkSet = true;
						}
				}
				public SqlString Trunk
				{
						get { return this._trunk; }
						set { 
						this._trunk = value;
						_trunkSet = true;
						}
				}
				public SqlGuid FKQueue
				{
						get { return this._fKQueue; }
						set { 
						this._fKQueue = value;
						_fKQueueSet = true;
						}
				}
				public SqlString Queue
				{
						get { return this._queue; }
						set { 
						this._queue = value;
						_queueSet = true;
						}
				}
				public SqlGuid FKAnsweringAgentGroup
				{
						get { return this._fKAnsweringAgentGroup; }
						set { 
						this._fKAnsweringAgentGroup = value;
						_fKAnsweringAgentGroupSet = true;
						}
				}
				public SqlString AnsweringAgentGroup
				{
						get { return this._answeringAgentGroup; }
						set { 
						this._answeringAgentGroup = value;
						_answeringAgentGroupSet = true;
						}
				}
				public SqlGuid FKDNIS
				{
						get { return this._fKDNIS; }
						set { 
						this._fKDNIS = value;
						_fKDNISSet = true;
						}
				}
				public SqlString DNIS
				{
						get { return this._dNIS; }
						set { 
						this._dNIS = value;
						_dNISSet = true;
						}
				}
				public SqlGuid FKAccountCode
				{
						get { return this._fKAccountCode; }
						set { 
						this._fKAccountCode = value;
						_fKAccountCodeSet = true;
						}
				}
				public SqlString AccountCode
				{
						get { return this._accountCode; }
						set { 
						this._accountCode = value;
						_accountCodeSet = true;
						}
				}
				public SqlGuid FKANI
				{
						get { return this._fKANI; }
						set { 
						this._fKANI = value;
						_fKANISet = true;
						}
				}
				public SqlString ANI
				{
						get { return this._aNI; }
						set { 
						this._aNI = value;
						_aNISet = true;
						}
				}
				/// <summary>
				/// Assigning this raises its flag. In ToString the date is written in the
				/// MM/dd/yyyy HH:mm:ss pattern, which only parses correctly because the generated
				/// script begins with set dateformat mdy.
				/// </summary>
				public SqlDateTime MidnightStartDate
				{
						get { return this._midnightStartDate; }
						set { 
						this._midnightStartDate = value;
						_midnightStartDateSet = true;
						}
				}
				/// <summary>
				/// An integer value. ToString writes it unquoted, and Execute binds it as SQL int.
				/// </summary>
				public SqlInt32 Duration
				{
						get { return this._duration; }
						set { 
						this._duration = value;
						_durationSet = true;
						}
				}
				public SqlInt32 TimeToAnswer
				{
						get { return this._timeToAnswer; }
						set { 
						this._timeToAnswer = value;
						_timeToAnswerSet = true;
						}
				}
				/// <summary>
				/// Execute binds this as NVarChar with Size 26, which is wider than the 20 used by
				/// the name-like string fields, so up to 26 characters are sent.
				/// </summary>
				public SqlString DigitsDialed
				{
						get { return this._digitsDialed; }
						set { 
						this._digitsDialed = value;
						_digitsDialedSet = true;
						}
				}
				public SqlString RoutingDigits
				{
						get { return this._routingDigits; }
						set { 
						this._routingDigits = value;
						_routingDigitsSet = true;
						}
				}
				/// <summary>
				/// Execute limits this to 8 characters, and AccocCallID uses the same width.
				/// </summary>
				public SqlString CallID
				{
						get { return this._callID; }
						set { 
						this._callID = value;
						_callIDSet = true;
						}
				}
				/// <summary>
				/// Execute binds this with Size 1, so only the first character of a longer string
				/// reaches the procedure.
				/// </summary>
				public SqlString CallIDSeq
				{
						get { return this._callIDSeq; }
						set { 
						this._callIDSeq = value;
						_callIDSeqSet = true;
						}
				}
				public SqlString AccocCallID
				{
						get { return this._accocCallID; }
						set { 
						this._accocCallID = value;
						_accocCallIDSet = true;
						}
				}
				public SqlInt32 FKTransferConf
				{
						get { return this._fKTransferConf; }
						set { 
						this._fKTransferConf = value;
						_fKTransferConfSet = true;
						}
				}
				public SqlInt32 FKCallType
				{
						get { return this._fKCallType; }
						set { 
						this._fKCallType = value;
						_fKCallTypeSet = true;
						}
				}
				public SqlGuid FKCallCostingType
				{
						get { return this._fKCallCostingType; }
						set { 
						this._fKCallCostingType = value;
						_fKCallCostingTypeSet = true;
						}
				}
				/// <summary>
				/// Stored as SqlMoney, so any value is already limited to four decimal places
				/// before it reaches the parameter.
				/// </summary>
				public SqlMoney NumberOfCostUnits
				{
						get { return this._numberOfCostUnits; }
						set { 
						this._numberOfCostUnits = value;
						_numberOfCostUnitsSet = true;
						}
				}
				public SqlGuid FKCarrierPkey
				{
						get { return this._fKCarrierPkey; }
						set { 
						this._fKCarrierPkey = value;
						_fKCarrierPkeySet = true;
						}
				}
				public SqlInt32 FKTollFraudType
				{
						get { return this._fKTollFraudType; }
						set { 
						this._fKTollFraudType = value;
						_fKTollFraudTypeSet = true;
						}
				}
				public SqlInt32 FKDayOfWeek
				{
						get { return this._fKDayOfWeek; }
						set { 
						this._fKDayOfWeek = value;
						_fKDayOfWeekSet = true;
						}
				}
				public SqlInt32 FKTimeInterval
				{
						get { return this._fKTimeInterval; }
						set { 
						this._fKTimeInterval = value;
						_fKTimeIntervalSet = true;
						}
				}
				/// <summary>
				/// Shares the date formatting and dateformat rule described for MidnightStartDate
				/// in ToString and ToBulkInsertRow.
				/// </summary>
				public SqlDateTime CallStartTime
				{
						get { return this._callStartTime; }
						set { 
						this._callStartTime = value;
						_callStartTimeSet = true;
						}
				}
				public SqlMoney SubscriberCost
				{
						get { return this._subscriberCost; }
						set { 
						this._subscriberCost = value;
						_subscriberCostSet = true;
						}
				}
				public SqlGuid FKSubscriberPkey
				{
						get { return this._fKSubscriberPkey; }
						set { 
						this._fKSubscriberPkey = value;
						_fKSubscriberPkeySet = true;
						}
				}
				public SqlString ThirdParty
				{
						get { return this._thirdParty; }
						set { 
						this._thirdParty = value;
						_thirdPartySet = true;
						}
				}
				public SqlGuid FKThirdParty
				{
						get { return this._fKThirdParty; }
						set { 
						this._fKThirdParty = value;
						_fKThirdPartySet = true;
						}
				}
				public SqlInt32 FKThirdPartyType
				{
						get { return this._fKThirdPartyType; }
						set { 
						this._fKThirdPartyType = value;
						_fKThirdPartyTypeSet = true;
						}
				}
				public SqlInt32 FKCallDirection
				{
						get { return this._fKCallDirection; }
						set { 
						this._fKCallDirection = value;
						_fKCallDirectionSet = true;
						}
				}
				/// <summary>
				/// Assigning this raises its flag like the other properties. Execute binds it as
				/// SQL bit.
				/// </summary>
				public SqlBoolean PegCount
				{
						get { return this._pegCount; }
						set { 
						this._pegCount = value;
						_pegCountSet = true;
						}
				}
				public SqlGuid FKSubscriberCallCostingType
				{
						get { return this._fKSubscriberCallCostingType; }
						set { 
						this._fKSubscriberCallCostingType = value;
						_fKSubscriberCallCostingTypeSet = true;
						}
				}
				public SqlGuid FKSubscriberCallRate
				{
						get { return this._fKSubscriberCallRate; }
						set { 
						this._fKSubscriberCallRate = value;
						_fKSubscriberCallRateSet = true;
						}
				}
				public SqlGuid FKCarrierCallRate
				{
						get { return this._fKCarrierCallRate; }
						set { 
						this._fKCarrierCallRate = value;
						_fKCarrierCallRateSet = true;
						}
				}
				/// <summary>
				/// Execute gives this string a size of 50, the widest of the flagged text
				/// parameters.
				/// </summary>
				public SqlString CallerID
				{
						get { return this._callerID; }
						set { 
						this._callerID = value;
						_callerIDSet = true;
						}
				}
				public SqlString Location { get; set; }
				
				public virtual void Execute()
				{
						// Both objects are created outside the try so that the finally block can
						// always refer to them. Nothing between here and the try can fail for a
						// reason that depends on the property values.
						SqlCommand sqlCommand = new SqlCommand();
						SqlConnection sqlConnection = new SqlConnection(ConnectionString);
			    	try
						{
							sqlCommand.Connection = sqlConnection;
							// With CommandType.StoredProcedure, SqlClient matches arguments to the
							// procedure by their @ names, so the order of the Add calls below does
							// not affect binding. It only has to agree with ToString, which relies
							// on position.
							sqlCommand.CommandText = "[dbo].[proc_InsertData_tblData_CA_Trace]";
							sqlCommand.CommandType = CommandType.StoredProcedure;
							
							// A ReturnValue-direction parameter receives the integer from the
							// procedure's RETURN statement. Its Value is only filled in after
							// ExecuteNonQuery completes.
							SqlParameter returnValue = sqlCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
							returnValue.Direction = ParameterDirection.ReturnValue;

							// Every input parameter is added whether or not it has a value, so the
							// command always carries the full parameter list.
							SqlParameter fkMediaServerParam = sqlCommand.Parameters.Add("@FKMediaServer", SqlDbType.UniqueIdentifier);
							fkMediaServerParam.Direction = ParameterDirection.Input;

							// The value is assigned if the caller touched the property or if it
							// holds data. For example, a never-set FKMediaServer leaves Value at
							// null, which SqlClient treats as an omitted argument, so the
							// procedure default is used. FKMediaServer = SqlGuid.Null raises the
							// flag, and the Null is then sent as SQL NULL.
							if ((_fKMediaServerSet) || (!this.FKMediaServer.IsNull))
							{
								fkMediaServerParam.Value = this.FKMediaServer;
							}
							SqlParameter fkAgentParam = sqlCommand.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
							fkAgentParam.Direction = ParameterDirection.Input;

							if ((_fKAgentSet) || (!this.FKAgent.IsNull))
							{
								fkAgentParam.Value = this.FKAgent;
							}
							SqlParameter agentParam = sqlCommand.Parameters.Add("@Agent", SqlDbType.NVarChar);
							agentParam.Direction = ParameterDirection.Input;
							// Size 20 also sets the declared length that SqlClient sends for the
							// parameter, so it has to match the width the procedure expects for
							// these name-like text fields.
							agentParam.Size = 20;

							if ((_agentSet) || (!this.Agent.IsNull))
							{
								agentParam.Value = this.Agent;
							}
							SqlParameter fkExtensionParam = sqlCommand.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier);
							fkExtensionParam.Direction = ParameterDirection.Input;

							if ((_fKExtensionSet) || (!this.FKExtension.IsNull))
							{
								fkExtensionParam.Value = this.FKExtension;
							}
							SqlParameter extensionParam = sqlCommand.Parameters.Add("@Extension", SqlDbType.NVarChar);
							extensionParam.Direction = ParameterDirection.Input;
							extensionParam.Size = 20;

							if ((_extensionSet) || (!this.Extension.IsNull))
							{
								extensionParam.Value = this.Extension;
							}
							SqlParameter fkEmployeeParam = sqlCommand.Parameters.Add("@FKEmployee", SqlDbType.UniqueIdentifier);
							fkEmployeeParam.Direction = ParameterDirection.Input;

							if ((_fKEmployeeSet) || (!this.FKEmployee.IsNull))
							{
								fkEmployeeParam.Value = this.FKEmployee;
							}
							SqlParameter employeeParam = sqlCommand.Parameters.Add("@Employee", SqlDbType.NVarChar);
							employeeParam.Direction = ParameterDirection.Input;
							employeeParam.Size = 20;

							if ((_employeeSet) || (!this.Employee.IsNull))
							{
								employeeParam.Value = this.Employee;
							}
							SqlParameter fkTrunkParam = sqlCommand.Parameters.Add("@FKTrunk", SqlDbType.UniqueIdentifier);
							fkTrunkParam.Direction = ParameterDirection.Input;

							if ((_fKTrunkSet) || (!this.FKTrunk.IsNull))
							{
								fkTrunkParam.Value = this.FKTrunk;
							}
							SqlParameter trunkParam = sqlCommand.Parameters.Add("@Trunk", SqlDbType.NVarChar);
							trunkParam.Direction = ParameterDirection.Input;
							trunkParam.Size = 20;

							if ((_trunkSet) || (!this.Trunk.IsNull))
							{
								trunkParam.Value = this.Trunk;
							}
							SqlParameter fkQueueParam = sqlCommand.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
							fkQueueParam.Direction = ParameterDirection.Input;

							if ((_fKQueueSet) || (!this.FKQueue.IsNull))
							{
								fkQueueParam.Value = this.FKQueue;
							}
							SqlParameter queueParam = sqlCommand.Parameters.Add("@Queue", SqlDbType.NVarChar);
							queueParam.Direction = ParameterDirection.Input;
							queueParam.Size = 20;

							if ((_queueSet) || (!this.Queue.IsNull))
							{
								queueParam.Value = this.Queue;
							}
							SqlParameter fkAnsweringAgentGroupParam = sqlCommand.Parameters.Add("@FKAnsweringAgentGroup", SqlDbType.UniqueIdentifier);
							fkAnsweringAgentGroupParam.Direction = ParameterDirection.Input;

							if ((_fKAnsweringAgentGroupSet) || (!this.FKAnsweringAgentGroup.IsNull))
							{
								fkAnsweringAgentGroupParam.Value = this.FKAnsweringAgentGroup;
							}
							SqlParameter answeringAgentGroupParam = sqlCommand.Parameters.Add("@AnsweringAgentGroup", SqlDbType.NVarChar);
							answeringAgentGroupParam.Direction = ParameterDirection.Input;
							answeringAgentGroupParam.Size = 20;

							if ((_answeringAgentGroupSet) || (!this.AnsweringAgentGroup.IsNull))
							{
								answeringAgentGroupParam.Value = this.AnsweringAgentGroup;
							}
							SqlParameter fkDNISParam = sqlCommand.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
							fkDNISParam.Direction = ParameterDirection.Input;

							if ((_fKDNISSet) || (!this.FKDNIS.IsNull))
							{
								fkDNISParam.Value = this.FKDNIS;
							}
							SqlParameter dNISParam = sqlCommand.Parameters.Add("@DNIS", SqlDbType.NVarChar);
							dNISParam.Direction = ParameterDirection.Input;
							dNISParam.Size = 20;

							if ((_dNISSet) || (!this.DNIS.IsNull))
							{
								dNISParam.Value = this.DNIS;
							}
							SqlParameter fkAccountCodeParam = sqlCommand.Parameters.Add("@FKAccountCode", SqlDbType.UniqueIdentifier);
							fkAccountCodeParam.Direction = ParameterDirection.Input;

							if ((_fKAccountCodeSet) || (!this.FKAccountCode.IsNull))
							{
								fkAccountCodeParam.Value = this.FKAccountCode;
							}
							SqlParameter accountCodeParam = sqlCommand.Parameters.Add("@AccountCode", SqlDbType.NVarChar);
							accountCodeParam.Direction = ParameterDirection.Input;
							accountCodeParam.Size = 20;

							if ((_accountCodeSet) || (!this.AccountCode.IsNull))
							{
								accountCodeParam.Value = this.AccountCode;
							}
							SqlParameter fkANIParam = sqlCommand.Parameters.Add("@FKANI", SqlDbType.UniqueIdentifier);
							fkANIParam.Direction = ParameterDirection.Input;

							if ((_fKANISet) || (!this.FKANI.IsNull))
							{
								fkANIParam.Value = this.FKANI;
							}
							SqlParameter aNIParam = sqlCommand.Parameters.Add("@ANI", SqlDbType.NVarChar);
							aNIParam.Direction = ParameterDirection.Input;
							aNIParam.Size = 20;

							if ((_aNISet) || (!this.ANI.IsNull))
							{
								aNIParam.Value = this.ANI;
							}
							SqlParameter midnightStartDateParam = sqlCommand.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
							midnightStartDateParam.Direction = ParameterDirection.Input;

							if ((_midnightStartDateSet) || (!this.MidnightStartDate.IsNull))
							{
								midnightStartDateParam.Value = this.MidnightStartDate;
							}
							SqlParameter durationParam = sqlCommand.Parameters.Add("@Duration", SqlDbType.Int);
							durationParam.Direction = ParameterDirection.Input;

							if ((_durationSet) || (!this.Duration.IsNull))
							{
								durationParam.Value = this.Duration;
							}
							SqlParameter timeToAnswerParam = sqlCommand.Parameters.Add("@TimeToAnswer", SqlDbType.Int);
							timeToAnswerParam.Direction = ParameterDirection.Input;

							if ((_timeToAnswerSet) || (!this.TimeToAnswer.IsNull))
							{
								timeToAnswerParam.Value = this.TimeToAnswer;
							}
							SqlParameter digitsDialedParam = sqlCommand.Parameters.Add("@DigitsDialed", SqlDbType.NVarChar);
							digitsDialedParam.Direction = ParameterDirection.Input;
							// DigitsDialed and RoutingDigits both use 26 characters.
							digitsDialedParam.Size = 26;

							if ((_digitsDialedSet) || (!this.DigitsDialed.IsNull))
							{
								digitsDialedParam.Value = this.DigitsDialed;
							}
							SqlParameter routingDigitsParam = sqlCommand.Parameters.Add("@RoutingDigits", SqlDbType.NVarChar);
							routingDigitsParam.Direction = ParameterDirection.Input;
							routingDigitsParam.Size = 26;

							if ((_routingDigitsSet) || (!this.RoutingDigits.IsNull))
							{
								routingDigitsParam.Value = this.RoutingDigits;
							}
							SqlParameter callIDParam = sqlCommand.Parameters.Add("@CallID", SqlDbType.NVarChar);
							callIDParam.Direction = ParameterDirection.Input;
							// Eight characters for the call identifier. Text longer than this is
							// cut off by SqlClient before it is sent.
							callIDParam.Size = 8;

							if ((_callIDSet) || (!this.CallID.IsNull))
							{
								callIDParam.Value = this.CallID;
							}
							SqlParameter callIDSeqParam = sqlCommand.Parameters.Add("@CallIDSeq", SqlDbType.NVarChar);
							callIDSeqParam.Direction = ParameterDirection.Input;
							// A one-character parameter; a string like "AB" reaches the procedure
							// as "A".
							callIDSeqParam.Size = 1;

							if ((_callIDSeqSet) || (!this.CallIDSeq.IsNull))
							{
								callIDSeqParam.Value = this.CallIDSeq;
							}
							SqlParameter accocCallIDParam = sqlCommand.Parameters.Add("@AccocCallID", SqlDbType.NVarChar);
							accocCallIDParam.Direction = ParameterDirection.Input;
							accocCallIDParam.Size = 8;

							if ((_accocCallIDSet) || (!this.AccocCallID.IsNull))
							{
								accocCallIDParam.Value = this.AccocCallID;
							}
							SqlParameter fkTransferConfParam = sqlCommand.Parameters.Add("@FKTransferConf", SqlDbType.Int);
							fkTransferConfParam.Direction = ParameterDirection.Input;

							if ((_fKTransferConfSet) || (!this.FKTransferConf.IsNull))
							{
								fkTransferConfParam.Value = this.FKTransferConf;
							}
							SqlParameter fkCallTypeParam = sqlCommand.Parameters.Add("@FKCallType", SqlDbType.Int);
							fkCallTypeParam.Direction = ParameterDirection.Input;

							if ((_fKCallTypeSet) || (!this.FKCallType.IsNull))
							{
								fkCallTypeParam.Value = this.FKCallType;
							}
							SqlParameter fkCallCostingTypeParam = sqlCommand.Parameters.Add("@FKCallCostingType", SqlDbType.UniqueIdentifier);
							fkCallCostingTypeParam.Direction = ParameterDirection.Input;

							if ((_fKCallCostingTypeSet) || (!this.FKCallCostingType.IsNull))
							{
								fkCallCostingTypeParam.Value = this.FKCallCostingType;
							}
							SqlParameter numberOfCostUnitsParam = sqlCommand.Parameters.Add("@NumberOfCostUnits", SqlDbType.Money);
							numberOfCostUnitsParam.Direction = ParameterDirection.Input;
							// Precision 19 and scale 4 are the fixed shape of SQL money, so money
							// values up to four decimal places pass through unchanged.
							numberOfCostUnitsParam.Precision = (byte)19;
							numberOfCostUnitsParam.Scale = (byte)4;

							if ((_numberOfCostUnitsSet) || (!this.NumberOfCostUnits.IsNull))
							{
								numberOfCostUnitsParam.Value = this.NumberOfCostUnits;
							}
							SqlParameter fkCarrierPkeyParam = sqlCommand.Parameters.Add("@FKCarrierPkey", SqlDbType.UniqueIdentifier);
							fkCarrierPkeyParam.Direction = ParameterDirection.Input;

							if ((_fKCarrierPkeySet) || (!this.FKCarrierPkey.IsNull))
							{
								fkCarrierPkeyParam.Value = this.FKCarrierPkey;
							}
							SqlParameter fkTollFraudTypeParam = sqlCommand.Parameters.Add("@FKTollFraudType", SqlDbType.Int);
							fkTollFraudTypeParam.Direction = ParameterDirection.Input;

							if ((_fKTollFraudTypeSet) || (!this.FKTollFraudType.IsNull))
							{
								fkTollFraudTypeParam.Value = this.FKTollFraudType;
							}
							SqlParameter fkDayOfWeekParam = sqlCommand.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
							fkDayOfWeekParam.Direction = ParameterDirection.Input;

							if ((_fKDayOfWeekSet) || (!this.FKDayOfWeek.IsNull))
							{
								fkDayOfWeekParam.Value = this.FKDayOfWeek;
							}
							SqlParameter fkTimeIntervalParam = sqlCommand.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
							fkTimeIntervalParam.Direction = ParameterDirection.Input;

							if ((_fKTimeIntervalSet) || (!this.FKTimeInterval.IsNull))
							{
								fkTimeIntervalParam.Value = this.FKTimeInterval;
							}
							SqlParameter callStartTimeParam = sqlCommand.Parameters.Add("@CallStartTime", SqlDbType.DateTime);
							callStartTimeParam.Direction = ParameterDirection.Input;

							if ((_callStartTimeSet) || (!this.CallStartTime.IsNull))
							{
								callStartTimeParam.Value = this.CallStartTime;
							}
							SqlParameter subscriberCostParam = sqlCommand.Parameters.Add("@SubscriberCost", SqlDbType.Money);
							subscriberCostParam.Direction = ParameterDirection.Input;
							// Uses the same money shape as NumberOfCostUnits.
							subscriberCostParam.Precision = (byte)19;
							subscriberCostParam.Scale = (byte)4;

							if ((_subscriberCostSet) || (!this.SubscriberCost.IsNull))
							{
								subscriberCostParam.Value = this.SubscriberCost;
							}
							SqlParameter fkSubscriberPkeyParam = sqlCommand.Parameters.Add("@FKSubscriberPkey", SqlDbType.UniqueIdentifier);
							fkSubscriberPkeyParam.Direction = ParameterDirection.Input;

							if ((_fKSubscriberPkeySet) || (!this.FKSubscriberPkey.IsNull))
							{
								fkSubscriberPkeyParam.Value = this.FKSubscriberPkey;
							}
							SqlParameter thirdPartyParam = sqlCommand.Parameters.Add("@ThirdParty", SqlDbType.NVarChar);
							thirdPartyParam.Direction = ParameterDirection.Input;
							thirdPartyParam.Size = 20;

							if ((_thirdPartySet) || (!this.ThirdParty.IsNull))
							{
								thirdPartyParam.Value = this.ThirdParty;
							}
							SqlParameter fkThirdPartyParam = sqlCommand.Parameters.Add("@FKThirdParty", SqlDbType.UniqueIdentifier);
							fkThirdPartyParam.Direction = ParameterDirection.Input;

							if ((_fKThirdPartySet) || (!this.FKThirdParty.IsNull))
							{
								fkThirdPartyParam.Value = this.FKThirdParty;
							}
							SqlParameter fkThirdPartyTypeParam = sqlCommand.Parameters.Add("@FKThirdPartyType", SqlDbType.Int);
							fkThirdPartyTypeParam.Direction = ParameterDirection.Input;

							if ((_fKThirdPartyTypeSet) || (!this.FKThirdPartyType.IsNull))
							{
								fkThirdPartyTypeParam.Value = this.FKThirdPartyType;
							}
							SqlParameter fkCallDirectionParam = sqlCommand.Parameters.Add("@FKCallDirection", SqlDbType.Int);
							fkCallDirectionParam.Direction = ParameterDirection.Input;

							if ((_fKCallDirectionSet) || (!this.FKCallDirection.IsNull))
							{
								fkCallDirectionParam.Value = this.FKCallDirection;
							}
							SqlParameter pegCountParam = sqlCommand.Parameters.Add("@PegCount", SqlDbType.Bit);
							pegCountParam.Direction = ParameterDirection.Input;

							if ((_pegCountSet) || (!this.PegCount.IsNull))
							{
								pegCountParam.Value = this.PegCount;
							}
							SqlParameter fkSubscriberCallCostingTypeParam = sqlCommand.Parameters.Add("@FKSubscriberCallCostingType", SqlDbType.UniqueIdentifier);
							fkSubscriberCallCostingTypeParam.Direction = ParameterDirection.Input;

							if ((_fKSubscriberCallCostingTypeSet) || (!this.FKSubscriberCallCostingType.IsNull))
							{
								fkSubscriberCallCostingTypeParam.Value = this.FKSubscriberCallCostingType;
							}
							SqlParameter fkSubscriberCallRateParam = sqlCommand.Parameters.Add("@FKSubscriberCallRate", SqlDbType.UniqueIdentifier);
							fkSubscriberCallRateParam.Direction = ParameterDirection.Input;

							if ((_fKSubscriberCallRateSet) || (!this.FKSubscriberCallRate.IsNull))
							{
								fkSubscriberCallRateParam.Value = this.FKSubscriberCallRate;
							}
							SqlParameter fkCarrierCallRateParam = sqlCommand.Parameters.Add("@FKCarrierCallRate", SqlDbType.UniqueIdentifier);
							fkCarrierCallRateParam.Direction = ParameterDirection.Input;

							if ((_fKCarrierCallRateSet) || (!this.FKCarrierCallRate.IsNull))
							{
								fkCarrierCallRateParam.Value = this.FKCarrierCallRate;
							}
							SqlParameter callerIDParam = sqlCommand.Parameters.Add("@CallerID", SqlDbType.NVarChar);
							callerIDParam.Direction = ParameterDirection.Input;
							// CallerID is allowed 50 characters, more than the other caller-facing
							// strings.
							callerIDParam.Size = 50;

							if ((_callerIDSet) || (!this.CallerID.IsNull))
							{
								callerIDParam.Value = this.CallerID;
							}

							// Location has no flag, so the rule is only the IsNull test below: an
							// unassigned value and an explicit Null both leave the parameter
							// unset.
							var sqlParameter = sqlCommand.Parameters.Add("@Location", SqlDbType.NVarChar);
							sqlParameter.Direction = ParameterDirection.Input;
							sqlParameter.Size = 255;

							// For example, Location = "Site A" is sent. With Location left
							// untouched or set to SqlString.Null, Value stays null, and the
							// procedure's own default for @Location is used.
							if (!this.Location.IsNull)
							{
								sqlParameter.Value = this.Location;
							}
							
							// The connection is opened only after every parameter is configured,
							// which keeps it open for the shortest time. An empty or invalid
							// ConnectionString throws here, before any row is written.
							sqlConnection.Open();
							// Runs the procedure and records the count the server reports. The
							// value is -1 if the procedure suppresses row counts.
							_recordsAffected = sqlCommand.ExecuteNonQuery();

							// Guards the cast below: the status can be missing, and an unboxing
							// cast of DBNull or null to int would throw.
							if ((returnValue.Value != null) && (returnValue.Value != System.DBNull.Value))
							{
								// The parameter was declared as Int, so the boxed value is an int
								// and the direct unboxing cast holds.
								_returnValue = (int)returnValue.Value;
							}
						}
						finally
						{
								// Open can fail before the state changes, so Close is only called
								// when the connection actually reached the Open state.
								if (sqlConnection.State == ConnectionState.Open)
								{
										sqlConnection.Close();
								}
								// Disposing releases both objects whether the call succeeded or
								// threw. The command is not reused after this point, so each
								// Execute works with fresh objects.
								sqlConnection.Dispose();
								sqlCommand.Dispose();
						}
				}

				/// <summary>
				/// Doubles every single quote so that a value can sit inside a T-SQL quoted
				/// literal. For example, ab'c becomes ab''c, and ToString writes it as N'ab''c'. It
				/// reads value.Value, which throws on a Null SqlString, so callers only pass values
				/// whose IsNull check has already failed.
				/// </summary>
				private static string EscapeSql(SqlString value)
				{
						return value.Value.Replace("'", "''");
				}

				public override string ToString()
				{
						// The leading set dateformat mdy makes the server read the quoted dates as
						// month/day/year, which matches the MM/dd/yyyy pattern used below.
						// Removing it would make those literals depend on the session's language
						// setting.
						System.Text.StringBuilder sb = new System.Text.StringBuilder(@"set dateformat mdy;exec [dbo].[proc_InsertData_tblData_CA_Trace]");
						if (this.FKMediaServer.IsNull)
						{
								// A null argument adds " null, " while a value adds " 'x',". Both
								// forms end with a comma, so the last argument, Location, is
								// written without one. With FKMediaServer null and FKAgent set,
								// the text so far reads "...CA_Trace] null,  '<guid>',".
								sb.Append(@" null, ");
						}
						else
						{
								// SqlGuid formats as the standard hyphenated GUID text, and
								// putting it in quotes lets SQL Server convert it to
								// uniqueidentifier.
								sb.Append(string.Format(@" '{0}',", this.FKMediaServer));
						}
						if (this.FKAgent.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKAgent));
						}
						if (this.Agent.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								// The N prefix keeps the literal as Unicode to match the NVarChar
								// parameters. Escaping is required here because the text is pasted
								// straight into the script. Unlike Execute, the string is not cut
								// down to the parameter size.
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.Agent)));
						}
						if (this.FKExtension.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKExtension));
						}
						if (this.Extension.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.Extension)));
						}
						if (this.FKEmployee.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKEmployee));
						}
						if (this.Employee.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.Employee)));
						}
						if (this.FKTrunk.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKTrunk));
						}
						if (this.Trunk.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.Trunk)));
						}
						if (this.FKQueue.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKQueue));
						}
						if (this.Queue.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.Queue)));
						}
						if (this.FKAnsweringAgentGroup.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKAnsweringAgentGroup));
						}
						if (this.AnsweringAgentGroup.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.AnsweringAgentGroup)));
						}
						if (this.FKDNIS.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKDNIS));
						}
						if (this.DNIS.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.DNIS)));
						}
						if (this.FKAccountCode.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKAccountCode));
						}
						if (this.AccountCode.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.AccountCode)));
						}
						if (this.FKANI.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKANI));
						}
						if (this.ANI.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.ANI)));
						}
						if (this.MidnightStartDate.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								// The invariant culture fixes the separators as '/' and ':'. For
								// example, 5 March at 14:07:09 becomes '03/05/<year> 14:07:09'.
								// Milliseconds are not written.
								sb.Append(string.Format(@" '{0}',", this.MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
						}
						if (this.Duration.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								// A SqlInt32 formats as its plain number, for example 42 for a
								// 42-second duration, with no quotes.
								sb.Append(string.Format(@" {0},", this.Duration));
						}
						if (this.TimeToAnswer.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.TimeToAnswer));
						}
						if (this.DigitsDialed.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.DigitsDialed)));
						}
						if (this.RoutingDigits.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.RoutingDigits)));
						}
						if (this.CallID.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.CallID)));
						}
						if (this.CallIDSeq.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.CallIDSeq)));
						}
						if (this.AccocCallID.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.AccocCallID)));
						}
						if (this.FKTransferConf.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.FKTransferConf));
						}
						if (this.FKCallType.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.FKCallType));
						}
						if (this.FKCallCostingType.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKCallCostingType));
						}
						if (this.NumberOfCostUnits.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								// Formatting the decimal with the invariant culture keeps the
								// separator a period, so a value of twelve and a half is never
								// written as 12,5. A comma would be read as an argument separator
								// in the script.
								sb.Append(string.Format(@" {0},", this.NumberOfCostUnits.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
						}
						if (this.FKCarrierPkey.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKCarrierPkey));
						}
						if (this.FKTollFraudType.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.FKTollFraudType));
						}
						if (this.FKDayOfWeek.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.FKDayOfWeek));
						}
						if (this.FKTimeInterval.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.FKTimeInterval));
						}
						if (this.CallStartTime.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.CallStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
						}
						if (this.SubscriberCost.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.SubscriberCost.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
						}
						if (this.FKSubscriberPkey.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKSubscriberPkey));
						}
						if (this.ThirdParty.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.ThirdParty)));
						}
						if (this.FKThirdParty.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKThirdParty));
						}
						if (this.FKThirdPartyType.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.FKThirdPartyType));
						}
						if (this.FKCallDirection.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" {0},", this.FKCallDirection));
						}
						if (this.PegCount.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								// SqlBoolean converts implicitly to bool here, because it is known
								// to be non-null, and the result is written as 1 or 0 for the bit
								// parameter.
								sb.Append(string.Format(@" {0},", (this.PegCount) ? "1" : "0"));
						}
						if (this.FKSubscriberCallCostingType.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKSubscriberCallCostingType));
						}
						if (this.FKSubscriberCallRate.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKSubscriberCallRate));
						}
						if (this.FKCarrierCallRate.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" '{0}',", this.FKCarrierCallRate));
						}
						if (this.CallerID.IsNull)
						{
								sb.Append(@" null, ");
						}
						else
						{
								sb.Append(string.Format(@" N'{0}',", EscapeSql(this.CallerID)));
						}
						// The last argument has no trailing comma, so the script ends in a valid
						// exec call. A caller that adds a parameter after Location must move this
						// special case to the new last argument.
						if (this.Location.IsNull)
								sb.Append(@" null ");
						else
								sb.AppendFormat(@" N'{0}'", EscapeSql(this.Location));

						// Returns the whole script as one string. Nothing here runs it, and the
						// Set flags are not consulted.
						return sb.ToString();
				}
				
				/// <summary>
				/// Builds one row as name:;:;value pairs, each followed by |, for a loader that
				/// splits on those markers. The row always starts with a Pkey entry valued 0 and
				/// ends with Location, which has no trailing pipe. Null or empty values become an
				/// empty slot after the marker, for example
				/// "Pkey:;:;0|FKMediaServer:;:;|FKAgent:;:;&lt;guid&gt;|...Location:;:;". String
				/// values are written as they are, with no quote escaping and no size limit.
				/// </summary>
				public string ToBulkInsertRow()
				{
						// The fixed Pkey entry comes first. The value 0 is written regardless of
						// any property, so the consumer of the row has to supply or ignore the
						// real key.
						System.Text.StringBuilder sb = new System.Text.StringBuilder("Pkey:;:;0|");

						// The empty-string check only has an effect for the string properties. A
						// Guid, number, date or boolean always formats to non-empty text, so for
						// those types only IsNull selects the blank slot.
						if ((this.FKMediaServer.IsNull) || this.FKMediaServer.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKMediaServer:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKMediaServer:;:;{0}|", this.FKMediaServer));
						}
						if ((this.FKAgent.IsNull) || this.FKAgent.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKAgent:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKAgent:;:;{0}|", this.FKAgent));
						}
						// For strings, an empty value and a Null both produce "Agent:;:;|", so the
						// row cannot tell them apart. Execute does keep them apart, because an
						// empty string is not Null.
						if ((this.Agent.IsNull) || this.Agent.Value.ToString() == string.Empty)
						{
								sb.Append(@"Agent:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"Agent:;:;{0}|", this.Agent));
						}
						if ((this.FKExtension.IsNull) || this.FKExtension.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKExtension:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKExtension:;:;{0}|", this.FKExtension));
						}
						if ((this.Extension.IsNull) || this.Extension.Value.ToString() == string.Empty)
						{
								sb.Append(@"Extension:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"Extension:;:;{0}|", this.Extension));
						}
						if ((this.FKEmployee.IsNull) || this.FKEmployee.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKEmployee:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKEmployee:;:;{0}|", this.FKEmployee));
						}
						if ((this.Employee.IsNull) || this.Employee.Value.ToString() == string.Empty)
						{
								sb.Append(@"Employee:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"Employee:;:;{0}|", this.Employee));
						}
						if ((this.FKTrunk.IsNull) || this.FKTrunk.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKTrunk:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKTrunk:;:;{0}|", this.FKTrunk));
						}
						if ((this.Trunk.IsNull) || this.Trunk.Value.ToString() == string.Empty)
						{
								sb.Append(@"Trunk:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"Trunk:;:;{0}|", this.Trunk));
						}
						if ((this.FKQueue.IsNull) || this.FKQueue.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKQueue:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKQueue:;:;{0}|", this.FKQueue));
						}
						if ((this.Queue.IsNull) || this.Queue.Value.ToString() == string.Empty)
						{
								sb.Append(@"Queue:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"Queue:;:;{0}|", this.Queue));
						}
						if ((this.FKAnsweringAgentGroup.IsNull) || this.FKAnsweringAgentGroup.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKAnsweringAgentGroup:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKAnsweringAgentGroup:;:;{0}|", this.FKAnsweringAgentGroup));
						}
						if ((this.AnsweringAgentGroup.IsNull) || this.AnsweringAgentGroup.Value.ToString() == string.Empty)
						{
								sb.Append(@"AnsweringAgentGroup:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"AnsweringAgentGroup:;:;{0}|", this.AnsweringAgentGroup));
						}
						if ((this.FKDNIS.IsNull) || this.FKDNIS.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKDNIS:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKDNIS:;:;{0}|", this.FKDNIS));
						}
						if ((this.DNIS.IsNull) || this.DNIS.Value.ToString() == string.Empty)
						{
								sb.Append(@"DNIS:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"DNIS:;:;{0}|", this.DNIS));
						}
						if ((this.FKAccountCode.IsNull) || this.FKAccountCode.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKAccountCode:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKAccountCode:;:;{0}|", this.FKAccountCode));
						}
						if ((this.AccountCode.IsNull) || this.AccountCode.Value.ToString() == string.Empty)
						{
								sb.Append(@"AccountCode:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"AccountCode:;:;{0}|", this.AccountCode));
						}
						if ((this.FKANI.IsNull) || this.FKANI.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKANI:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKANI:;:;{0}|", this.FKANI));
						}
						if ((this.ANI.IsNull) || this.ANI.Value.ToString() == string.Empty)
						{
								sb.Append(@"ANI:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"ANI:;:;{0}|", this.ANI));
						}
						if ((this.MidnightStartDate.IsNull) || this.MidnightStartDate.Value.ToString() == string.Empty)
						{
								sb.Append(@"MidnightStartDate:;:;|");
						}
						else
						{
								// No culture is passed here, so in this custom pattern '/' and ':'
								// are replaced by the current culture's date and time separators.
								// The text can therefore differ from the fixed slashes that
								// ToString produces on machines with other regional settings.
								sb.Append(string.Format(@"MidnightStartDate:;:;{0}|", this.MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss")));
						}
						if ((this.Duration.IsNull) || this.Duration.Value.ToString() == string.Empty)
						{
								sb.Append(@"Duration:;:;|");
						}
						else
						{
								// SqlInt32 formats as its plain number, for example 42, with no
								// padding.
								sb.Append(string.Format(@"Duration:;:;{0}|", this.Duration));
						}
						if ((this.TimeToAnswer.IsNull) || this.TimeToAnswer.Value.ToString() == string.Empty)
						{
								sb.Append(@"TimeToAnswer:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"TimeToAnswer:;:;{0}|", this.TimeToAnswer));
						}
						if ((this.DigitsDialed.IsNull) || this.DigitsDialed.Value.ToString() == string.Empty)
						{
								sb.Append(@"DigitsDialed:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"DigitsDialed:;:;{0}|", this.DigitsDialed));
						}
						if ((this.RoutingDigits.IsNull) || this.RoutingDigits.Value.ToString() == string.Empty)
						{
								sb.Append(@"RoutingDigits:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"RoutingDigits:;:;{0}|", this.RoutingDigits));
						}
						if ((this.CallID.IsNull) || this.CallID.Value.ToString() == string.Empty)
						{
								sb.Append(@"CallID:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"CallID:;:;{0}|", this.CallID));
						}
						if ((this.CallIDSeq.IsNull) || this.CallIDSeq.Value.ToString() == string.Empty)
						{
								sb.Append(@"CallIDSeq:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"CallIDSeq:;:;{0}|", this.CallIDSeq));
						}
						if ((this.AccocCallID.IsNull) || this.AccocCallID.Value.ToString() == string.Empty)
						{
								sb.Append(@"AccocCallID:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"AccocCallID:;:;{0}|", this.AccocCallID));
						}
						if ((this.FKTransferConf.IsNull) || this.FKTransferConf.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKTransferConf:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKTransferConf:;:;{0}|", this.FKTransferConf));
						}
						if ((this.FKCallType.IsNull) || this.FKCallType.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKCallType:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKCallType:;:;{0}|", this.FKCallType));
						}
						if ((this.FKCallCostingType.IsNull) || this.FKCallCostingType.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKCallCostingType:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKCallCostingType:;:;{0}|", this.FKCallCostingType));
						}
						if ((this.NumberOfCostUnits.IsNull) || this.NumberOfCostUnits.Value.ToString() == string.Empty)
						{
								sb.Append(@"NumberOfCostUnits:;:;|");
						}
						else
						{
								// Money uses the invariant culture, so the decimal separator is
								// always a period in this row even though the dates above follow
								// the current culture.
								sb.Append(string.Format(@"NumberOfCostUnits:;:;{0}|", this.NumberOfCostUnits.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
						}
						if ((this.FKCarrierPkey.IsNull) || this.FKCarrierPkey.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKCarrierPkey:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKCarrierPkey:;:;{0}|", this.FKCarrierPkey));
						}
						if ((this.FKTollFraudType.IsNull) || this.FKTollFraudType.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKTollFraudType:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKTollFraudType:;:;{0}|", this.FKTollFraudType));
						}
						if ((this.FKDayOfWeek.IsNull) || this.FKDayOfWeek.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKDayOfWeek:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKDayOfWeek:;:;{0}|", this.FKDayOfWeek));
						}
						if ((this.FKTimeInterval.IsNull) || this.FKTimeInterval.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKTimeInterval:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKTimeInterval:;:;{0}|", this.FKTimeInterval));
						}
						if ((this.CallStartTime.IsNull) || this.CallStartTime.Value.ToString() == string.Empty)
						{
								sb.Append(@"CallStartTime:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"CallStartTime:;:;{0}|", this.CallStartTime.Value.ToString("MM/dd/yyyy HH:mm:ss")));
						}
						if ((this.SubscriberCost.IsNull) || this.SubscriberCost.Value.ToString() == string.Empty)
						{
								sb.Append(@"SubscriberCost:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"SubscriberCost:;:;{0}|", this.SubscriberCost.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
						}
						if ((this.FKSubscriberPkey.IsNull) || this.FKSubscriberPkey.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKSubscriberPkey:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKSubscriberPkey:;:;{0}|", this.FKSubscriberPkey));
						}
						if ((this.ThirdParty.IsNull) || this.ThirdParty.Value.ToString() == string.Empty)
						{
								sb.Append(@"ThirdParty:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"ThirdParty:;:;{0}|", this.ThirdParty));
						}
						if ((this.FKThirdParty.IsNull) || this.FKThirdParty.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKThirdParty:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKThirdParty:;:;{0}|", this.FKThirdParty));
						}
						if ((this.FKThirdPartyType.IsNull) || this.FKThirdPartyType.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKThirdPartyType:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKThirdPartyType:;:;{0}|", this.FKThirdPartyType));
						}
						if ((this.FKCallDirection.IsNull) || this.FKCallDirection.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKCallDirection:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKCallDirection:;:;{0}|", this.FKCallDirection));
						}
						if ((this.PegCount.IsNull) || this.PegCount.Value.ToString() == string.Empty)
						{
								sb.Append(@"PegCount:;:;|");
						}
						else
						{
								// SqlBoolean formats as True or False here, not as the 1 or 0 that
								// ToString writes for the same value.
								sb.Append(string.Format(@"PegCount:;:;{0}|", this.PegCount));
						}
						if ((this.FKSubscriberCallCostingType.IsNull) || this.FKSubscriberCallCostingType.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKSubscriberCallCostingType:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKSubscriberCallCostingType:;:;{0}|", this.FKSubscriberCallCostingType));
						}
						if ((this.FKSubscriberCallRate.IsNull) || this.FKSubscriberCallRate.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKSubscriberCallRate:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKSubscriberCallRate:;:;{0}|", this.FKSubscriberCallRate));
						}
						if ((this.FKCarrierCallRate.IsNull) || this.FKCarrierCallRate.Value.ToString() == string.Empty)
						{
								sb.Append(@"FKCarrierCallRate:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"FKCarrierCallRate:;:;{0}|", this.FKCarrierCallRate));
						}
						if ((this.CallerID.IsNull) || this.CallerID.Value.ToString() == string.Empty)
						{
								sb.Append(@"CallerID:;:;|");
						}
						else
						{
								sb.Append(string.Format(@"CallerID:;:;{0}|", this.CallerID));
						}

						// Location is checked with the same null-or-empty rule as the other
						// strings. It is the last entry and gets no trailing pipe, so the row does
						// not end in an empty field.
						if (this.Location.IsNull || this.Location.Value == string.Empty)
								sb.Append("Location:;:;");
						else
								sb.AppendFormat(@"Location:;:;{0}", this.Location);

						// Returns the finished row. Nothing here writes it anywhere or touches the
						// database.
						return sb.ToString();
				}
		}
}
