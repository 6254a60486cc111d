/*
 * An application exception that carries only a message, with no inner exception and no extra data.
 */
using System;
using System.Data.SqlClient;
using System.Transactions;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Data
{
   public class DataSetTransactionException : ApplicationException
   {
      public DataSetTransactionException( string msg ) : base( msg ) { }
   }
}
