/*
 * Runs a PowerShell script inside an in-process runspace rather than as a separate process,
 * reusing the executable activity's output IDs and display string. Execute_OVERRIDE copies the
 * script to a temporary .ps1 file, adds its input values as named or positional parameters, and,
 * when waiting, reports an exit code taken from the pipeline state plus one output per result
 * object. The temporary file is deleted in finally. GetAvailableInputParameters reads parameter
 * names from the script's param( line, and GetOutput resolves the indexed PSObject outputs that
 * the base class does not know.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Overrides execution and target selection; separator and display formatting come from
    /// ExecuteProcessExecutable.
    /// </summary>
    [Serializable]
    public class ExecuteProcessPowerShell : ExecuteProcessExecutable
    {
        #region Properties

        /// <summary>
        /// Prefix for per-object outputs, which get their position appended: PSObject0, PSObject1
        /// and so on.
        /// </summary>
        public static string OutID_PowerShellObject = "PSObject";

        /// <summary>
        /// Matches "param", optional spaces and "(" anywhere in a line, ignoring case.
        /// </summary>
        protected static Regex rgx_Lookup_PowerShell_ParamStatement = new Regex(@"\s*param\s*\(", RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches a bracketed type annotation such as [string].
        /// </summary>
        protected static Regex rgx_Lookup_PowerShell_ParamType      = new Regex(@"\[\w+\]");
        /// <summary>
        /// Matches a variable name including its dollar sign, such as $Name.
        /// </summary>
        protected static Regex rgx_Lookup_PowerShell_ParamName      = new Regex(@"\$\w+");
        
        #endregion Properties

        #region Constructor/Destructor

        public ExecuteProcessPowerShell(): base()
        {
        }

        #endregion Constructor/Destructor

        #region Override Properties

        public override string DescriptionShort
        {
            get { return Resource.PowerShellScript; }
        }

        public override string DescriptionLong
        {
            get { return Resource.PowerShellScript + " | " + this.Target; }
        }

        public override string DisplayCommandString
        {
            // For display only; execution uses a runspace, not powershell.exe.
            get { return "powershell.exe " + base.DisplayCommandString; }
        }

        #endregion Override Properties
        
        #region Overrides

        protected override ExecutionResult Execute_OVERRIDE(Dictionary<ExecutionInputParameter, object> inputParameters, bool waitForCompletion, Token token)
        {
            List<ExecutionOutput> results = new List<ExecutionOutput>();
            List<Exception> errors = new List<Exception>();
            Collection<PSObject> execResults = new Collection<PSObject>();
            String tempScript = String.Empty;

            try
            {
                RunspaceConfiguration runspaceConfiguration = RunspaceConfiguration.Create();
                using (Runspace runspace = RunspaceFactory.CreateRunspace(runspaceConfiguration))
                {
                    runspace.Open();
                    RunspaceInvoke scriptInvoker = new RunspaceInvoke(runspace);

                    Pipeline pipeline = runspace.CreatePipeline();

                    //Load and Save the file as a temporary file for safer executions
                    String contents = File.ReadAllText((string)this.Target);
                    // GetTempFileName creates an empty .tmp file, which is removed and the name
                    // extended, so X.tmp becomes X.tmp.ps1 and is run as a script.
                    tempScript = Path.GetTempFileName();
                    if (!tempScript.EndsWith(".ps1"))
                    {
                        File.Delete(tempScript);
                        tempScript += ".ps1";
                    }

                    Logger.Log(Level.VERBOSE3, token, "PowerShell temporary filename is {0} ", tempScript);
                    
                    File.WriteAllText(tempScript, contents);

                    //Execute the file
                    Command myCommand = new Command(tempScript);
                    Logger.Log(Level.VERBOSE3, token, "PowerShell Script -> '{0}'", tempScript);

                    //Add Parameters
                    foreach (ExecutionInputParameter input in inputParameters.Keys)
                    {
                        // An empty parameter name adds a positional argument; otherwise a named
                        // one. Values are passed as objects, not as quoted text.
                        if (input.Parameter == string.Empty)
                        {
                            myCommand.Parameters.Add(null, inputParameters[input]);
                        }
                        else
                        {
                            myCommand.Parameters.Add(input.Parameter, inputParameters[input]);
                        }
                    }

                    pipeline.Commands.Add(myCommand);

                    if (waitForCompletion)
                    {
                        // Blocks until the script ends; a terminating error makes Invoke throw,
                        // landing in the catch.
                        execResults = pipeline.Invoke();
                        runspace.Close();


                        // Completed maps to "0" and any other state to "1"; a script writing only
                        // non-terminating errors still completes and reports "0".
                        results.Add(new ExecutionOutput(OutID_ExitCode,
                            pipeline.PipelineStateInfo.State == PipelineState.Completed ? "0" : "1"));

                        int outIndex = 0;
                        foreach (PSObject item in execResults)
                        {
                            // Each output object gets ID PSObject plus its index, e.g. PSObject0,
                            // PSObject1; the index counts positions, so equal objects get distinct IDs.
                            results.Add(new ExecutionOutput(OutID_PowerShellObject + outIndex++, item.BaseObject.ToString()));
                        }

                        // Non-terminating errors are only logged, so they do not switch the result
                        // to the ERRORS handlers.
                        foreach (object item in pipeline.Error.ReadToEnd())
                        {
                            Logger.Log(Level.ERROR1, token, "PowerShell ERROR -> {0}", item.ToString());
                        }
                    }
                    else
                    {
                        // Returns at once and reports "0" without any script outcome; no PSObject
                        // outputs are produced.
                        pipeline.InvokeAsync();
                        results.Add(new ExecutionOutput(OutID_ExitCode, "0"));
                    }
                }
            }
            catch(Exception ex)
            {
                errors.Add(ex);
                Logger.Log(Level.ERROR1, token, "{0}", ex.ToString());
            }
            finally
            {
                // Runs on success and failure; if no temporary name was chosen, tempScript is
                // empty and File.Exists returns false.
                if (File.Exists(tempScript))
                {
                    File.Delete(tempScript);
                    Logger.Log(Level.VERBOSE3, token, "PowerShell temporary filename is {0} deleted ", tempScript);
                }
            }

            return new ExecutionResult(this, results, errors, r => r.HasErrors ? eActivityReturns.EventHandlers_ERRORS : eActivityReturns.EventHandlers_SUCCESS);
        }

        public override void TrySetProcessTarget()
        {
            OpenFileDialog fd = new OpenFileDialog();
            // The dialog offers .ps1 and .psm files; cancelling leaves Target unchanged.
            fd.Filter = "PowerShell Scripts (*.ps1;*.psm)|*.ps1;*.psm";

            if (fd.ShowDialog()==DialogResult.OK)
            {
                if (fd.FileName.IsFileUNCPath())
                {
                    this.Target = fd.FileName;
                }
                else
                {
                    this.Target = string.Empty;
                    MessageBox.Show(Resource.PathNotUNC_Text, Resource.PathNotUNC_Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Adds names from the first line containing param( to the base list, keeping the dollar
        /// sign; only names on that same line are found. Example: param([string]$Name, [int]$Count)
        /// adds "$Name" and "$Count".
        /// </summary>
        public override List<string> GetAvailableInputParameters()
        {
            List<string> list = base.GetAvailableInputParameters();

            string target = this.Target as string;

            if (!string.IsNullOrEmpty(target))
            {
                List<string> lines = File.ReadAllLines(this.Target as string).ToList();
                // DefaultIfEmpty(null) makes an empty file yield a null paramLine, so nothing is
                // added.
                string paramLine = lines.DefaultIfEmpty(null).FirstOrDefault(line => line != null && rgx_Lookup_PowerShell_ParamStatement.IsMatch(line));

            

                if (paramLine != null)
                {
                    
                    MatchCollection matches = rgx_Lookup_PowerShell_ParamName.Matches(paramLine);
                    MatchCollection types = rgx_Lookup_PowerShell_ParamType.Matches(paramLine);
                    
                    foreach (Match m in matches)
                    {
                        list.Add(m.Value);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same copying as the base Clone, but the new instance keeps the PowerShell type.
        /// </summary>
        public override ExecuteProcess Clone()
        {
            ExecuteProcessPowerShell ps = new ExecuteProcessPowerShell();

            ps.Target = this.Target;

            ExecutionOutputMapping[] outputs = new ExecutionOutputMapping[OutputMappings_Persisted.Length];
            ExecutionInputParameter[] inputs = new ExecutionInputParameter[InputParameters_Persisted.Length];

            OutputMappings_Persisted.CopyTo(outputs, 0);
            InputParameters_Persisted.CopyTo(inputs, 0);

            ps.OutputMappings_Persisted = outputs;
            ps.InputParameters_Persisted = inputs;

            return ps;
        }

        #endregion Overrides

        #region Override Public Methods

        /// <summary>
        /// The base lookup runs first; otherwise a PSObject-prefixed mapping matches an output by
        /// exact ID. Example: PSObject2 after a run that emitted only PSObject0 and PSObject1
        /// returns null.
        /// </summary>
        public override ExecutionOutput? GetOutput(ExecutionOutputMapping mapping, ExecutionResult resultSet)
        {
            ExecutionOutput? output = base.GetOutput(mapping, resultSet);
            if (output.HasValue)
            {
                return output;
            }


            if (mapping.Output.StartsWith(OutID_PowerShellObject))
            {
                if (resultSet.Results.Any(eo => eo.ID == mapping.Output))
                {
                    return resultSet.Results.First(eo => eo.ID == mapping.Output);
                }
                return null;

            }
            return null;
        }

        #endregion Override Public Methods

        #region Private Procedures

        /// <summary>
        /// An empty parameter name becomes a null (positional) name; the value is the test value or
        /// the run-time lookup value.
        /// </summary>
        private static CommandParameter GetParam(ExecutionInputParameter param, CallRecord callRecord, bool useTestValues, Token token)
        {
            return new CommandParameter((param.Parameter == string.Empty) ? null : param.Parameter
                                        , (useTestValues) ? param.TestValue : param.GetRunTimeValue(callRecord, token));
        }

        #endregion Private Procedures
    }
}
