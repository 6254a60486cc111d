/*
 * Runs an external program as a workflow step and turns its result into named outputs.
 * Execute_OVERRIDE builds the argument string from the run-time input values with
 * GetRunTimeCommandString, starts the program and, when asked to wait, returns the exit code and
 * standard output, turning any standard-error text into an error. Without waiting it reports exit
 * code "0" at once. DisplayCommandString shows the configured parameters instead, resolving GUID
 * values to call variable names, and the Separator setter refreshes it. TrySetProcessTarget picks
 * the target through a file dialog that accepts only UNC paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Properties;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Launches a program directly, without the shell, and passes input values as one argument
    /// string joined by Separator.
    /// </summary>
    [Serializable]
    public class ExecuteProcessExecutable : ExecuteProcess
    {
        #region Properties

        /// <summary>
        /// Output ID for the process exit code as text; also a key in
        /// Executable_Output_Descriptions.
        /// </summary>
        public static string OutID_ExitCode = "ExitCode";
        /// <summary>
        /// Output ID for the captured standard output, produced only when the run waits for
        /// completion.
        /// </summary>
        public static string OutID_OutStream = "OutStream";

        /// <summary>
        /// Separator choices paired with display labels; a BindingList so it can back a UI list
        /// directly.
        /// </summary>
        public static BindingList<KeyValuePair<Char, string>> SupportedSeparators = new BindingList<KeyValuePair<char, string>>()
        {
            new KeyValuePair<Char, string>(','       , "Comma"),
            new KeyValuePair<Char, string>(' '       , "Space"),
            new KeyValuePair<Char, string>('\t'      , "Tab"  )
        };

        /// <summary>
        /// Friendly labels per output ID; GetOutputDescription falls back to the raw ID for keys
        /// not listed here.
        /// </summary>
        public static Dictionary<string, string> Executable_Output_Descriptions = new Dictionary<string, string>()
        {
            { OutID_ExitCode, "Exit Code" },
            { OutID_OutStream, "Output Pipeline" }
        };

        private Char m_separator;
        public Char Separator
        {
            get { return m_separator; }
            // DisplayCommandString joins parameters with this character, so its change is raised
            // too.
            set { m_separator = value; NotifyPropertyChanged("Separator"); NotifyPropertyChanged("DisplayCommandString"); }
        }

        #endregion Properties

        #region Constructor/Destructor

        public ExecuteProcessExecutable()
        {
            m_separator = ' ';
        }

        #endregion Constructor/Destructor

        #region Override Properties

        public override string TargetAsString
        {
            get { return (this.Target as string); }
        }

        public override string DescriptionShort
        {
            get { return Resource.Executable; }
        }

        public override string DescriptionLong
        {
            get { return Resource.Executable + " | " + this.Target; }
        }

        public override string DisplayCommandString
        {
            get { return (string)Target + " " + GetDisplayCommandString(); }
        }

        public override bool IsValid
        {
            // Only a null Target is invalid; any string, including an empty one, passes.
            get { return (this.Target != null); }
        }

        #endregion Override Properties

        #region Overrides

        /// <summary>
        /// Any exception, including a failed start, goes into the error list instead of being
        /// thrown, and the returned result routes to the ERRORS handlers whenever that list is
        /// non-empty.
        /// </summary>
        protected override ExecutionResult Execute_OVERRIDE(Dictionary<ExecutionInputParameter, object> inputParameters, bool waitForCompletion, Token token)
        {
            List<ExecutionOutput> results = new List<ExecutionOutput>();
            List<Exception> errors = new List<Exception>();

            Process proc = null;
            try
            {
                proc = new Process();
                ProcessStartInfo info = new ProcessStartInfo((string)this.Target, GetRunTimeCommandString(inputParameters));
                // Redirecting standard streams requires UseShellExecute to be false.
                info.UseShellExecute = false;
                // Streams are redirected only when waiting, since only that branch reads them.
                info.RedirectStandardOutput = waitForCompletion;
                info.RedirectStandardError = waitForCompletion;
                string outStreamContents = string.Empty;

                proc.StartInfo = info;

                Logger.Log(Level.VERBOSE3, token, " - Target = '{0}'", proc.StartInfo.FileName);
                Logger.Log(Level.VERBOSE3, token, " - Params = '{0}'", proc.StartInfo.Arguments);
                Logger.Log(Level.VERBOSE3, token, " - Running As: '{0}'", proc.StartInfo.UserName);
                Logger.Log(Level.VERBOSE3, token, " - Running At: '{0}'", proc.StartInfo.WorkingDirectory);

                proc.Start();

                if (waitForCompletion)
                {
                    StringBuilder errorBuilder = new StringBuilder();
                    // Each stderr line is appended as it arrives; a null Data marks the end of the
                    // stream.
                    proc.ErrorDataReceived += (sender, e) => { if (e.Data != null) errorBuilder.AppendLine(e.Data); };
                    proc.BeginErrorReadLine();
                    // Blocks until the child closes its standard output, normally when it exits.
                    outStreamContents = proc.StandardOutput.ReadToEnd();
                    // WaitForExit with no timeout also waits for the asynchronous stderr handler
                    // to finish, so errorBuilder is complete and ExitCode is readable.
                    proc.WaitForExit();

                    // Stderr is read in the background while stdout is read, so neither pipe can
                    // stall the child.
                    string errorText = errorBuilder.ToString();
                    // Any stderr text counts as an error even when the exit code is 0.
                    if (errorText != string.Empty)
                    {
                        errors.Add(new Exception("ERRORS in Process Stream [StandardError] : " + errorText));
                    }

                    results.Add(new ExecutionOutput(OutID_ExitCode, proc.ExitCode.ToString()));
                    results.Add(new ExecutionOutput(OutID_OutStream, outStreamContents));
                }
                else
                {
                    // No process state is checked here; "0" only means the program was started,
                    // and no OutStream output exists.
                    results.Add(new ExecutionOutput(OutID_ExitCode, "0"));
                }
            }
            catch (Exception ex)
            {                
                errors.Add(ex);
            }
            finally
            {
                if (proc != null)
                {
                    // Disposing releases the handle only; a child started without waiting keeps
                    // running.
                    proc.Dispose();
                }
            }

            return new ExecutionResult (this, results, errors, result => { return (result.HasErrors) ? eActivityReturns.EventHandlers_ERRORS : eActivityReturns.EventHandlers_SUCCESS; });
        }

        public override void TrySetProcessTarget()
        {
            // The dialog offers only .exe and .bat files; cancelling leaves Target unchanged.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Executables (*.exe; *.bat)|*.exe;*.bat";

            if (ofd.ShowDialog() == DialogResult.OK)
            {                
                // A non-UNC choice clears Target to an empty string and shows a message.
                if (ofd.FileName.IsFileUNCPath())
                {
                    Target = ofd.FileName;
                }
                else
                {
                    Target = String.Empty;
                    MessageBox.Show(Resource.PathNotUNC_Text, Resource.PathNotUNC_Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Copies Target and the persisted mapping and parameter arrays into new arrays, so
        /// replacing an entry in the clone leaves this instance's arrays untouched.
        /// </summary>
        public override ExecuteProcess Clone()
        {
            ExecuteProcessExecutable exe = new ExecuteProcessExecutable();
            
            exe.Target = Target;

            ExecutionOutputMapping[] outputs = new ExecutionOutputMapping[OutputMappings_Persisted.Length];
            ExecutionInputParameter[] inputs = new ExecutionInputParameter[InputParameters_Persisted.Length];

            OutputMappings_Persisted.CopyTo(outputs, 0);
            InputParameters_Persisted.CopyTo(inputs, 0);
            
            exe.OutputMappings_Persisted = outputs;
            exe.InputParameters_Persisted = inputs;

            return exe;
        }

        #endregion Overrides

        #region Abstract Member Impelementations

        public override string GetOutputDescription(ExecutionOutput output)
        {
            if (Executable_Output_Descriptions.ContainsKey(output.ID))
            {
                return Executable_Output_Descriptions[output.ID];
            }
            else
            {
                return output.ID;
            }
        }

        #endregion Abstract Member Impelementations

        #region protected Procedures

        /// <summary>
        /// Joins the values in dictionary enumeration order, adding the separator before every
        /// value except the first key's. Example with a space separator and values "a" and "b c": a
        /// "b c".
        /// </summary>
        private string GetRunTimeCommandString(Dictionary<ExecutionInputParameter, object> inputParameters)
        {
            StringBuilder sb = new StringBuilder();

            foreach (ExecutionInputParameter param in inputParameters.Keys)
            {
                // do we need to add our separator?
                if (inputParameters.Keys.First() != param)
                {
                    sb.Append(this.Separator);
                }

                // A null value throws here, and Execute_OVERRIDE records that as an error.
                sb.Append(QuoteArgument(inputParameters[param].ToString()));
            }
                      
            return sb.ToString();
        }

        /// <summary>
        /// Follows the Windows command-line quoting rules, so the program sees the original text as
        /// one argument. Example: C:\a b\ becomes "C:\a b\\", and say "hi" becomes "say \"hi\"".
        /// </summary>
        private string QuoteArgument(string value)
        {
            // Values without whitespace, quotes, shell metacharacters or the chosen separator pass
            // through unquoted; an empty value is quoted so that argument keeps its place.
            if (value == null || (value.Length > 0 && value.IndexOfAny(new[] { ' ', '\t', '\n', '\v', '"', '&', '|', '<', '>', '^', '(', ')', this.Separator }) < 0))
            {
                return value;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append('"');
            // Backslashes are held back until the next character shows whether they sit before a
            // quote.
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                // Before a quote, n backslashes become 2n+1: 2n yield n literal ones and the last
                // escapes the quote. Elsewhere backslashes stay literal.
                sb.Append('\\', (c == '"') ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // A trailing run is doubled so the closing quote is not escaped.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');

            return sb.ToString();
        }

        /// <summary>
        /// Uses the configured InputParameters list rather than run-time values, putting the
        /// separator before every entry except the one at index 0.
        /// </summary>
        private string GetDisplayCommandString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (ExecutionInputParameter param in InputParameters)
            {
                // do we need to add our separator?
                if (InputParameters.IndexOf(param) != 0)
                {
                    sb.Append(this.Separator);
                }

                sb.Append(GetDisplayParameterCommandString(param));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds one argument from a lookup's run-time value or the literal value, prefixed by the
        /// parameter name and a space when the name is non-empty.
        /// </summary>
        private string GetExecutionParameterCommandString(ExecutionInputParameter param,  Token token)
        {
            if (param.Parameter == string.Empty)
            {
                return (param.isLookup()) ? param.GetRunTimeValue(this.CallRecord, token) : param.Value;
            }
            else
            {
                return (param.isLookup()) ? param.Parameter + " " + param.GetRunTimeValue(this.CallRecord, token) : param.Parameter + " " + param.Value;
            }            
        }

        /// <summary>
        /// A value that parses as a GUID is treated as a call variable ID and shown by that
        /// variable's name, or "[NULL]" when it is unknown; other values appear literally. Example:
        /// Parameter "-id" with the GUID of a variable named Caller gives "-id Caller".
        /// </summary>
        private string GetDisplayParameterCommandString(ExecutionInputParameter param)
        {
            if (param.Parameter == string.Empty)
            {
                Guid dynamicVal;
                if (Guid.TryParse(param.Value, out dynamicVal))
                {
                    return (LookUpManager.CallVariableAll.Contains(dynamicVal)) ? LookUpManager.CallVariableAll.Where<CallVariable>(cv => cv.ID == dynamicVal).First().Name : "[NULL]";
                }
                else
                {
                    return param.Value;
                }
                
            }
            else
            {
                Guid dynamicVal;
                if (Guid.TryParse(param.Value, out dynamicVal))
                {
                    return (LookUpManager.CallVariableAll.Contains(dynamicVal)) ? (param.Parameter + ' ' + LookUpManager.CallVariableAll.Where<CallVariable>(cv => cv.ID == dynamicVal).First().Name) : (param.Parameter + " " + "[NULL]");
                }
                else
                {
                    return param.Parameter + " " + param.Value;
                }
            }
        }
        #endregion protected Procedures
    }    
}
