namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Globalization;

	[GeneratedCode("DatabaseAccessCommandCodeGenerator", "1.0")]
	[Serializable()]
	public class Cmd_proc_InsertData_ConversationSummary
	{
		#region member variables
		/// <summary>
		/// proc_InsertData_ConversationSummary
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// set to true if included in input arguments
		/// </summary>
		protected bool _conversationSummaryKeySet;
        /// <summary>
        /// set to true if included in input arguments
        /// </summary>
        protected bool _conversationIdSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _conversationTypeSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _conversationDispositionSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _startTimeSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _endTimeSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _mediaServerKeySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _segmentStartTimeSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _segmentEndTimeSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _fromAddressSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _fromNameSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _toKeySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _toNameSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _originatingKeySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _originatingPartySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _answeringKeySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _answeringPartySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _accountCodeKeySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _accountCodePartySet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _noteSet;
		/// <summary>
        /// set to true if included in input arguments
		/// </summary>
		protected bool _globalCallIdsSet;
		/// <summary>
        /// connection string used to execute command
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// to hold number of records affected updated by executed command
		/// </summary>
		protected int _recordsAffected = -1;

		protected SqlInt64 _conversationSummaryKey = SqlInt64.Null;
        protected SqlString _conversationId = SqlString.Null;
        protected SqlInt32 _conversationType = SqlInt32.Null;
        protected SqlInt32 _conversationDisposition = SqlInt32.Null;
        protected SqlDateTime _startTime = SqlDateTime.Null;
        protected SqlDateTime _endTime = SqlDateTime.Null;
        protected SqlGuid _mediaServerKey = SqlGuid.Null;
        protected SqlDateTime _segmentStartTime = SqlDateTime.Null;
        protected SqlDateTime _segmentEndTime = SqlDateTime.Null;
        protected SqlString _fromAddress = SqlString.Null;
        protected SqlString _fromName = SqlString.Null;
		protected SqlGuid _toKey = SqlGuid.Null;
		protected SqlString _toName = SqlString.Null;
		protected SqlGuid _originatingKey = SqlGuid.Null;
        protected SqlString _originatingParty = SqlString.Null;
        protected SqlGuid _answeringKey = SqlGuid.Null;
        protected SqlString _answeringParty = SqlString.Null;
        protected SqlGuid _accountCodeKey = SqlGuid.Null;
        protected SqlString _accountCodeParty = SqlString.Null;
        protected SqlString _note = SqlString.Null;
        protected SqlString _globalCallIds = SqlString.Null;
        protected SqlString _currentQueueReporting = SqlString.Null;
        protected SqlGuid _currentQueueKey = SqlGuid.Null;
		#endregion member variables

		#region Constructors
		/// <summary>
		///Default Constructor for Cmd_proc_InsertData_ConversationSummary
		/// </summary>
		public Cmd_proc_InsertData_ConversationSummary()
		{
		}

		/// <summary>
		///Constructor for Cmd_proc_InsertData_ConversationSummary.
		/// </summary>
		public Cmd_proc_InsertData_ConversationSummary(string connectionString)
			: this()
		{
			this.ConnectionString = connectionString;
		}
		#endregion Constructors

		#region public properties

        /// <summary>
		/// Gets or sets the Connection Strings used to execute command.
		/// </summary>
		public string ConnectionString
		{
            set { _connectionString = value; }
            get { return _connectionString; }
		}

		/// <summary>
		/// Gets the return value from Cmd_proc_InsertData_ConversationSummary stored procedure.
		/// </summary>
		/// <returns>Returns the value of the return parameter from stored/function.</returns>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// Gets the number of records affected.
		/// </summary>
		/// <returns>number of records affected by the Executed command.</returns>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		public SqlInt64 ConversationSummaryKey
        {
            set { _conversationSummaryKey = value; _conversationSummaryKeySet = true; }
            get { return _conversationSummaryKey; }
        }
        public SqlString ConversationId
        {
            set { _conversationId = value; _conversationIdSet = true; }
            get { return _conversationId; }
        }
        public SqlInt32 ConversationType
        {
            set { _conversationType = value; _conversationTypeSet = true; }
            get { return _conversationType; }
        }
        public SqlInt32 ConversationDisposition
        {
            set { _conversationDisposition = value; _conversationDispositionSet = true; }
            get { return _conversationDisposition; }
        }
        public SqlDateTime StartTime
        {
            set { _startTime = value; _startTimeSet = true; }
            get { return _startTime; }
        }
        public SqlDateTime EndTime
        {
            set { _endTime = value; _endTimeSet = true; }
            get { return _endTime; }
        }
        public SqlGuid MediaServerKey
        {
            set { _mediaServerKey = value; _mediaServerKeySet = true; }
            get { return _mediaServerKey; }
        }
        public SqlDateTime SegmentStartTime
        {
            set { _segmentStartTime = value; _segmentStartTimeSet = true; }
            get { return _segmentStartTime; }
        }
        public SqlDateTime SegmentEndTime
        {
            set { _segmentEndTime = value; _segmentEndTimeSet = true; }
            get { return _segmentEndTime; }
        }
        public SqlString FromAddress
        {
            set { _fromAddress = value; _fromAddressSet = true; }
            get { return _fromAddress; }
        }
        public SqlString FromName
        {
            set { _fromName = value; _fromNameSet = true; }
            get { return _fromName; }
        }
        public SqlGuid ToKey
        {
            set { _toKey = value; _toKeySet = true; }
            get { return _toKey; }
        }
        public SqlString ToName
        {
            set { _toName = value; _toNameSet = true; }
            get { return _toName; }
        }
        public SqlGuid OriginatingKey
        {
            set { _originatingKey = value; _originatingKeySet = true; }
            get { return _originatingKey; }
        }
        public SqlString OriginatingParty
        {
            set { _originatingParty = value; _originatingPartySet = true; }
            get { return _originatingParty; }
        }
        public SqlGuid AnsweringKey
        {
            set { _answeringKey = value; _answeringKeySet = true; }
            get { return _answeringKey; }
        }
        public SqlString AnsweringParty
        {
            set { _answeringParty = value; _answeringPartySet = true; }
            get { return _answeringParty; }
        }
        public SqlGuid AccountCodeKey
        {
            set { _accountCodeKey = value; _accountCodeKeySet = true; }
            get { return _accountCodeKey; }
        }
        public SqlString AccountCodeParty
        {
            set { _accountCodeParty = value; _accountCodePartySet = true; }
            get { return _accountCodeParty; }
        }
        public SqlString Note
        {
            set { _note = value; _noteSet = true; }
            get { return _note; }
        }
        public SqlString GlobalCallIds
        {
            set { _globalCallIds = value; _globalCallIdsSet = true; }
            get { return _globalCallIds; }
        }
        public SqlString CurrentQueueReporting
        {
            set { _currentQueueReporting = value; }
            get { return _currentQueueReporting; }
        }
        public SqlGuid CurrentQueueKey
        {
            set { _currentQueueKey = value; }
            get { return _currentQueueKey; }
        }
		#endregion public properties

		#region virtual methods
		/// <summary>
		/// Executes Cmd_proc_InsertData_ConversationSummary stored procedure.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_InsertData_ConversationSummary]";
				cmd.CommandType = CommandType.StoredProcedure;

				// Return Value
				SqlParameter prmReturn = cmd.Parameters.Add(
					"@RETURN_VALUE",
					SqlDbType.Int);
				prmReturn.Direction = ParameterDirection.ReturnValue;

				// Parameter
				SqlParameter prmConversationSummaryKey = cmd.Parameters.Add(
					"@ConversationSummaryKey",
					SqlDbType.BigInt);
				prmConversationSummaryKey.Direction = ParameterDirection.Input;
				if (this._conversationSummaryKeySet || !this.ConversationSummaryKey.IsNull)
				{
					prmConversationSummaryKey.Value = this.ConversationSummaryKey;
				}

				// Parameter
				SqlParameter prmConversationId = cmd.Parameters.Add(
					"@ConversationId",
					SqlDbType.NVarChar);
				prmConversationId.Direction = ParameterDirection.Input;
				if (this._conversationIdSet || !this.ConversationId.IsNull)
				{
					prmConversationId.Value = this.ConversationId;
				}

				// Parameter
				SqlParameter prmConversationType = cmd.Parameters.Add(
					"@ConversationType",
					SqlDbType.Int);
				prmConversationType.Direction = ParameterDirection.Input;
				if (this._conversationTypeSet || !this.ConversationType.IsNull)
				{
					prmConversationType.Value = this.ConversationType;
				}

				// Parameter
				SqlParameter prmConversationDisposition = cmd.Parameters.Add(
					"@ConversationDisposition",
					SqlDbType.Int);
				prmConversationDisposition.Direction = ParameterDirection.Input;
				if (this._conversationDispositionSet || !this.ConversationDisposition.IsNull)
				{
					prmConversationDisposition.Value = this.ConversationDisposition;
				}

				// Parameter
                SqlParameter prmStartTime = cmd.Parameters.Add(
					"@StartTime",
					SqlDbType.DateTime);
				prmStartTime.Direction = ParameterDirection.Input;
				if (this._startTimeSet || !this.StartTime.IsNull)
				{
					prmStartTime.Value = this.StartTime;
				}

				// Parameter
                SqlParameter prmEndTime = cmd.Parameters.Add(
					"@EndTime",
					SqlDbType.DateTime);
				prmEndTime.Direction = ParameterDirection.Input;
				if (this._endTimeSet || !this.EndTime.IsNull)
				{
					prmEndTime.Value = this.EndTime;
				}

				// Parameter
				SqlParameter prmMediaServerKey = cmd.Parameters.Add(
					"@MediaServerKey",
					SqlDbType.UniqueIdentifier);
				prmMediaServerKey.Direction = ParameterDirection.Input;
				if (this._mediaServerKeySet || !this.MediaServerKey.IsNull)
				{
					prmMediaServerKey.Value = this.MediaServerKey;
				}

				// Parameter
				SqlParameter prmSegmentStartTime = cmd.Parameters.Add(
					"@SegmentStartTime",
					SqlDbType.DateTime);
				prmSegmentStartTime.Direction = ParameterDirection.Input;
				if (this._segmentStartTimeSet || !this.SegmentStartTime.IsNull)
				{
					prmSegmentStartTime.Value = this.SegmentStartTime;
				}

				// Parameter
				SqlParameter prmSegmentEndTime = cmd.Parameters.Add(
					"@SegmentEndTime",
					SqlDbType.DateTime);
				prmSegmentEndTime.Direction = ParameterDirection.Input;
				if (this._segmentEndTimeSet || !this.SegmentEndTime.IsNull)
				{
					prmSegmentEndTime.Value = this.SegmentEndTime;
				}

				// Parameter
				SqlParameter prmFromAddress = cmd.Parameters.Add(
					"@FromAddress",
					SqlDbType.NVarChar);
				prmFromAddress.Direction = ParameterDirection.Input;
				if (this._fromAddressSet || !this.FromAddress.IsNull)
				{
					prmFromAddress.Value = this.FromAddress;
				}

				// Parameter
				SqlParameter prmFromName = cmd.Parameters.Add(
					"@FromName",
					SqlDbType.NVarChar);
				prmFromName.Direction = ParameterDirection.Input;
				if (this._fromNameSet || !this.FromName.IsNull)
				{
					prmFromName.Value = this.FromName;
				}

				// Parameter
				SqlParameter prmToKey = cmd.Parameters.Add(
					"@ToKey",
					SqlDbType.UniqueIdentifier);
				prmToKey.Direction = ParameterDirection.Input;
				if (this._toKeySet || !this.ToKey.IsNull)
				{
					prmToKey.Value = this.ToKey;
				}

				// Parameter
				SqlParameter prmToName = cmd.Parameters.Add(
					"@ToName",
					SqlDbType.NVarChar);
				prmToName.Direction = ParameterDirection.Input;
				if (this._toNameSet || !this.ToName.IsNull)
				{
					prmToName.Value = this.ToName;
				}

				// Parameter
				SqlParameter prmOriginatingKey = cmd.Parameters.Add(
					"@OriginatingKey",
					SqlDbType.UniqueIdentifier);
				prmOriginatingKey.Direction = ParameterDirection.Input;
				if (this._originatingKeySet || !this.OriginatingKey.IsNull)
				{
					prmOriginatingKey.Value = this.OriginatingKey;
				}

				// Parameter
				SqlParameter prmOriginatingParty = cmd.Parameters.Add(
					"@OriginatingParty",
					SqlDbType.NVarChar);
				prmOriginatingParty.Direction = ParameterDirection.Input;
				if (this._originatingPartySet || !this.OriginatingParty.IsNull)
				{
					prmOriginatingParty.Value = this.OriginatingParty;
				}

				// Parameter
				SqlParameter prmAnsweringKey = cmd.Parameters.Add(
					"@AnsweringKey",
					SqlDbType.UniqueIdentifier);
				prmAnsweringKey.Direction = ParameterDirection.Input;
				if (this._answeringKeySet || !this.AnsweringKey.IsNull)
				{
					prmAnsweringKey.Value = this.AnsweringKey;
				}

				// Parameter
				SqlParameter prmAnsweringParty = cmd.Parameters.Add(
					"@AnsweringParty",
					SqlDbType.NVarChar);
				prmAnsweringParty.Direction = ParameterDirection.Input;
				if (this._answeringPartySet || !this.AnsweringParty.IsNull)
				{
					prmAnsweringParty.Value = this.AnsweringParty;
				}

				// Parameter
				SqlParameter prmAccountCodeKey = cmd.Parameters.Add(
					"@AccountCodeKey",
					SqlDbType.UniqueIdentifier);
				prmAccountCodeKey.Direction = ParameterDirection.Input;
				if (this._accountCodeKeySet || !this.AccountCodeKey.IsNull)
				{
					prmAccountCodeKey.Value = this.AccountCodeKey;
				}

				// Parameter
				SqlParameter prmAccountCodeParty = cmd.Parameters.Add(
					"@AccountCodeParty",
					SqlDbType.NVarChar);
				prmAccountCodeParty.Direction = ParameterDirection.Input;
				if (this._accountCodePartySet || !this.AccountCodeParty.IsNull)
				{
					prmAccountCodeParty.Value = this.AccountCodeParty;
				}

				// Parameter
				SqlParameter prmNote = cmd.Parameters.Add(
					"@Note",
					SqlDbType.NVarChar);
				prmNote.Direction = ParameterDirection.Input;
				if (this._noteSet || !this.Note.IsNull)
				{
					prmNote.Value = this.Note;
				}

				// Parameter
				SqlParameter prmGlobalCallIds = cmd.Parameters.Add(
					"@GlobalCallIds",
					SqlDbType.NVarChar);
				prmGlobalCallIds.Direction = ParameterDirection.Input;
				if (this._globalCallIdsSet || !this.GlobalCallIds.IsNull)
				{
					prmGlobalCallIds.Value = this.GlobalCallIds;
				}

				// Parameter
				SqlParameter prmCurrentQueueReporting = cmd.Parameters.Add(
					"@CurrentQueueReporting",
					SqlDbType.NVarChar);
				prmCurrentQueueReporting.Direction = ParameterDirection.Input;
				if ( !this.CurrentQueueReporting.IsNull )
				{
					prmCurrentQueueReporting.Value = this.CurrentQueueReporting;
				}

				// Parameter
				SqlParameter prmCurrentQueueKey = cmd.Parameters.Add(
					"@CurrentQueueKey",
					SqlDbType.UniqueIdentifier);
				prmCurrentQueueKey.Direction = ParameterDirection.Input;
				if ( !this.CurrentQueueKey.IsNull )
				{
					prmCurrentQueueKey.Value = this.CurrentQueueKey;
				}

				cn.Open();

				//Execute the stored procedure/function
				this._recordsAffected = cmd.ExecuteNonQuery();

				if (prmReturn.Value != null && prmReturn.Value != DBNull.Value)
				{
					this._returnValue = (int)prmReturn.Value;
				}
			}
			finally
			{
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}

				cn.Dispose();
				cmd.Dispose();
			}
		}
		#endregion virtual methods

		/// <summary>
		/// Method override for the generated Command class. 
		/// Gets the underlying Command object (with all available parameters populated).
		/// </summary>
		/// <returns>The underlying Command object executed by this class.</returns>
		/// <remarks>
		/// This can be useful for debugging and/or examining results beyond what can 
		/// be displayed on the screen.
		/// </remarks>
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			builder.Append("set dateformat mdy;exec [dbo].[proc_InsertData_ConversationSummary]");
			if ( this.ConversationSummaryKey.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" {0},", this.ConversationSummaryKey) );
			}

			if ( this.ConversationId.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.ConversationId) );
			}

			if ( this.ConversationType.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" {0},", this.ConversationType) );
			}

			if ( this.ConversationDisposition.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" {0},", this.ConversationDisposition) );
			}

			if ( this.StartTime.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.StartTime.Value.ToString( "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture ) ) );
			}

			if ( this.EndTime.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.EndTime.Value.ToString( "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture ) ) );
			}

			if ( this.MediaServerKey.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.MediaServerKey) );
			}

			if ( this.SegmentStartTime.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.SegmentStartTime.Value.ToString( "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture ) ) );
			}

			if ( this.SegmentEndTime.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.SegmentEndTime.Value.ToString( "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture ) ) );
			}

			if ( this.FromAddress.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.FromAddress) );
			}

			if ( this.FromName.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.FromName) );
			}

			if ( this.ToKey.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.ToKey) );
			}

			if ( this.ToName.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.ToName) );
			}

			if ( this.OriginatingKey.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.OriginatingKey) );
			}

			if ( this.OriginatingParty.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.OriginatingParty) );
			}

			if ( this.AnsweringKey.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.AnsweringKey) );
			}

			if ( this.AnsweringParty.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.AnsweringParty) );
			}

			if ( this.AccountCodeKey.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.AccountCodeKey) );
			}

			if ( this.AccountCodeParty.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.AccountCodeParty) );
			}

			if ( this.Note.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.Note) );
			}

			if ( this.GlobalCallIds.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.GlobalCallIds) );
			}
			if ( this.CurrentQueueReporting.IsNull )
			{
				builder.Append(" null,");
			}
			else
			{
				builder.Append( string.Format(" '{0}',", this.CurrentQueueReporting) );
			}

			if ( this.CurrentQueueKey.IsNull )
			{
				builder.Append(" null");
			}
			else
			{
				builder.Append( string.Format(" '{0}'", this.CurrentQueueKey) );	
			}			
			
			return builder.ToString();
		}

		#region static methods
		/// <summary>
		/// Executes command with input parameters.
		/// </summary>
		public static void Execute(string connectionString, 
			SqlInt64 conversationSummaryKey, 
			SqlString conversationId, 
			SqlInt32 conversationType, 
			SqlInt32 conversationDisposition, 
			SqlDateTime startTime, 
			SqlDateTime endTime, 
			SqlGuid mediaServerKey, 
			SqlDateTime segmentStartTime, 
			SqlDateTime segmentEndTime, 
			SqlString fromAddress, 
			SqlString fromName, 
			SqlGuid toKey, 
			SqlString toName, 
			SqlGuid originatingKey, 
			SqlString originatingParty, 
			SqlGuid answeringKey, 
			SqlString answeringParty,
			SqlGuid accountCodeKey,
			SqlString accountCodeParty,
			SqlString note,
			SqlString globalCallIds,
			SqlString currentQueueReporting,
			SqlGuid currentQueueKey)
		{
			new Cmd_proc_InsertData_ConversationSummary
				{
					ConnectionString = connectionString, 
					ConversationSummaryKey = conversationSummaryKey, 
					ConversationId = conversationId, 
					ConversationType = conversationType, 
					ConversationDisposition = conversationDisposition, 
					StartTime = startTime, 
					EndTime = endTime, 
					MediaServerKey = mediaServerKey, 
					SegmentEndTime = segmentEndTime, 
					SegmentStartTime = segmentStartTime, 
					FromAddress = fromAddress, 
					FromName = fromName, 
					ToKey = toKey, 
					ToName = toName, 
					OriginatingKey = originatingKey, 
					OriginatingParty = originatingParty, 
					AnsweringKey = answeringKey, 
					AnsweringParty = answeringParty, 
					AccountCodeKey = accountCodeKey,
					AccountCodeParty = accountCodeParty,
					Note = note,
					GlobalCallIds = globalCallIds,
					CurrentQueueReporting = currentQueueReporting,
					CurrentQueueKey = currentQueueKey,
				}.Execute();
		}
		#endregion static methods
	}
}
