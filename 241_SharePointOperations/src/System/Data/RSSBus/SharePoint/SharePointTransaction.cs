/*
 * Tracks one transaction on a SharePointConnection. Commit or Rollback forwards to the connection
 * once and then marks the transaction finished, so a second call throws InvalidOperationException.
 * Disposing an unfinished transaction rolls it back. The isolation level is only stored and
 * reported here.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Transactions;
using SharePointOperations;
namespace System.Data.RSSBus.SharePoint
{
	public class SharePointTransaction : DbTransaction
	{		
        	private SharePointConnection connection;
        	private bool open;
        	private IsolationLevel isolationLevel;
        
        	/// <summary>
        	/// Defaults the isolation level to ReadCommitted.
        	/// </summary>
        	public SharePointTransaction(SharePointConnection connection):this(connection, IsolationLevel.ReadCommitted)
        	{
        	}
        
        	public SharePointTransaction(SharePointConnection connection, IsolationLevel isolationLevel)
		{
			this.connection = connection;
			this.open = true;
			this.isolationLevel = isolationLevel;		
		}
	
		public override IsolationLevel IsolationLevel
		{
		    	get { return this.isolationLevel; }
		}
		
		public override void Commit()
		{
			if (!open) {
			    	throw new InvalidOperationException(Localizer.Translate("Transaction has already been committed or is not pending"));
			}
			
		    	// With a null connection the transaction just closes. If the connection call
		    	// throws, open stays true, so Rollback or Dispose can still run.
		    	if (connection != null)
        			connection.CommitTransaction();
			open = false;
		}
		
		public override void Rollback()
		{
			if (!open) {
			    	throw new InvalidOperationException(Localizer.Translate("Transaction has already been committed or is not pending"));
			}
			
		    	if (connection != null)
        			connection.RollbackTransaction();
			open = false;
		}
        
        protected override DbConnection DbConnection
        {
            get { return this.connection; }
        }

        public SharePointConnection Connection
        {
        	get { return connection; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an unfinished transaction that has a connection is rolled back.
                if (open && (null != this.Connection))
                {
                    this.Rollback();
                }
            }
        }
    }
}
