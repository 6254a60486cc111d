/*
 * Runs a PowerShell script file as a workflow step, reusing the executable step's validation and
 * display logic. Execute copies the script to a fresh temporary .ps1 file and binds each input
 * value as a named or positional parameter. It runs the script asynchronously and polls until it
 * finishes or the timeout passes, then deletes the temporary file. When waiting, the outputs are
 * an exit code plus one "PSObject<n>" output per returned object, which GetOutput resolves after
 * the base lookup fails. GetAvailableInputParameters offers the variable names found on the
 * script's param line.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Linq;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Execution
{
  [Serializable]
  public class ExecuteProcessPowerShell : ExecuteProcessExecutable
  {
    /// <summary>
    /// Prefix for per-object output IDs: the first returned object becomes "PSObject0", the second
    /// "PSObject1", and so on.
    /// </summary>
    public static string OutID_PowerShellObject = "PSObject";
    /// <summary>
    /// Finds a line that opens a param block, such as `  Param(`, ignoring case and leading
    /// whitespace.
    /// </summary>
    protected static Regex rgx_Lookup_PowerShell_ParamStatement = new Regex("\\s*param\\s*\\(", RegexOptions.IgnoreCase);
    protected static Regex rgx_Lookup_PowerShell_ParamType = new Regex("\\[\\w+\\]");
    /// <summary>
    /// Matches `$name` tokens; the matched text keeps its leading `$`.
    /// </summary>
    protected static Regex rgx_Lookup_PowerShell_ParamName = new Regex("\\$\\w+");

    public ExecuteProcessPowerShell()
    {
    }

    public override string DescriptionShort
    {
      get
      {
        return global::Elderix.Routing.Workflow.Activities.Properties.Resources.PowerShellScript;
      }
    }

    public override string DescriptionLong
    {
      get
      {
        return global::Elderix.Routing.Workflow.Activities.Properties.Resources.PowerShellScript + " | " + (this.Target != null ? this.Target.ToString() : (string) null);
      }
    }

    public override string DisplayCommandString
    {
      get
      {
        // Shows the script as an argument of powershell.exe, although Execute runs it in-process
        // through the PowerShell API.
        return "powershell.exe " + base.DisplayCommandString;
      }
    }

    protected override ExecutionResult Execute(Dictionary<ExecutionInputParameter, object> inputParameters, Dictionary<ExecutionInputParameter, object> headers, bool waitForCompletion, Token token, IMediaRecord mediaRecord, double timeout)
    {
      List<ExecutionOutput> executionOutputList = new List<ExecutionOutput>();
      List<Exception> exceptionList = new List<Exception>();
      string path = string.Empty;
      try
      {
        // The script is read from Target; a null or unreadable path throws and is recorded by the
        // catch below.
        string text = File.ReadAllText((string)this.Target);
        // A new GUID name gives each run its own temporary copy of the script.
        path = Path.GetTempPath() + Guid.NewGuid().ToString() + ".ps1";
        Logger.Log(Level.Trace, token, "PowerShell script temporary filename is '{0}'", (object)path);
        File.WriteAllText(path, text, Encoding.UTF8);
        Command command = new Command(path);
        foreach (ExecutionInputParameter key in inputParameters.Keys)
        {
          // An empty parameter name is passed as null, which binds the value positionally.
          if (key.Parameter == string.Empty)
            command.Parameters.Add((string) null, inputParameters[key]);
          else
            command.Parameters.Add(key.Parameter, inputParameters[key]);
        }
        using (PowerShell powerShell = PowerShell.Create())
        {
          powerShell.Commands.AddCommand(command);
          PSDataCollection<PSObject> psDataCollection = new PSDataCollection<PSObject>();
          // No pipeline input is supplied; returned objects collect into psDataCollection.
          IAsyncResult async = powerShell.BeginInvoke<PSObject, PSObject>((PSDataCollection<PSObject>) null, (PSDataCollection<PSObject>) psDataCollection);
          DateTime now = DateTime.Now;
          TimeSpan timeSpan = TimeSpan.FromMilliseconds(timeout);

          // Polls once a second, so the timeout is checked only in whole seconds. With 2500 ms it
          // throws on the third check, about 3 s in. Without waitForCompletion the loop waits with
          // no limit.
          while (!async.IsCompleted)
          {
            System.Threading.Thread.Sleep(1000);
            if (waitForCompletion && DateTime.Now.Subtract(now) > timeSpan)
              throw new TimeoutException("Powershell script has timed out");
          }
          // EndInvoke raises a terminating script failure as an exception, which the catch below
          // records.
          powerShell.EndInvoke(async);

          if (waitForCompletion)
          {
            // Exit code is "0" only when the invocation reached Completed, otherwise "1".
            executionOutputList.Add(new ExecutionOutput(ExecuteProcessExecutable.OutID_ExitCode, powerShell.InvocationStateInfo.State == PSInvocationState.Completed ? "0" : "1"));
            // The index from Select names each output; null objects and null base objects become
            // empty strings.
            executionOutputList.AddRange(Enumerable.Select<PSObject, ExecutionOutput>((IEnumerable<PSObject>)psDataCollection, (Func<PSObject, int, ExecutionOutput>)((t, i) => new ExecutionOutput(ExecuteProcessPowerShell.OutID_PowerShellObject + i.ToString(), t == null || t.BaseObject == null ? string.Empty : t.BaseObject.ToString()))));
            // Non-terminating errors are only logged and do not add to the result's exceptions.
            foreach (ErrorRecord element in powerShell.Streams.Error)
              Logger.Log(Level.Error, token, "PowerShell ERROR -> '{0}'", (object) element);
          }
          else
            executionOutputList.Add(new ExecutionOutput(ExecuteProcessExecutable.OutID_ExitCode, "0"));
        }
      }
      catch (Exception ex)
      {
        if (ex is PSSecurityException)
          new ZenvafenSystemMessage("VWM0026", "PowerShell Execution Policy", Level.Error).Log();
        exceptionList.Add(ex);
        Logger.Log(token,  ex);
      }
      finally
      {
        // The path stays empty if the failure happened before the copy was written, so nothing is
        // deleted then.
        if(File.Exists(path))
        {
          File.Delete(path);
          Logger.Log(Level.Trace, token, "PowerShell script '{0}' deleted ", (object)path);
        }
      }
      return new ExecutionResult((ExecuteProcess)this, executionOutputList, exceptionList);
    }

    public override void TrySetProcessTarget()
    {

      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "PowerShell Scripts (*.ps1;*.psm)|*.ps1;*.psm";
      OpenFileDialog openFileDialog2 = openFileDialog1;
      if (openFileDialog2.ShowDialog() != DialogResult.OK)
        return;
      if (openFileDialog2.FileName.IsFileUNCPath())
      {
        string fileName = openFileDialog2.FileName;
        this.Target = (object) fileName;
      }
      else
      {
        this.Target = (object) string.Empty;
        int num = (int) MessageBox.Show(global::Elderix.Routing.Workflow.Activities.Properties.Resources.PathNotUNC_Text, global::Elderix.Routing.Workflow.Activities.Properties.Resources.PathNotUNC_Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Adds to the base list the `$`-prefixed names on the first line that opens a param block. For
    /// example, `param([string]$Name, [int]$Count)` adds "$Name" and "$Count". Names on later lines
    /// are not found, and an empty Target adds nothing.
    /// </summary>
    public override List<string> GetAvailableInputParameters()
    {
      List<string> stringList = base.GetAvailableInputParameters();
      if (!string.IsNullOrEmpty(this.Target as string))
      {
        string str = ((IEnumerable<string>) File.ReadAllLines(this.Target as string).ToList<string>()).FirstOrDefault<string>((Func<string, bool>) (line => ExecuteProcessPowerShell.rgx_Lookup_PowerShell_ParamStatement.IsMatch(line)));
        if (str != null)
        {
          MatchCollection matchCollection1 = ExecuteProcessPowerShell.rgx_Lookup_PowerShell_ParamName.Matches(str);
          stringList.AddRange(((System.Text.RegularExpressions.MatchCollection) matchCollection1).Cast<Match>().Select<Match, string>((Func<Match, string>) (match => match.Value)));
        }
      }
      return stringList;
    }

    /// <summary>
    /// Only Target and cloned copies of the mappings and parameters are carried over; Separator
    /// keeps its default space.
    /// </summary>
    public override ExecuteProcess Clone()
    {
      ExecuteProcessPowerShell processPowerShell = new ExecuteProcessPowerShell();
      processPowerShell.Target = this.Target;
      ObservableCollection<ExecutionOutputMapping> outputMappingList = new ObservableCollection<ExecutionOutputMapping>();
      ObservableCollection<ExecutionInputParameter> inputParameterList = new ObservableCollection<ExecutionInputParameter>();
      foreach (ExecutionOutputMapping outputMapping in (Collection<ExecutionOutputMapping>) this.OutputMappings_Persisted)
        outputMappingList.Add((ExecutionOutputMapping) outputMapping.Clone());
      foreach (ExecutionInputParameter inputParameter in (Collection<ExecutionInputParameter>) this.InputParameters_Persisted)
        inputParameterList.Add((ExecutionInputParameter) inputParameter.Clone());
      processPowerShell.OutputMappings_Persisted = outputMappingList;
      processPowerShell.InputParameters_Persisted = inputParameterList;
      return (ExecuteProcess) processPowerShell;
    }

    public override ExecutionOutput? GetOutput(ExecutionOutputMapping mapping, ExecutionResult resultSet)
    {
      ExecutionOutput? output = base.GetOutput(mapping, resultSet);
      if (output.HasValue)
        return output;
      // Indexed object outputs are matched by exact ID. For example, "PSObject2" resolves only if
      // the script returned at least three objects.
      if (mapping.Output.StartsWith(ExecuteProcessPowerShell.OutID_PowerShellObject))
      {
        if (Enumerable.Any<ExecutionOutput>((IEnumerable<ExecutionOutput>) resultSet.Results, (Func<ExecutionOutput, bool>) (eo => eo.ID == mapping.Output)))
          return new ExecutionOutput?(Enumerable.First<ExecutionOutput>((IEnumerable<ExecutionOutput>) resultSet.Results, (Func<ExecutionOutput, bool>) (eo => eo.ID == mapping.Output)));
        else
          return new ExecutionOutput?();
      }
      else
        return new ExecutionOutput?();
    }

    /// <summary>
    /// Builds a parameter with a null name when Parameter is empty, so it is positional. The value
    /// is the test value or the value resolved at run time from the media record.
    /// </summary>
    private static CommandParameter GetParam(ExecutionInputParameter param, IMediaRecord mediaRecord, bool useTestValues, Token token)
    {
      return new CommandParameter(param.Parameter == string.Empty ? (string) null : param.Parameter, (object) (useTestValues ? param.TestValue : param.GetRunTimeValue(mediaRecord, token)));
    }
  }
}
