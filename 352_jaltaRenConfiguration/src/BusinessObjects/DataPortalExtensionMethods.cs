/*
 * Queues a CSLA command to run through the data portal on a thread-pool thread, so the caller
 * returns before the command runs.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.ComponentModel;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;


namespace jaltaRen.Configuration.BusinessObjects
{
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public static class DataPortalExtensionMethods
  {
    public static void ExecuteAsync<T>( T command ) where T : Csla.CommandBase
    {
      System.Threading.ThreadPool.QueueUserWorkItem( state =>
      {
        try
        {
          Csla.DataPortal.Execute( command );
        }
        catch ( Exception e )
        {
          // Exceptions are logged here and not rethrown, so the caller never learns that the
          // command failed.
          Logger.Log( e );
        }
      } );
    }
  }
}
