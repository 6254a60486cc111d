/*
 * Looks up the columns of one table on a connection chosen by an id input and emits each column as
 * an output item. Exec reads and validates the inputs, calls O with the id and then XM on a fresh
 * NativeConnection, and picks the column source from the listpseudocolumns and sysresults flags.
 * Any failure in that phase is rethrown as a formatted adoGetTableColumns error. PX runs in the
 * finally block before any item is pushed, so output is written only from the list already
 * fetched.
 */
namespace RssFormatters
{
    using MelmeTro;
    using System;

    internal class AdoTableColumnsOperation : RSBOperation
    {
        /// <summary>
        /// Returns an empty string; this operation supplies no info text.
        /// </summary>
        public string Info()
        {
            return "";
        }

        public void Exec(RSBContext context)
        {
            NativeConnection connection = new NativeConnection();
            // Stays null until a lookup succeeds; the push loop after the finally block checks it.
            ItemList<RSBItem> columns = null;
            try
            {
                // Defaults: pseudo-columns are off and sysresults is on unless the inputs say
                // otherwise.
                bool listPseudoColumns = false;
                bool sysResults = true;
                string id = context.GetInput(NativeConnection.aai);
                string tableName = context.GetInput("query:table");
                // Both checks throw plain exceptions, which the catch below wraps into the
                // adoGetTableColumns message like any other failure.
                if (id == null)
                {
                    throw new Exception("Connection ID must be specified to get table columns.");
                }
                if (tableName == null)
                {
                    throw new Exception("The table must be specified to get table columns.");
                }
                connection.O(id);
                connection.XM();
                // The flag is parsed only when the input is present, so a missing input keeps the
                // false default.
                if (context.GetInput("listpseudocolumns") != null)
                {
                    listPseudoColumns = RSBUtils.GetAsBool(context.GetInput("listpseudocolumns"));
                }
                if (listPseudoColumns)
                {
                    columns = connection.Ca(tableName);
                }
                else
                {
                    // sysresults is consulted only on the non-pseudo path; explicitly passing a
                    // false value is rejected rather than ignored.
                    if (context.GetInput("sysresults") != null)
                    {
                        sysResults = RSBUtils.GetAsBool(context.GetInput("sysresults"));
                    }
                    if (!sysResults)
                    {
                        throw new RSBException("getTableColumns", "The sysresults input is deprecated.");
                    }
                    columns = connection.y(tableName, SchemaLookup.LookupMode.F, true, false);
                }
            }
            catch (Exception error)
            {
                // Every exception from the try block, including the RSBException for sysresults,
                // ends up here and is reported under adoGetTableColumns with the text from XG.R
                // inserted at {0}.
                throw StringFormatter.q("adoGetTableColumns", "Unable to get table columns. {0}", new object[] { XG.R(error) });
            }
            finally
            {
                // PX is called whether the lookup succeeded or failed; an exception from it is
                // reported with its own message.
                try
                {
                    connection.PX();
                }
                catch (Exception exception)
                {
                    throw new RSBException("adoGetTableColumns", exception.Message);
                }
            }
            if (columns != null)
            {
                // Each fetched column is copied into the current output item and pushed, giving
                // one output item per column.
                foreach (RSBItem item in columns)
                {
                    context.GetOutputItem().CopyFrom(item);
                    context.PushItem();
                }
            }
        }
    }
}
