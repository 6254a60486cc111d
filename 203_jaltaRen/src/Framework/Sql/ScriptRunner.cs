/*
 * Runs SQL Server scripts from a file, a string or an embedded resource by splitting them into
 * batches at lines holding only "go" and executing each batch on one opened connection. Every
 * public entry point builds a SqlConnection and hands a reader to ExecuteScriptStatements, which
 * accumulates lines and sends each finished batch to ExecuteScriptBlock. On failure, the completed
 * events carry the error before the exception is rethrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;

namespace jaltaRen.Framework.Sql
{
    public class ScriptRunner
    {
        public event EventHandler<ScriptFileEventArgs> ScriptStarted;
        public event EventHandler<ScriptFileEventArgs> ScriptCompleted;
        public event EventHandler<ScriptBatchEventArgs> ScriptBatchStarted;
        public event EventHandler<ScriptBatchEventArgs> ScriptBatchCompleted;

        /// <summary>
        /// Each On* method passes null rather than this as the sender, so handlers must identify
        /// the script or batch from the event arguments alone.
        /// </summary>
        protected virtual void OnScriptStarted(ScriptFileEventArgs e)
        {
            if (this.ScriptStarted != null)
                this.ScriptStarted(null, e);
        }

        protected virtual void OnScriptCompleted(ScriptFileEventArgs e)
        {
            if (this.ScriptCompleted != null)
                this.ScriptCompleted(null, e);
        }

        protected virtual void OnScriptBatchStarted(ScriptBatchEventArgs e)
        {
            if (this.ScriptBatchStarted != null)
                this.ScriptBatchStarted(null, e);
        }

        protected virtual void OnScriptBatchCompleted(ScriptBatchEventArgs e)
        {
            if (this.ScriptBatchCompleted != null)
                this.ScriptBatchCompleted(null, e);
        }

        /// <summary>
        /// The path is validated before any event fires, so an empty or missing name throws without
        /// ScriptStarted being raised.
        /// </summary>
        public void ExecuteScriptFile(string aFileName, string aConnection)
        {
            if (string.IsNullOrEmpty(aFileName))
                throw new ArgumentException("You must supply the file name of a file containing SQL Script", aFileName);

            if (!File.Exists(aFileName))
                throw new FileNotFoundException(aFileName + " does not exist");

            OnScriptStarted(new ScriptFileEventArgs { Name = aFileName });

            using (SqlConnection conn = new SqlConnection(aConnection))
                using (FileStream script = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    try
                    {
                        ExecuteScriptStream(script, conn);
                        OnScriptCompleted(new ScriptFileEventArgs { Name = aFileName });
                    }
                    catch (Exception ex)
                    {
                        // Raising the completed event before rethrowing pairs every ScriptStarted
                        // with a ScriptCompleted, even on failure.
                        OnScriptCompleted(new ScriptFileEventArgs { Name = aFileName, Error = ex });
                        throw;
                    }
                }
        }

        /// <summary>
        /// Unlike the file and resource variants, this raises only batch events, not ScriptStarted
        /// or ScriptCompleted.
        /// </summary>
        public void ExecuteScript(string aSqlScript, string aConnectionString)
        {
            using (SqlConnection conn = new SqlConnection(aConnectionString))
                using (StringReader script = new StringReader(aSqlScript))
                {
                    ExecuteScriptStatements(script, conn);
                }
        }

        public void ExecuteScriptFromEmbeddedResource(string aEmbeddedResourceName, string aConnectionString)
        {
            using (SqlConnection conn = new SqlConnection(aConnectionString))
            {
                if (string.IsNullOrEmpty(aEmbeddedResourceName))
                    throw new ArgumentException("embeddedResourceName must be a fully qualified name of an embedded resource file containing SQL Script", aEmbeddedResourceName);

                // GetCallingAssembly returns the assembly of the method that called this one, so
                // the resource must live in the caller's assembly, not in this library.
                Assembly assy = Assembly.GetCallingAssembly();

                Stream script = assy.GetManifestResourceStream(aEmbeddedResourceName);
                if (script == null)
                    throw new ArgumentException(string.Format("No embedded resource named {0} found.", aEmbeddedResourceName), aEmbeddedResourceName);

                OnScriptStarted(new ScriptFileEventArgs { Name = aEmbeddedResourceName });

                try
                {
                    ExecuteScriptStream(script, conn);
                    OnScriptCompleted(new ScriptFileEventArgs { Name = aEmbeddedResourceName });
                }
                catch (Exception ex)
                {
                    OnScriptCompleted(new ScriptFileEventArgs { Name = aEmbeddedResourceName, Error = ex });
                    throw;
                }
            }
        }

        private void ExecuteScriptStream(Stream aScriptStream, SqlConnection aConnection)
        {
            // A null stream is ignored and nothing runs; disposing the StreamReader also disposes
            // the stream it wraps.
            if (aScriptStream != null)
            {
                using (StreamReader sr = new StreamReader(aScriptStream))
                {
                    ExecuteScriptStatements(sr, aConnection);
                }
            }
        }

        private void ExecuteScriptStatements(TextReader aScriptReader, SqlConnection aConnection)
        {
            int BatchCount = 0;
            StringBuilder sb = new StringBuilder();

            // The using disposes the caller-supplied connection when the script ends or fails, so
            // each connection serves exactly one script.
            using (SqlConnection conn = aConnection)
            {
                aConnection.Open();

                string record;
                while ((record = aScriptReader.ReadLine()) != null)
                {
                    // Lines are lowercased and trimmed before matching, so "  GO  " ends a batch
                    // but "GO 5" or "go -- end" stays in the SQL text.
                    if (record.ToLower().Trim() == "go")
                    {
                        // The count rises even for an empty batch, so two consecutive go lines
                        // yield batch numbers 1 and 2 with events for both.
                        BatchCount++;
                        this.OnScriptBatchStarted(new ScriptBatchEventArgs {CurrentBatchCount = BatchCount });
                        try
                        {
                            this.ExecuteScriptBlock(sb.ToString(), aConnection);
                            this.OnScriptBatchCompleted(new ScriptBatchEventArgs { CurrentBatchCount = BatchCount });
                        }
                        catch (Exception ex)
                        {
                            this.OnScriptBatchCompleted(new ScriptBatchEventArgs { CurrentBatchCount = BatchCount, Error = ex });
                            throw;
                        }
                        sb = new StringBuilder();
                    }
                    else
                    {
                        // Each line is trimmed and joined with "\n", so indentation is dropped but
                        // line breaks reach the server.
                        sb.Append(record.Trim());
                        sb.Append("\n");
                    }
                }
            }
        }

        private void ExecuteScriptBlock(string aScriptBlock, SqlConnection aConnection)
        {
            // Empty batches are skipped, as when a go line follows another go line or opens the
            // script.
            if (!string.IsNullOrEmpty(aScriptBlock))
            {
                try
                {
                    using (SqlCommand cmd = new SqlCommand(aScriptBlock, aConnection))
                    {
                        // A timeout of 0 lets each batch run with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    // The failing batch text is added to the message, and the original exception
                    // is kept as the inner exception.
                    throw new Exception("Script Block Failed. " + aScriptBlock, ex);
                }
            }
        }
    }
}
