/*
 * Transaction handle that forwards Commit or Rollback to its connection once, and rolls back on
 * dispose if the transaction is still pending; the open flag allows only one completion.
 */
using System;
using System.Data;
using System.Data.Common;
using ProviderInternals;

namespace System.Data.CData.Salesforce
{
	public class SalesforceTransaction : DbTransaction
	{
		private SalesforceConnection connection;
		private bool open;
		private IsolationLevel isolationLevel;

		/// <summary>
		/// Defaults to ReadCommitted; the level is only stored and reported.
		/// </summary>
		public SalesforceTransaction(SalesforceConnection connection) : this(connection, IsolationLevel.ReadCommitted)
		{
		}

		public SalesforceTransaction(SalesforceConnection connection, IsolationLevel isolationLevel)
		{
			this.connection = connection;
			this.open = true;
			this.isolationLevel = isolationLevel;
		}

		public override IsolationLevel IsolationLevel
		{
			get {
				return isolationLevel;
			}
		}

		public override void Commit()
		{
			if (!open)
			{
				throw new InvalidOperationException(SalesforceResources.Select("Transaction has already been committed or is not pending"));
			}
			// With no connection, completing only marks the transaction as done.
			if (connection != null)
			{
				// The flag is cleared only after the connection call returns, so if that call
				// throws, the transaction stays pending and can still be rolled back.
				connection.CommitTransaction();
			}
			open = false;
		}

		public override void Rollback()
		{
			if (!open)
			{
				throw new InvalidOperationException(SalesforceResources.Select("Transaction has already been committed or is not pending"));
			}
			if (connection != null)
			{
				connection.RollbackTransaction();
			}
			open = false;
		}

		protected override DbConnection DbConnection
		{
		  	get {
				return connection;
			}
		}

		public SalesforceConnection Connection
		{
			get {
				return connection;
			}
		}                 
    
		protected override void Dispose(bool disposing)
		{
			// Rolls back only a pending transaction that has a connection, and only when disposed
			// explicitly, not from a finalizer.
			if (disposing && open && null != Connection)
			{
				Rollback();
			}
		}
	}
}
