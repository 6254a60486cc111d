namespace jaltaRen.DataAccess.DataAdapters {
    /// <summary>
    ///Represents a set of methods used for updating the database with new information.
    ///</summary>
    public partial class Tables {
        /// <summary>
        ///Update the [tblConfig_Queue] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <returns>No value is returned from this function</returns>
        public static void Update_tblConfig_Queue(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_QueueAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Queue(table, adapter);
            }
        }
		/// <summary>
        ///Update the [tblConfig_Queue] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <param name="connection">The DbConnection to use when updating this table</param>
        /// <param name="transaction">The DbTransaction to use when updating this table</param>
        /// <returns>No value is returned from this function</returns>
		public static void Update_tblConfig_Queue(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_QueueAdapter(connection, transaction);
            Update_tblConfig_Queue(table, adapter);
        }
		/// <summary>
        ///Update the [tblConfig_Queue] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <param name="adapter">The SqlDataAdapter to use when updating this table</param>
        /// <returns>No value is returned from this function</returns>
		public static void Update_tblConfig_Queue(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
			adapter.Update(table);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_RingGroupProperties] table, and return it.
        ///</summary>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_RingGroupPropertiesAdapter() {
			return Get_tblConfig_RingGroupPropertiesAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_RingGroupProperties] table, and return it.
        ///</summary>
        ///<param name="connection">The SqlConnection to use when building the SqlCommands for the Adapter</param>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_RingGroupPropertiesAdapter(System.Data.SqlClient.SqlConnection connection) {
			return Get_tblConfig_RingGroupPropertiesAdapter(connection, null);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_RingGroupProperties] table, and return it.
        ///</summary>
        ///<param name="connection">The SqlConnection to use when building the SqlCommands for the Adapter</param>
        ///<param name="transaction">The SqlTransaction to use when building the SqlCommands for the Adapter</param>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_RingGroupPropertiesAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			// select command
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKQueue], [RingAlgorithm], [CascadeRingTimer], [CallQueuedTimer], [CallRingingTimer], [OverflowPoint], [CallCoverageServiceNumber], [FailoverMediaServerRefId], [FKCOS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_RingGroupProperties";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
			// insert command
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKQueue] FROM [tblConfig_RingGroupProperties] WHERE [FKQueue] = @FKQueue) UPDATE [tblConfig_RingGroupProperties] SET [RingAlgorithm] = @RingAlgorithm, [CascadeRingTimer] = @CascadeRingTimer, [CallQueuedTimer] = @CallQueuedTimer, [CallRingingTimer] = @CallRingingTimer, [OverflowPoint] = @OverflowPoint, [CallCoverageServiceNumber] = @CallCoverageServiceNumber, [FailoverMediaServerRefId] = @FailoverMediaServerRefId, [FKCOS] = @FKCOS, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKQueue] = @FKQueue ELSE INSERT INTO [tblConfig_RingGroupProperties] ([FKQueue], [RingAlgorithm], [CascadeRingTimer], [CallQueuedTimer], [CallRingingTimer], [OverflowPoint], [CallCoverageServiceNumber], [FailoverMediaServerRefId], [FKCOS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueue, @RingAlgorithm, @CascadeRingTimer, @CallQueuedTimer, @CallRingingTimer, @OverflowPoint, @CallCoverageServiceNumber, @FailoverMediaServerRefId, @FKCOS, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RingAlgorithm", System.Data.SqlDbType.Int, 4, "RingAlgorithm"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CascadeRingTimer", System.Data.SqlDbType.Int, 4, "CascadeRingTimer"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallQueuedTimer", System.Data.SqlDbType.Int, 4, "CallQueuedTimer"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallRingingTimer", System.Data.SqlDbType.Int, 4, "CallRingingTimer"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OverflowPoint", System.Data.SqlDbType.NVarChar, 255, "OverflowPoint"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallCoverageServiceNumber", System.Data.SqlDbType.Int, 4, "CallCoverageServiceNumber"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FailoverMediaServerRefId", System.Data.SqlDbType.UniqueIdentifier, 16, "FailoverMediaServerRefId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// update command
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [FKQueue] FROM [tblConfig_RingGroupProperties] WHERE [FKQueue] = @FKQueue) UPDATE [tblConfig_RingGroupProperties] SET [RingAlgorithm] = @RingAlgorithm, [CascadeRingTimer] = @CascadeRingTimer, [CallQueuedTimer] = @CallQueuedTimer, [CallRingingTimer] = @CallRingingTimer, [OverflowPoint] = @OverflowPoint, [CallCoverageServiceNumber] = @CallCoverageServiceNumber, [FailoverMediaServerRefId] = @FailoverMediaServerRefId, [FKCOS] = @FKCOS, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKQueue] = @FKQueue ELSE INSERT INTO [tblConfig_RingGroupProperties] ([FKQueue], [RingAlgorithm], [CascadeRingTimer], [CallQueuedTimer], [CallRingingTimer], [OverflowPoint], [CallCoverageServiceNumber], [FailoverMediaServerRefId], [FKCOS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueue, @RingAlgorithm, @CascadeRingTimer, @CallQueuedTimer, @CallRingingTimer, @OverflowPoint, @CallCoverageServiceNumber, @FailoverMediaServerRefId, @FKCOS, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RingAlgorithm", System.Data.SqlDbType.Int, 4, "RingAlgorithm"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CascadeRingTimer", System.Data.SqlDbType.Int, 4, "CascadeRingTimer"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallQueuedTimer", System.Data.SqlDbType.Int, 4, "CallQueuedTimer"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallRingingTimer", System.Data.SqlDbType.Int, 4, "CallRingingTimer"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OverflowPoint", System.Data.SqlDbType.NVarChar, 255, "OverflowPoint"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallCoverageServiceNumber", System.Data.SqlDbType.Int, 4, "CallCoverageServiceNumber"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FailoverMediaServerRefId", System.Data.SqlDbType.UniqueIdentifier, 16, "FailoverMediaServerRefId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// delete command
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_RingGroupProperties] WHERE [FKQueue] = @FKQueue";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			// exit function
			return adapter;
        }
		/// <summary>
        ///Update the [tblConfig_RingGroupProperties] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <returns>No value is returned from this function</returns>
        public static void Update_tblConfig_RingGroupProperties(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_RingGroupPropertiesAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_RingGroupProperties(table, adapter);
            }
        }
		/// <summary>
        ///Update the [tblConfig_RingGroupProperties] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <param name="connection">The DbConnection to use when updating this table</param>
        /// <param name="transaction">The DbTransaction to use when updating this table</param>
        /// <returns>No value is returned from this function</returns>
		public static void Update_tblConfig_RingGroupProperties(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_RingGroupPropertiesAdapter(connection, transaction);
            Update_tblConfig_RingGroupProperties(table, adapter);
        }
		/// <summary>
        ///Update the [tblConfig_RingGroupProperties] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <param name="adapter">The SqlDataAdapter to use when updating this table</param>
        /// <returns>No value is returned from this function</returns>
		public static void Update_tblConfig_RingGroupProperties(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
			adapter.Update(table);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_QueueAgentGroupMembers] table, and return it.
        ///</summary>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_QueueAgentGroupMembersAdapter() {
			return Get_tblConfig_QueueAgentGroupMembersAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_QueueAgentGroupMembers] table, and return it.
        ///</summary>
        ///<param name="connection">The SqlConnection to use when building the SqlCommands for the Adapter</param>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_QueueAgentGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection) {
			return Get_tblConfig_QueueAgentGroupMembersAdapter(connection, null);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_QueueAgentGroupMembers] table, and return it.
        ///</summary>
        ///<param name="connection">The SqlConnection to use when building the SqlCommands for the Adapter</param>
        ///<param name="transaction">The SqlTransaction to use when building the SqlCommands for the Adapter</param>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_QueueAgentGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			// select command
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKQueue], [FKAgentGroup], [AnswerByPosition], [OverflowTimeSeconds], [PredictiveOverflowAverageCallSeconds], [SkillPriority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ExistsOnMediaServer], [CreatedByClientId], [ModifiedByClientId], [FKExtension] FROM tblConfig_QueueAgentGroupMembers";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
			// insert command
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueAgentGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueAgentGroupMembers] SET [FKQueue] = @FKQueue, [FKAgentGroup] = @FKAgentGroup, [AnswerByPosition] = @AnswerByPosition, [OverflowTimeSeconds] = @OverflowTimeSeconds, [PredictiveOverflowAverageCallSeconds] = @PredictiveOverflowAverageCallSeconds, [SkillPriority] = @SkillPriority, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [ExistsOnMediaServer] = @ExistsOnMediaServer, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKExtension] = @FKExtension WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueAgentGroupMembers] ([Pkey], [FKQueue], [FKAgentGroup], [AnswerByPosition], [OverflowTimeSeconds], [PredictiveOverflowAverageCallSeconds], [SkillPriority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ExistsOnMediaServer], [CreatedByClientId], [ModifiedByClientId], [FKExtension]) VALUES (@Pkey, @FKQueue, @FKAgentGroup, @AnswerByPosition, @OverflowTimeSeconds, @PredictiveOverflowAverageCallSeconds, @SkillPriority, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @ExistsOnMediaServer, @CreatedByClientId, @ModifiedByClientId, @FKExtension);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AnswerByPosition", System.Data.SqlDbType.Int, 4, "AnswerByPosition"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OverflowTimeSeconds", System.Data.SqlDbType.Int, 4, "OverflowTimeSeconds"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PredictiveOverflowAverageCallSeconds", System.Data.SqlDbType.Int, 4, "PredictiveOverflowAverageCallSeconds"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillPriority", System.Data.SqlDbType.Int, 4, "SkillPriority"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnMediaServer", System.Data.SqlDbType.Bit, 1, "ExistsOnMediaServer"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
			// update command
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueAgentGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueAgentGroupMembers] SET [FKQueue] = @FKQueue, [FKAgentGroup] = @FKAgentGroup, [AnswerByPosition] = @AnswerByPosition, [OverflowTimeSeconds] = @OverflowTimeSeconds, [PredictiveOverflowAverageCallSeconds] = @PredictiveOverflowAverageCallSeconds, [SkillPriority] = @SkillPriority, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [ExistsOnMediaServer] = @ExistsOnMediaServer, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKExtension] = @FKExtension WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueAgentGroupMembers] ([Pkey], [FKQueue], [FKAgentGroup], [AnswerByPosition], [OverflowTimeSeconds], [PredictiveOverflowAverageCallSeconds], [SkillPriority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ExistsOnMediaServer], [CreatedByClientId], [ModifiedByClientId], [FKExtension]) VALUES (@Pkey, @FKQueue, @FKAgentGroup, @AnswerByPosition, @OverflowTimeSeconds, @PredictiveOverflowAverageCallSeconds, @SkillPriority, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @ExistsOnMediaServer, @CreatedByClientId, @ModifiedByClientId, @FKExtension);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AnswerByPosition", System.Data.SqlDbType.Int, 4, "AnswerByPosition"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OverflowTimeSeconds", System.Data.SqlDbType.Int, 4, "OverflowTimeSeconds"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PredictiveOverflowAverageCallSeconds", System.Data.SqlDbType.Int, 4, "PredictiveOverflowAverageCallSeconds"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillPriority", System.Data.SqlDbType.Int, 4, "SkillPriority"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnMediaServer", System.Data.SqlDbType.Bit, 1, "ExistsOnMediaServer"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
			// delete command
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueAgentGroupMembers] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// exit function
			return adapter;
        }
		/// <summary>
        ///Update the [tblConfig_QueueAgentGroupMembers] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <returns>No value is returned from this function</returns>
        public static void Update_tblConfig_QueueAgentGroupMembers(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_QueueAgentGroupMembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_QueueAgentGroupMembers(table, adapter);
            }
        }
		/// <summary>
        ///Update the [tblConfig_QueueAgentGroupMembers] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <param name="connection">The DbConnection to use when updating this table</param>
        /// <param name="transaction">The DbTransaction to use when updating this table</param>
        /// <returns>No value is returned from this function</returns>
		public static void Update_tblConfig_QueueAgentGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_QueueAgentGroupMembersAdapter(connection, transaction);
            Update_tblConfig_QueueAgentGroupMembers(table, adapter);
        }
		/// <summary>
        ///Update the [tblConfig_QueueAgentGroupMembers] table
        ///</summary>
        /// <param name="table">The DataTable that we are using to populate this table</param>
        /// <param name="adapter">The SqlDataAdapter to use when updating this table</param>
        /// <returns>No value is returned from this function</returns>
		public static void Update_tblConfig_QueueAgentGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
			adapter.Update(table);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_QueueAgentGroupMembers_OverflowTime] table, and return it.
        ///</summary>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_QueueAgentGroupMembers_OverflowTimeAdapter() {
			return Get_tblConfig_QueueAgentGroupMembers_OverflowTimeAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_QueueAgentGroupMembers_OverflowTime] table, and return it.
        ///</summary>
        ///<param name="connection">The SqlConnection to use when building the SqlCommands for the Adapter</param>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_QueueAgentGroupMembers_OverflowTimeAdapter(System.Data.SqlClient.SqlConnection connection) {
			return Get_tblConfig_QueueAgentGroupMembers_OverflowTimeAdapter(connection, null);
        }
		/// <summary>
        ///Build the Adapter with our pre-defined commands for the [tblConfig_QueueAgentGroupMembers_OverflowTime] table, and return it.
        ///</summary>
        ///<param name="connection">The SqlConnection to use when building the SqlCommands for the Adapter</param>
        ///<param name="transaction">The SqlTransaction to use when building the SqlCommands for the Adapter</param>
        /// <returns>This function returns the SqlDataAdapter we use to fill and update this table</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_QueueAgentGroupMembers_OverflowTimeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			// select command
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKQueueAgentGroupMembers], [OverFlowTime] FROM tblConfig_QueueAgentGroupMembers_OverflowTime";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
			// insert command
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKQueueAgentGroupMembers] FROM [tblConfig_QueueAgentGroupMembers_OverflowTime] WHERE [FKQueueAgentGroupMembers] = @FKQueueAgentGroupMembers) UPDATE [tblConfig_QueueAgentGroupMembers_OverflowTime] SET [OverFlowTime] = @OverFlowTime WHERE [FKQueueAgentGroupMembers] = @FKQueueAgentGroupMembers ELSE INSERT INTO [tblConfig_QueueAgentGroupMembers_OverflowTime] ([FKQueueAgentGroupMembers], [OverFlowTime]) VALUES (@FKQueueAgentGroupMembers, @OverFlowTime);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueAgentGroupMembers", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueAgentGroupMembers"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OverFlowTime", System.Data.SqlDbType.Int, 4, "OverFlowTime"));
			// update command
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [FKQueueAgentGroupMembers] FROM [tblConfig_QueueAgentGroupMembers_OverflowTime] WHERE [FKQueueAgentGroupMembers] = @FKQueueAgentGroupMembers) UPDATE [tblConfig_QueueAgentGroupMembers_OverflowTime] SET [OverFlowTime] = @OverFlowTime WHERE [FKQueueAgentGroupMembers] = @FKQueueAgentGroupMembers ELSE INSERT INTO [tblConfig_QueueAgentGroupMembers_OverflowTime] ([FKQueueAgentGroupMembers], [OverFlowTime]) VALUES (@FKQueueAgentGroupMembers, @OverFlowTime);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueAgentGroupMembers", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueAgentGroupMembers"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OverFlowTime", System.Data.SqlDbType.Int, 4, "OverFlowTime"));
			// delete command
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueAgentGroupMembers_OverflowTime] WHERE [FKQueueAgentGroupMembers] = @FKQueueAgentGroupMembers";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueAgentGroupMembers", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueAgentGroupMembers"));
			// exit function
			return adapter;
        }
    }
}
