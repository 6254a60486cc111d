/*
 * Holds the settings of a queue and of a queue control plan, and moves them between callers and
 * the data-layer classes. Each class creates its data object in its constructor and calls the
 * inherited getIndividual when given an id. FillMe fills the fields from the first row of a table,
 * and AddNew or Update writes them back. For CallCenterVDN queues, the service level, short
 * abandon, short talk and spectrum thresholds are exposed in minutes but stored in seconds, so
 * reads divide by 60 and writes multiply by 60. The queue also loads its voice, email and chat
 * roles and its spectrum thresholds on demand.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
	/// <summary>
	/// Business object for one queue. Its role flags and spectrum table are set only by the
	/// on-demand methods below, not by FillMe, so they read false or null until those methods run.
	/// </summary>
	public class Queue : BaseBelongsToGroup, IHasMemberBusiness 
	{

        /// <summary>
        /// Sent to the data layer by AddNew and Update but never read back by FillMe, so a loaded
        /// queue reports false until this is set.
        /// </summary>
        private bool _ApplyScheduleToAllQueuesForMediaServer = false;

		public const int DEFAULT_SHORT_ABANDON_SECONDS = 6;
		public const int DEFAULT_SHORT_TALK_SECONDS = 20;
		public const int DEFAULT_GOAL_PERCENTAGE = 80;
		public const int DEFAULT_GOAL_IN_SECONDS = 120;
		/// <summary>
		/// Factor used in both directions of the minutes and seconds conversion for CallCenterVDN
		/// queues.
		/// </summary>
		private const int SECONDS_PER_MINUTE = 60;

		/// <summary>
		/// Created in each constructor and also stored in the base _DataLayer; Dispose disposes
		/// this instance.
		/// </summary>
		private jaltaRen.Configuration.Data.Queue _QueueData;

		/// <summary>
		/// For CallCenterVDN queues these three hold minutes after loading; for other node types
		/// they hold the stored values unchanged.
		/// </summary>
		private int _intShortAbandon;
		private int _intShortTalk;
        private int _intServiceLevel;
        private string _strDialable;
        private System.Guid _intNodeKey;
        private System.Guid _intBusinessHourProfileForRealTimeAndReporting;            
        /// <summary>
        /// Set by getQueueRole for the matching role: true when the data layer returned a table,
        /// false when it returned null, and false before any call.
        /// </summary>
        private bool _blnMitaiRoleExists;
        private bool _blnExchangeRoleExists;
        private bool _blnFaxRoleExists;
		/// <summary>
		/// Keyed by spectrum type id; stays null until getQueueSpectrums finds at least one row.
		/// </summary>
		private System.Collections.Hashtable _colQueueSpectrums;
		private jaltaRen.Lookup.NodeTypes _enuNodeType;
		private string _sNodeName;
        private System.Guid _iSiteKey;
		private string _sSiteName;
        private System.Guid _iSecurityRoleID;
        private int _iServiceLevelGoalPercentage;
        private bool _blnChatRoleExists;
        private bool _generateRealTimeStatsDuringBusHoursOnly = false;
        /// <summary>
        /// New queues start at priority 1 until it is set or loaded.
        /// </summary>
        private int _Priority = 1;
        private bool _ApplyPriortyOnInterflow = false;

        /// <summary>
        /// Loading constructor; the data object is created and assigned to _DataLayer before
        /// getIndividual runs.
        /// </summary>
        public Queue(System.Guid vintQueueID, string vstrConnString, System.Guid iSecurityRoleID)
		{
			_ConnString = vstrConnString;
			_QueueData = new jaltaRen.Configuration.Data.Queue(_ConnString,iSecurityRoleID);
			_DataLayer = _QueueData;
            _iSecurityRoleID = iSecurityRoleID;
            getIndividual(vintQueueID);
		}

		/// <summary>
		/// Constructor for a queue not yet saved; fields keep their defaults until set, and AddNew
		/// gives the queue its id.
		/// </summary>
		public Queue(string vstrConnString, System.Guid iSecurityRoleID)
		{
			_ConnString = vstrConnString;
			_QueueData = new jaltaRen.Configuration.Data.Queue(_ConnString, iSecurityRoleID);
			_DataLayer = _QueueData;
            _iSecurityRoleID = iSecurityRoleID;
            _intNodeKey = System.Guid.Empty;
            _intBusinessHourProfileForRealTimeAndReporting = System.Guid.Empty;

		}

        public int Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public bool ApplyPriortyOnInterflow
        {
            get { return _ApplyPriortyOnInterflow; }
            set { _ApplyPriortyOnInterflow = value; }
        }

        public bool GenerateRealTimeStatsDuringBusHoursOnly
        {
            get { return _generateRealTimeStatsDuringBusHoursOnly; }
            set { _generateRealTimeStatsDuringBusHoursOnly = value; }
        }

		public bool ApplyScheduleToAllQueuesForMediaServer
        {
            get { return _ApplyScheduleToAllQueuesForMediaServer;}
            set { _ApplyScheduleToAllQueuesForMediaServer = value;} 
        }

        public jaltaRen.Lookup.NodeTypes NodeType
        {
            get { return _enuNodeType; }
            set { _enuNodeType = value ; }
        }

        public System.Guid BusinessHourProfileForRealTimeAndReporting
        {
            get { return _intBusinessHourProfileForRealTimeAndReporting; }
            set { _intBusinessHourProfileForRealTimeAndReporting = value; }
        }

        public int ServiceLevelGoalPercentage
        {
            get { return _iServiceLevelGoalPercentage; }
            set { _iServiceLevelGoalPercentage = value; }
        }

        public string NodeName
		{
			get {return _sNodeName;}
		}

		public string SiteName
		{
			get {return _sSiteName;}
		}

        public System.Guid SiteKey
		{
			get {return _iSiteKey;}
		}

		public System.Collections.Hashtable QueueSpectrums
		{
			get {return _colQueueSpectrums;}
			set{_colQueueSpectrums=value;}

		}

		/// <summary>
		/// Returned boxed as object, unlike MitaiRoleExists, so callers must unbox it to bool.
		/// </summary>
		public object FaxRoleExists
		{
			get{return _blnFaxRoleExists;}
		}

		public object ExchangeRoleExists
		{
			get{return _blnExchangeRoleExists;}
		}

        public object ChatRoleExists
        {
            get { return _blnChatRoleExists; }
        }

        public bool MitaiRoleExists
		{
			get{return _blnMitaiRoleExists;}
		}


        public System.Guid NodeKey
        {
            get { return _intNodeKey; }
            set { _intNodeKey = value; }
        }

        public string Dialable
		{
			get{return _strDialable;}
			set{_strDialable = value;} 
        }

        public int ServiceLevel
		{
			get{return _intServiceLevel;}
			set{_intServiceLevel = value;}

        }

        public int ShortTalk
		{
			get{return _intShortTalk;}
			set{_intShortTalk = value;}
        }

        public int ShortAbandon
		{
			get{return _intShortAbandon;}
			set{_intShortAbandon = value;}

		}

		/// <summary>
		/// Returns the role object for one channel. When the data layer gives null for this queue,
		/// the flag is cleared and a role holding only the queue id is returned; otherwise the flag
		/// is set and the role is filled from the table. Any other role value throws.
		/// </summary>
		public RoleQueue getQueueRole(jaltaRen.Lookup.QueueRoles venuRole) 
		{
			switch (venuRole)
			{
				case jaltaRen.Lookup.QueueRoles.VIEWGLO_VOICE:
                    RoleMitaiQueue rmq = new RoleMitaiQueue(_ConnString);
					// Uses the current _intID, so the queue must be loaded or added first, or the
					// lookup runs with an empty id.
					DataTable tblMitai = _QueueData.getQueueRole(jaltaRen.Lookup.QueueRoles.VIEWGLO_VOICE,_intID);
					if (tblMitai == null)
					{
						_blnMitaiRoleExists = false;
						rmq.setQueueID = _intID;
						return rmq;
					}
					_blnMitaiRoleExists = true;
					rmq.FillRoleData(tblMitai);
					return rmq;

				case jaltaRen.Lookup.QueueRoles.VIEWGLO_EMAIL:
                    RoleExchangeQueue req = new RoleExchangeQueue(_ConnString);
					DataTable tblEmail = _QueueData.getQueueRole(jaltaRen.Lookup.QueueRoles.VIEWGLO_EMAIL,_intID);
					if (tblEmail == null)
					{
						_blnExchangeRoleExists= false;
						req.setQueueID = _intID;
						return req;
					}
					_blnExchangeRoleExists = true;
					req.FillRoleData(tblEmail);
					return req;

                case jaltaRen.Lookup.QueueRoles.VIEWGLO_CHAT:
                    RoleChatQueue rcq = new RoleChatQueue(_ConnString);
                    DataTable tblChat = _QueueData.getQueueRole(jaltaRen.Lookup.QueueRoles.VIEWGLO_CHAT, _intID);
                    if (tblChat == null)
                    {
                        _blnChatRoleExists = false;
                        rcq.setQueueID = _intID;
                        return rcq;
                    }
                    _blnChatRoleExists = true;
                    rcq.FillRoleData(tblChat);
                    return rcq;

                default: 
					throw new Exception("Queue Role not supported.");
				

			}
		}

		/// <summary>
		/// Reads only the first row, and an empty table leaves every field unchanged. Nullable
		/// foreign keys become Guid.Empty and nullable names become null. Columns such as Priority
		/// or FKNodeType are converted directly, so a null in them throws.
		/// </summary>
		protected override void FillMe(System.Data.DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				_dtLastModified	= Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
				_intID			= (Guid)vData.Rows[0]["PKey"];
                // Priority and Interflow are converted directly, so a null in either makes Convert
                // throw InvalidCastException.
                _Priority       = Convert.ToInt32(vData.Rows[0]["Priority"]);
                _ApplyPriortyOnInterflow = Convert.ToBoolean(vData.Rows[0]["Interflow"]);
                // Interaction.IIf is a method call, so both branches are evaluated before one is
                // chosen. The cast needs the column to hold a Guid when it is not null.
                _intNodeKey     = (Guid)(Interaction.IIf(vData.Rows[0]["FKNode"] == System.DBNull.Value, System.Guid.Empty, vData.Rows[0]["FKNode"]));
                _intBusinessHourProfileForRealTimeAndReporting = (Guid )(Interaction.IIf(vData.Rows[0]["FKBusinessHourProfileForRealTimeAndReporting"] == System.DBNull.Value, System.Guid.Empty, vData.Rows[0]["FKBusinessHourProfileForRealTimeAndReporting"]));
                // The node type must be set before the next three lines, because they use it to
                // decide whether to convert seconds to minutes.
                _enuNodeType    = (jaltaRen.Lookup.NodeTypes)Convert.ToInt32(vData.Rows[0]["FKNodeType"]);
				// For CallCenterVDN, the stored seconds are divided by 60 with VB object division,
				// which can give a fraction. Convert.ToInt32 rounds to the nearest integer, with
				// halves going to the even one: 90 gives 1.5 then 2, and 150 gives 2.5 then 2.
				// Saving multiplies back, so 150 is later written as 120.
				_intServiceLevel = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(vData.Rows[0]["Service_Level"], SECONDS_PER_MINUTE), vData.Rows[0]["Service_Level"]));
				_intShortAbandon = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(vData.Rows[0]["Short_Abd"], SECONDS_PER_MINUTE), vData.Rows[0]["Short_Abd"]));
				_intShortTalk = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(vData.Rows[0]["Short_Talk"], SECONDS_PER_MINUTE), vData.Rows[0]["Short_Talk"]));
				
				// Convert.ToString turns a null Dialable, Name or Reporting into an empty string.
				_strDialable = Convert.ToString(vData.Rows[0]["Dialable"]);
                _strName = Convert.ToString (vData.Rows[0]["Name"]);
                _strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
                _sSiteName = Conversions.ToString(Interaction.IIf(vData.Rows[0]["Site_Name"] == System.DBNull.Value, null, vData.Rows[0]["Site_Name"]));
                _iSiteKey = (Guid)(Interaction.IIf(vData.Rows[0]["Site_Key"] == System.DBNull.Value, System.Guid.Empty, vData.Rows[0]["Site_Key"]));
				_sNodeName = Conversions.ToString(Interaction.IIf(vData.Rows[0]["Node_Name"] == System.DBNull.Value, null, vData.Rows[0]["Node_Name"]));
                _iServiceLevelGoalPercentage = Convert.ToInt32( vData.Rows[0]["ServiceLevelGoalPercentage"]);
                _generateRealTimeStatsDuringBusHoursOnly =  Convert.ToBoolean(vData.Rows[0]["GenerateRealTimeStatsDuringBusHoursOnly"]);
				// A missing active flag is treated as inactive.
				_active = Convert.ToBoolean(Interaction.IIf(vData.Rows[0]["isActive"] == System.DBNull.Value,false, vData.Rows[0]["isActive"]));
			}
		}

		/// <summary>
		/// For CallCenterVDN queues the minute values are turned back into seconds first. The
		/// conversion overwrites the fields, so they hold seconds after this call; for example, a
		/// service level of 2 becomes 120. The id returned by the data layer becomes this object's
		/// id.
		/// </summary>
		public override void AddNew()
		{	
			if(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN)
			{
				ChangeToSecondsFromMinutes();
			}
            _intID = _QueueData.AddNew(_strName, _strReporting, _intShortAbandon, _intShortTalk, _intServiceLevel, _strDialable, _iServiceLevelGoalPercentage, _intNodeKey, _intBusinessHourProfileForRealTimeAndReporting, _ApplyScheduleToAllQueuesForMediaServer, _generateRealTimeStatsDuringBusHoursOnly, _Priority, _ApplyPriortyOnInterflow, _active);
			// The timestamp comes from the local clock, not from the saved record.
			_dtLastModified = System.DateTime.Now;
		}
	
		/// <summary>
		/// Does the same conversion as AddNew, so the fields hold seconds afterwards. The record is
		/// matched by _intID, which must already be set.
		/// </summary>
		public override void Update()
		{
			if(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN)
			{
				ChangeToSecondsFromMinutes();
			}
            _QueueData.Update(_strName, _intID, _strReporting, _intShortAbandon, _intShortTalk, _intServiceLevel, _strDialable,
                _intNodeKey, _intBusinessHourProfileForRealTimeAndReporting, _iServiceLevelGoalPercentage,_ApplyScheduleToAllQueuesForMediaServer, _generateRealTimeStatsDuringBusHoursOnly, _Priority, _ApplyPriortyOnInterflow, _active);
            _dtLastModified = System.DateTime.Now;
		}

		/// <summary>
		/// Only business hours for case update is supported. The schedule is built from the string
		/// form of the business hour profile id, which is all zeros when no profile is set. Any
		/// other type throws.
		/// </summary>
		public Schedule getQueueSchedule(jaltaRen.Lookup.QueueScheduletypes eQueueScheduleType)
		{

			switch (eQueueScheduleType)
			{
                case jaltaRen.Lookup.QueueScheduletypes.BusinessHoursForCaseUpdate:
                    return  new Schedule(_intBusinessHourProfileForRealTimeAndReporting.ToString());

				default: 
					throw new Exception("Schedule Type Not Supported for Queue.");
			}
		}

		/// <summary>
		/// Both member lists are fetched fresh from the data layer on each call, using the current
		/// id.
		/// </summary>
		public DataTable getMembers()
		{		
			return _QueueData.getMembers(_intID);			
		}


		public DataTable getNonMembers()
		{		
			return _QueueData.getNonMembers(_intID);
		}

		/// <summary>
		/// Loads the spectrum thresholds into QueueSpectrums and returns whether any exist, using a
		/// new data object instead of _QueueData. With no rows it returns false and keeps any
		/// earlier collection; otherwise it replaces the collection.
		/// </summary>
		public bool getQueueSpectrums()
		{
			jaltaRen.Configuration.Data.Queue oData = new jaltaRen.Configuration.Data.Queue(_ConnString,_iSecurityRoleID);
			DataTable oTblSpectrums = oData.getQueueSpectrums(_intID);
			
			if (oTblSpectrums.Rows.Count == 0)
			{
				return false;
			}
			else
			{
				_colQueueSpectrums = new System.Collections.Hashtable();
				foreach(DataRow oRow in oTblSpectrums.Rows)
				{
					QueueSpectrum oQueueSpectrum = new QueueSpectrum(_iSecurityRoleID);
					oQueueSpectrum.QueueID = (Guid)oRow["FKQueue"];
					oQueueSpectrum.SpectrumID = Convert.ToInt32(oRow["FKSpectrumType"]);
					// Thresholds get the same seconds-to-minutes rounding as FillMe for
					// CallCenterVDN queues, so _enuNodeType must be loaded before this runs. For
					// example, a threshold of 30 seconds gives 0.5, which rounds to 0.
					oQueueSpectrum.ThreshHold1 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold1"], SECONDS_PER_MINUTE), oRow["ThreshHold1"]));
					oQueueSpectrum.ThreshHold2 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold2"], SECONDS_PER_MINUTE), oRow["ThreshHold2"]));
					oQueueSpectrum.ThreshHold3 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold3"], SECONDS_PER_MINUTE), oRow["ThreshHold3"]));
					oQueueSpectrum.ThreshHold4 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold4"], SECONDS_PER_MINUTE), oRow["ThreshHold4"]));
					oQueueSpectrum.ThreshHold5 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold5"], SECONDS_PER_MINUTE), oRow["ThreshHold5"]));
					oQueueSpectrum.ThreshHold6 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold6"], SECONDS_PER_MINUTE), oRow["ThreshHold6"]));
					oQueueSpectrum.ThreshHold7 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold7"], SECONDS_PER_MINUTE), oRow["ThreshHold7"]));
					oQueueSpectrum.ThreshHold8 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold8"], SECONDS_PER_MINUTE), oRow["ThreshHold8"]));
					oQueueSpectrum.ThreshHold9 = Convert.ToInt32(Interaction.IIf(_enuNodeType == jaltaRen.Lookup.NodeTypes.CallCenterVDN, Operators.DivideObject(oRow["ThreshHold9"], SECONDS_PER_MINUTE), oRow["ThreshHold9"]));
					// Hashtable.Add throws ArgumentException if two rows share a spectrum type.
					_colQueueSpectrums.Add(oQueueSpectrum.SpectrumID,oQueueSpectrum);
				}
				return true;
			}

		}
	
		/// <summary>
		/// Multiplies the three values by 60 in place. Because of checked, a result above
		/// Int32.MaxValue throws OverflowException instead of wrapping, so any value over 35791394
		/// fails.
		/// </summary>
		private void ChangeToSecondsFromMinutes()
		{
			checked
			{
				this._intServiceLevel *= SECONDS_PER_MINUTE;
				this._intShortAbandon *= SECONDS_PER_MINUTE;
				this._intShortTalk *= SECONDS_PER_MINUTE;
			}
		}

		/// <summary>
		/// Drops the base reference and disposes the data object, so later calls that reach
		/// _QueueData use a disposed object.
		/// </summary>
		public override void Dispose()
		{
			_DataLayer = null;
			_QueueData.Dispose();
		}
    }

    /// <summary>
    /// Business object for a control plan record. It holds the monitored and affected queues, a DN,
    /// open and close delays, and up to three numbered conditions, each made of a variable, an
    /// operator and a value.
    /// </summary>
    public class QueueControlPlan : jaltaRen.Configuration.Business.BaseDeviceBusiness
    {
        public const int DEFAULT_XXSECBEFOREOPEN = 15;
        public const int DEFAULT_XXSECBEFORECLOSE = 15;

        /// <summary>
        /// Stored as the integer in DecisionTreeLogical, so these numbers must match that column's
        /// values. Only conditions one and two carry one.
        /// </summary>
        public enum DecisionLogicalValue
        {
            And = 0,
            Or = 1,
        }


        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private jaltaRen.Configuration.Data.QueueControlPlan _QueueControlPlanData;

        private System.Guid _QueueToMonitor;
        private System.Guid _QueueToAffect;
        private string _DNToAffect;
        private int _XXSecToDelayOpen;
        private int _XXSecToDelayClose;
        /// <summary>
        /// Enabled flags start false in both constructors and become true only when FillMe finds
        /// exactly one row for that condition number.
        /// </summary>
        private bool _Decision1Enabled;
        private bool _Decision2Enabled;
        private bool _Decision3Enabled;
        private int _Decision1VariableToEvaluate;
        private int _Decision2VariableToEvaluate;
        private int _Decision3VariableToEvaluate;
        private int _Decision1Operator;
        private int _Decision2Operator;
        private int _Decision3Operator;
        private int _Decision1Value;
        private int _Decision2Value;
        private int _Decision3Value;
        private DecisionLogicalValue _Decision1LogicalValue;
        private DecisionLogicalValue _Decision2LogicalValue;



        //Constructor 
        public QueueControlPlan(System.Guid vintQueueID, string vstrConnString)
        {
            // Loading constructor; the flags are cleared and the data object is assigned to
            // _DataLayer before getIndividual runs.
            _Decision1Enabled = false;
            _Decision2Enabled = false;
            _Decision3Enabled = false;
            _ConnString = vstrConnString;
            _QueueControlPlanData = new jaltaRen.Configuration.Data.QueueControlPlan(_ConnString);
            _DataLayer = _QueueControlPlanData;
            getIndividual(vintQueueID);
        }

        public QueueControlPlan(string vstrConnString)
        {
            _Decision1Enabled = false;
            _Decision2Enabled = false;
            _Decision3Enabled = false;
            _ConnString = vstrConnString;
            _QueueControlPlanData = new jaltaRen.Configuration.Data.QueueControlPlan(_ConnString);
            _DataLayer = _QueueControlPlanData;
        }

        //Properties
        public System.Guid QueueToMonitor
        {
            get { return _QueueToMonitor; }
            set { _QueueToMonitor = value; }
        }

        public System.Guid QueueToAffect
        {
            get { return _QueueToAffect; }
            set { _QueueToAffect = value; }
        }

        public string DNToAffect
        {
            get { return _DNToAffect; }
            set { _DNToAffect = value; }
        }

        public int XXSecToDelayOpen
        {
            get { return _XXSecToDelayOpen; }
            set { _XXSecToDelayOpen = value; }
        }

        public int XXSecToDelayClose
        {
            get { return _XXSecToDelayClose; }
            set { _XXSecToDelayClose = value; }
        }

        public bool Decision1Enabled
        {
            get { return _Decision1Enabled; }
            set { _Decision1Enabled = value; }
        }

        public bool Decision2Enabled
        {
            get { return _Decision2Enabled; }
            set { _Decision2Enabled = value; }
        }

        public bool Decision3Enabled
        {
            get { return _Decision3Enabled; }
            set { _Decision3Enabled = value; }
        }

        public int Decision1VariableToEvaluate
        {
            get { return _Decision1VariableToEvaluate; }
            set { _Decision1VariableToEvaluate = value; }
        }

        public int Decision2VariableToEvaluate
        {
            get { return _Decision2VariableToEvaluate; }
            set { _Decision2VariableToEvaluate = value; }
        }

        public int Decision3VariableToEvaluate
        {
            get { return _Decision3VariableToEvaluate; }
            set { _Decision3VariableToEvaluate = value; }
        }

        public int Decision1Operator
        {
            get { return _Decision1Operator; }
            set { _Decision1Operator = value; }
        }

        public int Decision2Operator
        {
            get { return _Decision2Operator; }
            set { _Decision2Operator = value; }
        }

        public int Decision3Operator
        {
            get { return _Decision3Operator; }
            set { _Decision3Operator = value; }
        }

        public int Decision1Value
        {
            get { return _Decision1Value; }
            set { _Decision1Value = value; }
        }

        public int Decision2Value
        {
            get { return _Decision2Value; }
            set { _Decision2Value = value; }
        }

        public int Decision3Value
        {
            get { return _Decision3Value; }
            set { _Decision3Value = value; }
        }

        public DecisionLogicalValue Decision1LogicalValue
        {
            get { return _Decision1LogicalValue; }
            set { _Decision1LogicalValue = value; }
        }

        public DecisionLogicalValue Decision2LogicalValue
        {
            get { return _Decision2LogicalValue; }
            set { _Decision2LogicalValue = value; }
        }

        /// <summary>
        /// Sends every field, including condition fields whose enabled flag is false. Logical
        /// values are sent as integers (And 0, Or 1), and the plan is matched by _intID.
        /// </summary>
        public override void Update()
        {
            _QueueControlPlanData.Update(this._intID, _QueueToMonitor, _QueueToAffect, _DNToAffect, this.XXSecToDelayOpen, _XXSecToDelayClose, _Decision1Enabled, _Decision2Enabled, _Decision3Enabled,
            _Decision1VariableToEvaluate, _Decision2VariableToEvaluate, _Decision3VariableToEvaluate, _Decision1Operator, _Decision2Operator, _Decision3Operator, _Decision1Value,
            _Decision2Value, _Decision3Value, (int)_Decision1LogicalValue, (int)_Decision2LogicalValue, this._name);
        }

        /// <summary>
        /// Takes the same arguments as Update, without the id; the returned id is kept as this
        /// plan's id.
        /// </summary>
        public override void AddNew()
        {
            _intID = _QueueControlPlanData.AddNew(_QueueToMonitor, _QueueToAffect, _DNToAffect, this.XXSecToDelayOpen, _XXSecToDelayClose, _Decision1Enabled, _Decision2Enabled, _Decision3Enabled,
            _Decision1VariableToEvaluate, _Decision2VariableToEvaluate, _Decision3VariableToEvaluate, _Decision1Operator, _Decision2Operator, _Decision3Operator, _Decision1Value,
            _Decision2Value, _Decision3Value, (int)_Decision1LogicalValue, (int)_Decision2LogicalValue, this._name);
        }

        /// <summary>
        /// Releases nothing; the data object is left as it is.
        /// </summary>
        public override void Dispose()
        {

        }

        /// <summary>
        /// Header fields come from the first row. Each row also carries a ConditionNumber, and the
        /// conditions are picked out through the table's default view.
        /// </summary>
        protected override void FillMe(System.Data.DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {

                this._intID = (Guid)vData.Rows[0]["Pkey"];
                _QueueToMonitor = (Guid)(Interaction.IIf(vData.Rows[0]["FKQueueToMonitor"] == System.DBNull.Value, System.Guid.Empty, vData.Rows[0]["FKQueueToMonitor"]));
                // A null affected queue leaves the field as it was, which is Guid.Empty on a new
                // object; the monitored queue is instead reset to Guid.Empty.
                if (vData.Rows[0]["FKQueueToAffect"] != System.DBNull.Value){ _QueueToAffect = (Guid)vData.Rows[0]["FKQueueToAffect"]; }
                // A missing DN becomes an empty string.
                _DNToAffect = Convert.ToString(Interaction.IIf(vData.Rows[0]["DNToAffect"] == System.DBNull.Value, string.Empty, vData.Rows[0]["DNToAffect"]));
                _XXSecToDelayOpen = Convert.ToInt32(vData.Rows[0]["XXSecToDelayOpen"]);
                _XXSecToDelayClose = Convert.ToInt32(vData.Rows[0]["XXSecToDelayClose"]);
                _name = Convert.ToString( vData.Rows[0]["name"]);
                // All three view variables are the same DefaultView object, so each RowFilter
                // replaces the previous one. Each condition's values must be read before the next
                // filter is set, and the caller's table is left filtered to condition 3.
                System.Data.DataView vConditionOne = vData.DefaultView;
                vConditionOne.RowFilter = "ConditionNumber = 1";
                // A condition is taken only when exactly one row matches. Zero or several matching
                // rows leave its flag and fields unchanged.
                if (vConditionOne.Count == 1)
                {
                    _Decision1Enabled = true;
                    _Decision1VariableToEvaluate = Convert.ToInt32(vConditionOne[0]["FKVariableToEvaluate"]);
                    _Decision1Operator = Convert.ToInt32(vConditionOne[0]["FKOperator"]);
                    _Decision1Value = Convert.ToInt32(vConditionOne[0]["ValueToEvaluate"]);
                    _Decision1LogicalValue = (DecisionLogicalValue)(Convert.ToInt32(vConditionOne[0]["DecisionTreeLogical"]));
                }

                System.Data.DataView vConditionTwo = vData.DefaultView;
                vConditionTwo.RowFilter = "ConditionNumber = 2";
                if (vConditionTwo.Count == 1)
                {
                    _Decision2Enabled = true;
                    _Decision2VariableToEvaluate = Convert.ToInt32(vConditionTwo[0]["FKVariableToEvaluate"]);
                    _Decision2Operator = Convert.ToInt32(vConditionTwo[0]["FKOperator"]);
                    _Decision2Value = Convert.ToInt32(vConditionTwo[0]["ValueToEvaluate"]);
                    _Decision2LogicalValue = (DecisionLogicalValue)(Convert.ToInt32(vConditionTwo[0]["DecisionTreeLogical"]));
                }

                System.Data.DataView vConditionThree = vData.DefaultView;
                vConditionThree.RowFilter = "ConditionNumber = 3";
                // Condition three has no logical value, so only its variable, operator and value
                // are read.
                if (vConditionThree.Count == 1)
                {
                    _Decision3Enabled = true;
                    _Decision3VariableToEvaluate = Convert.ToInt32(vConditionThree[0]["FKVariableToEvaluate"]);
                    _Decision3Operator = Convert.ToInt32(vConditionThree[0]["FKOperator"]);
                    _Decision3Value = Convert.ToInt32(vConditionThree[0]["ValueToEvaluate"]);
                }
            }
        }  
    } 
}
