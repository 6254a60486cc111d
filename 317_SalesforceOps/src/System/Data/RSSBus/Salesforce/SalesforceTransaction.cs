/*
 * Tracks one pending transaction on a SalesforceConnection. Commit or Rollback forwards to the
 * connection once and then marks the transaction finished, so a second call throws
 * InvalidOperationException. Disposing while still pending rolls back.
 */
using System;
using System.Data;
using System.Data.Common;
using SalesforceOps;

namespace System.Data.RSSBus.Salesforce {
  
  public class SalesforceTransaction : DbTransaction{

    private SalesforceConnection connection;
    private bool open;
    private IsolationLevel isolationLevel;

    
    /// <summary>
    /// Reports ReadCommitted when no level is given.
    /// </summary>
    public SalesforceTransaction(SalesforceConnection connection) : this(connection, System.Data.IsolationLevel.ReadCommitted) {}
    public SalesforceTransaction(SalesforceConnection connection, IsolationLevel isolationLevel) {
      this.connection = connection;
      open = true;
      this.isolationLevel = isolationLevel;
    }

    public override IsolationLevel IsolationLevel { get { return isolationLevel; } }
    
    
    public override void Commit() {
      if(!open) throw new InvalidOperationException(StringResources.Translate("Transaction has already been committed or is not pending", new object[0]));
      if (connection != null) {
        connection.CommitTransaction();
      }
      // open is cleared only after the connection call returns, so if the commit throws, the
      // transaction stays pending and Dispose will try a rollback.
      open = false;
    }

    public override void Rollback() {
      if(!open) throw new InvalidOperationException(StringResources.Translate("Transaction has already been committed or is not pending", new object[0]));
      if (connection != null) {
        connection.RollbackTransaction();
      }
      open = false;
    }

    
    protected override System.Data.Common.DbConnection DbConnection { get { return connection; } }

    
    public SalesforceConnection Connection { get { return connection; } }

    
    protected override void Dispose(bool disposing) {
      if (disposing) {
        // A null connection skips the rollback.
        if (open && null != Connection ) {
          Rollback();
        }
      }
    }
  }
}
