/*
 * Runs the getdeleted statement for a table and sends its results through iX.d. With no connection
 * string, the connection comes from iX.m on the context and is left open; with one, a connection
 * is built from it, passed to owner.O, Xj is called on it, and it is marked as owned so PP runs on
 * it at the end. Statement and connection close errors are held back and reported only after
 * cleanup has finished.
 */
namespace RssFormatters
{
    using MelmeTro;
    using System;

    internal class DeletedRowsRunner
    {
        public static void ExecuteGetDeleted(ip owner, RSBContext context, string connectionString)
        {
            NativeConnection connection = null;
            // Starts empty so the failure path can pass a table name to connection.v even when the
            // error happens before param:table is read.
            string table = "";
            // Only true for a connection built here from the connection string; PP is called only
            // on such a connection.
            bool ownsConnection = false;
            d statement = null;
            Exception closeError = null;
            try
            {
                if ((connectionString == null) || (connectionString.Length <= 0))
                {
                    connection = iX.m(context);
                }
                else
                {
                    connection = iX.y(connectionString);
                    owner.O(connection);
                    connection.Xj();
                    ownsConnection = true;
                }
                ItemList<NativeParameter> parameters = iX.q(context);
                // The statement is built from the context's parameters, using the statement name
                // getdeleted and the value 4.
                statement = iX.t(connection, "getdeleted", parameters, 4);
                table = context.GetInput("param:table");
                iX.d(statement, context);
            }
            catch (Exception error)
            {
                // On failure, v is called with the table name (possibly still empty) and false
                // before the error is rethrown as a getdeleted RSBException.
                if (connection != null)
                {
                    connection.v(table, false);
                }
                throw new RSBException("getdeleted", error.Message);
            }
            finally
            {
                try
                {
                    if (statement != null)
                    {
                        statement.r();
                    }
                }
                catch (Exception error)
                {
                    // Each cleanup step has its own try, so a failing r() does not stop PP; if
                    // both fail, the connection error overwrites the statement error.
                    closeError = error;
                }
                try
                {
                    if (ownsConnection && (connection != null))
                    {
                        connection.PP();
                    }
                }
                catch (Exception error)
                {
                    closeError = error;
                }
            }
            // Reached only when the body succeeded; if the body threw, its exception leaves the
            // method first and any close error is dropped.
            if (closeError != null)
            {
                throw new RSBException("getdeleted", closeError.Message);
            }
        }
    }
}
