/*
 * Runs the stored procedure [dbo].[usp_SelecttblServices_QueueingDynamic] with a where condition
 * and an order-by expression, both passed as NVarChar parameters. Execute uses ExecuteNonQuery, so
 * no rows the procedure may select are read here. Only the affected-row count and the return value
 * are kept, in RecordsAffected and ReturnValue. The static overload sets both inputs on a new
 * instance and runs it.
 */
namespace jaltaRen.DataAccess.Commands.Communications
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	
	// Stored Procedure without Resultset
	public class usp_SelecttblServices_QueueingDynamic
	{
		#region Instance variables
		protected string _connectionString = string.Empty;
		protected int _returnValue = 0;
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each flag marks that its setter ran, so a Null assigned on purpose is sent, while a
		/// never-set value leaves its parameter without a value.
		/// </summary>
		protected bool _whereConditionSet;
		protected SqlString _whereCondition = SqlString.Null;
		protected bool _orderByExpressionSet;
		protected SqlString _orderByExpression = SqlString.Null;
		#endregion Instance variables
		#region Constructors
		// Constructor
		public usp_SelecttblServices_QueueingDynamic() : this(ConnectionUtilty.GetConnectionString()) {}
	
		public usp_SelecttblServices_QueueingDynamic(string connectionString)
		{
			ConnectionString= connectionString;
		}
		#endregion Constructors
		#region Public Properties
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		public int ReturnValue
		{
			get {return _returnValue;}
		}
		
		public int RecordsAffected
		{
			get {return _recordsAffected;}
		}
		
		public SqlString WhereCondition
		{
			set {_whereCondition = value; _whereConditionSet = true;}
			get {return _whereCondition;}
		}
		
		public SqlString OrderByExpression
		{
			set {_orderByExpression = value; _orderByExpressionSet = true;}
			get {return _orderByExpression;}
		}
		
		#endregion Public Properties
		#region Execute Methods
		
		public virtual void Execute()
		{
			
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[usp_SelecttblServices_QueueingDynamic]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
				SqlParameter param;
				param = command.Parameters.Add("@WhereCondition", SqlDbType.NVarChar);
				param.Direction = ParameterDirection.Input;
				// The condition is declared at 500 characters and the order-by expression below at
				// 250.
				param.Size = 500;
				
				if (_whereConditionSet || ! WhereCondition.IsNull)
				{
					param.Value = WhereCondition;
				}
				
				
				param = command.Parameters.Add("@OrderByExpression", SqlDbType.NVarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 250;
				
				if (_orderByExpressionSet || ! OrderByExpression.IsNull)
				{
					param.Value = OrderByExpression;
				}
				
				
				connection.Open();
				// Replaces the initial -1 with the count that ExecuteNonQuery returns.
				_recordsAffected = command.ExecuteNonQuery();
				
				if  (retval.Value != null && retval.Value != DBNull.Value)
				{
					_returnValue = (int)retval.Value;
				}
			}
			finally
			{
				// The connection is closed and disposed whether or not the call threw.
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
		}
		
		public static void Execute(string connectionString, SqlString whereCondition, SqlString orderByExpression)
		{
			usp_SelecttblServices_QueueingDynamic cmd = new usp_SelecttblServices_QueueingDynamic();
			cmd.ConnectionString = connectionString;
			// Both inputs go through the setters, so their flags are set even when the arguments
			// are Null.
			cmd.WhereCondition = whereCondition;
			cmd.OrderByExpression = orderByExpression;
			cmd.Execute();
		}
		#endregion Execute Methods
	}
}
