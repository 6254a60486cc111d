/*
 * Reads the connection id and table name from a request, opens a cache connection and loads that
 * table's column metadata. Each column is then written to the request output and emitted one at a
 * time. The listpseudocolumns input chooses input columns instead of the normal column lookup.
 */
using System;

namespace SqlFunctions
{
	internal class TableColumnLoader : IReportOperation
	{
        public string GetCatalogName()
        {
            return "";
		}

        public void LoadTableColumns(CommandRequest request)
        {
            CacheConnection connection = new CacheConnection();
            ItemList<ColumnInfo2> columns = null;
            // Both flags are parsed only when their inputs are present. sysresults defaults to
            // true.
            bool listPseudoColumns = false;
            bool sysResults;
            string connectionId, table;
			Exception error;

            try
            {
                listPseudoColumns = false;
                sysResults = true;
                connectionId = request.GetInput(CacheConnection.ConnectionObjectKey);
                table = request.GetInput("query:table");

                if (connectionId == null)
                {
                    throw new Exception("Connection ID must be specified to get table columns.");
                }
                if (table == null)
                {
                    throw new Exception("The table must be specified to get table columns.");
                }

                connection.ParseConnectionString(connectionId);
                connection.InitializeConnection();
                if (request.GetInput("listpseudocolumns") != null)
                {
                    listPseudoColumns = BoolParser.Parse(request.GetInput("listpseudocolumns"));
                }

                if (listPseudoColumns)
                {
                    columns = connection.GetInputColumns(table);
                }
                else
                {
                    if (request.GetInput("sysresults") != null)
                    {
                        sysResults = BoolParser.Parse(request.GetInput("sysresults"));
                    }

                    if (sysResults)
                    {
                        columns = connection.GetColumnsCore(table, MetadataQueryBuilder.LookupMode.Table, true, false);
                    }
                    else
                    {
                        // A false sysresults is rejected rather than producing a different result.
                        throw new ScriptException("getTableColumns", "The sysresults input is deprecated.");
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
                // Every failure in the block, including the missing-input checks, is rethrown as
                // an adoGetTableColumns error.
                throw CacheErrors.Create("adoGetTableColumns", "Unable to get table columns. {0}", CodedException.CodeOf(error));
            }
            finally
            {
                try
                {
                    // Runs on success and failure. If the reset itself throws, that
                    // ScriptException replaces any exception already propagating.
                    connection.ResetConnection();
                }
                catch (Exception ex)
                {
                    error = ex;
                    throw new ScriptException("adoGetTableColumns", error.Message);
                }
            }

            // Output happens only after the connection has been reset, with one Emit per column,
            // and nothing is written when no columns were loaded.
            if (columns != null)
            {
                foreach (ColumnInfo2 column in columns)
                {
                    request.GetOutput().Write(column);
                    request.Emit();
                }
            }
        }
	}
}
