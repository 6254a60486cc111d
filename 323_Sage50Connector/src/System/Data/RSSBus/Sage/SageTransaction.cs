/*
 * Represents a transaction on a SageConnection as a one-shot object: it starts open, and the first
 * Commit or Rollback forwards to the connection and then marks it finished. Whether anything is
 * really committed depends on the connection's SupportTransaction option, because
 * CommitTransaction and RollbackTransaction return at once without it.
 */
using System;
using System.Data.Common;
using System.Data;

namespace System.Data.RSSBus.Sage
{
    public class SageTransaction : DbTransaction
    {
        private System.Data.RSSBus.Sage.SageConnection connection;
        /// <summary>
        /// True until a Commit or Rollback call returns; any call after that throws
        /// InvalidOperationException.
        /// </summary>
        private bool open;
        private IsolationLevel isolationLevel;

        /// <summary>
        /// Defaults to ReadCommitted, which is what SageConnection uses when transactions are not
        /// supported.
        /// </summary>
        public SageTransaction(SageConnection connection) : this(connection, IsolationLevel.ReadCommitted)
        {
        }

        public SageTransaction(SageConnection connection, IsolationLevel isolationLevel)
        {
            this.connection = connection;

            open = true;
            this.isolationLevel = isolationLevel;
        }

        public override IsolationLevel IsolationLevel {
		   	get { return isolationLevel; }
		}

		public override void Commit() {
			if(!open) { 
				throw new System.InvalidOperationException(Sage50Connector.ResourceStrings.Format("Transaction has already been committed or is not pending", new object[0]));
			}
		    if(connection != null) {
		        connection.CommitTransaction();
		    }
		    // Cleared only after the connection call returns, so if CommitTransaction throws, the
		    // transaction stays open and can still be rolled back.
		    open = false;
		}

		public override void Rollback() {
			if(!open) { 
				throw new System.InvalidOperationException(Sage50Connector.ResourceStrings.Format("Transaction has already been committed or is not pending", new object[0]));
			}
		    if(connection != null) {
		        connection.RollbackTransaction();
		    }
		    open = false;
		}

		protected override System.Data.Common.DbConnection DbConnection { get { return connection; } }

		public SageConnection Connection { get { return connection; } }
		

		/// <summary>
		/// Disposing a still-open transaction rolls it back; disposing after Commit or Rollback
		/// does nothing, and a call with disposing false never rolls back.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && open && null != Connection) {
				Rollback();
			}
		}
    }
}
