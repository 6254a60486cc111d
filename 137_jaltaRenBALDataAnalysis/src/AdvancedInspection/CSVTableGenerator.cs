using System;
using System.IO;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Sql;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection
{
    /// <summary>
    /// Writes one table's rows as tab-separated lines to a file, then bulk-loads that file into
    /// ZENVAFENData when it is closed.
    /// </summary>
    public class CSVTableGenerator : IDisposable
    {
        private StreamWriter csvOutputStream;

        private string m_OutputFile;
        private string m_TableName;

        public CSVTableGenerator(string tableName, string outputFile)
        {
            m_TableName = tableName;
            m_OutputFile = outputFile;
            // FileShare.ReadWrite lets other processes read the file while it is being written.
            // AutoFlush keeps the file on disk current row by row.
            csvOutputStream = new StreamWriter(new FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
            csvOutputStream.AutoFlush = true;
        }

        public void WriteRow(CSVRow csvRow)
        {
            if (csvRow != null && csvRow.IsValid)
            {
                csvOutputStream.WriteLine(csvRow.ToCSVString());
            }
        }

        /// <summary>
        /// The path is resolved by the SQL Server, so it must be reachable from that server.
        /// Brackets and quotes are doubled so they survive the literal.
        /// </summary>
        public void FlushToSQL()
        {
            var sql = string.Format(@"BULK INSERT ZENVAFENData.dbo.[{0}]
                            FROM '{1}'
                                WITH
                                (
                                FIELDTERMINATOR = '\t',
                                ROWTERMINATOR = '\n'
                                ) 
                            GO", (m_TableName ?? "").Replace("]", "]]"), (m_OutputFile ?? "").Replace("'", "''"));
            var runner = new ScriptRunner();
            runner.ExecuteScript(sql, global::jaltaRen.BAL.Settings.Server.ConnectionString);
        }
        #region IDisposable Members

        /// <summary>
        /// The writer must be disposed before the load so the file is complete. A second Close does
        /// nothing.
        /// </summary>
        public virtual void Close()
        {
            if (csvOutputStream != null)
            {
                csvOutputStream.Dispose();
                csvOutputStream = null;
                FlushToSQL();
            }
        }
        public void Dispose()
        {
            Close();
        }

        #endregion
    }
}
