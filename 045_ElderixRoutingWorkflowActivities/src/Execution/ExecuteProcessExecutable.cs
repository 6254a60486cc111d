/*
 * Runs an external program as a workflow step and reports its exit code and standard output as
 * named outputs. Target holds the program path; the file dialog accepts only UNC paths, and
 * IsValid needs a non-empty target. At run time each input value is escaped, quoted and joined
 * with Separator into one argument string, while the display string shows parameter names and
 * call-variable names for the editor. When waiting for completion, both output pipes are drained
 * while the timeout runs; otherwise only a fixed exit code is reported. Failures are gathered into
 * the returned result instead of being thrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Execution
{
  [Serializable]
  public class ExecuteProcessExecutable : ExecuteProcess
  {
    /// <summary>
    /// Output IDs that mappings use to pick values out of an ExecutionResult; the PowerShell
    /// subclass reuses the exit code ID.
    /// </summary>
    public static string OutID_ExitCode = "ExitCode";
    public static string OutID_OutStream = "OutStream";
    /// <summary>
    /// Separator choices paired with display names; the character is what gets placed between
    /// arguments.
    /// </summary>
    public static BindingList<KeyValuePair<char, string>> SupportedSeparators = new BindingList<KeyValuePair<char, string>>()
    {
      new KeyValuePair<char, string>(',', "Comma"),
      new KeyValuePair<char, string>(' ', "Space"),
      new KeyValuePair<char, string>('\t', "Tab")
    };

    /// <summary>
    /// Maps output IDs to localized labels for GetOutputDescription; an ID missing from it is shown
    /// as the raw ID.
    /// </summary>
    public static Dictionary<string, string> Executable_Output_Descriptions = new Dictionary<string, string>()
    {
      {
        ExecuteProcessExecutable.OutID_ExitCode,
        global::Elderix.Routing.Workflow.Activities.Properties.Resources.ExitCode
      },
      {
        ExecuteProcessExecutable.OutID_OutStream,
        global::Elderix.Routing.Workflow.Activities.Properties.Resources.OutputPipeline
      }
    };
    private char mSeparator;

    public char Separator
    {
      get
      {
        return this.mSeparator;
      }
      set
      {
        this.mSeparator = value;
        this.NotifyPropertyChanged("Separator");
        // The display command string is built with this separator, so bound views must refresh it
        // too.
        this.NotifyPropertyChanged("DisplayCommandString");
      }
    }

    public ExecuteProcessExecutable()
    {
      // A space is the default, so arguments come out space-separated unless changed.
      this.mSeparator = ' ';
    }

    public override string TargetAsString
    {
      get
      {
        return this.Target as string;
      }
    }

    public override string DescriptionShort
    {
      get
      {
        return global::Elderix.Routing.Workflow.Activities.Properties.Resources.Executable;
      }
    }

    public override string DescriptionLong
    {
      get
      {
        return global::Elderix.Routing.Workflow.Activities.Properties.Resources.Executable + " | " + (this.Target != null ? this.Target.ToString() : (string) null);
      }
    }

    public override string DisplayCommandString
    {
      get
      {
        // Target is cast to string, so it must hold a string or null; a null Target just leaves
        // the leading space.
        return (string) this.Target + " " + this.GetDisplayCommandString();
      }
    }

    public override bool IsValid
    {
      get
      {
        // A null Target and an empty string are both rejected.
        return this.Target != null && this.Target.ToString() != string.Empty;
      }
    }

    public override void TrySetProcessTarget()
    {
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "Executables (*.exe; *.bat)|*.exe;*.bat";
      OpenFileDialog openFileDialog2 = openFileDialog1;
      // Cancelling the dialog leaves the current Target as it was.
      if (openFileDialog2.ShowDialog() != DialogResult.OK)
        return;
      if (openFileDialog2.FileName.IsFileUNCPath())
      {
        string fileName = openFileDialog2.FileName;
        this.Target = (object) fileName;
      }
      else
      {
        // A non-UNC choice clears Target to empty, which makes IsValid false until a UNC path is
        // picked.
        this.Target = (object) string.Empty;
        int num = (int) MessageBox.Show(global::Elderix.Routing.Workflow.Activities.Properties.Resources.PathNotUNC_Text, global::Elderix.Routing.Workflow.Activities.Properties.Resources.PathNotUNC_Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Copies Target and Separator, and clones each persisted mapping and parameter into new
    /// collections so the copy does not share those lists.
    /// </summary>
    public override ExecuteProcess Clone()
    {
      ExecuteProcessExecutable processExecutable = new ExecuteProcessExecutable();
      processExecutable.Target = this.Target;
      processExecutable.mSeparator = this.mSeparator;
      ObservableCollection<ExecutionOutputMapping> outputMappingList = new ObservableCollection<ExecutionOutputMapping>();
      ObservableCollection<ExecutionInputParameter> inputParameterList = new ObservableCollection<ExecutionInputParameter>();
      foreach (ExecutionOutputMapping outputMapping in (Collection<ExecutionOutputMapping>) this.OutputMappings_Persisted)
        outputMappingList.Add((ExecutionOutputMapping) outputMapping.Clone());
      foreach (ExecutionInputParameter inputParameter in (Collection<ExecutionInputParameter>) this.InputParameters_Persisted)
        inputParameterList.Add((ExecutionInputParameter) inputParameter.Clone());
      processExecutable.OutputMappings_Persisted = outputMappingList;
      processExecutable.InputParameters_Persisted = inputParameterList;
      return (ExecuteProcess) processExecutable;
    }

    public override string GetOutputDescription(ExecutionOutput output)
    {
      if (!ExecuteProcessExecutable.Executable_Output_Descriptions.ContainsKey(output.ID))
        return output.ID;
      return ExecuteProcessExecutable.Executable_Output_Descriptions[output.ID];
    }

    protected override ExecutionResult Execute(Dictionary<ExecutionInputParameter, object> inputParameters, Dictionary<ExecutionInputParameter, object> headers, bool waitForCompletion, Token token, IMediaRecord mediaRecord, double timeout)
    {
      List<ExecutionOutput> executionOutputList = new List<ExecutionOutput>();
      List<Exception> exceptionList = new List<Exception>();
      Process process = null;
      try
      {
        process = new Process();
        ProcessStartInfo processStartInfo1 = new ProcessStartInfo((string) this.Target, this.GetRunTimeCommandString(inputParameters));
        processStartInfo1.UseShellExecute = false;
        // Output is redirected only when it will be read below; UseShellExecute must be false for
        // redirection to work.
        processStartInfo1.RedirectStandardOutput = waitForCompletion;
        processStartInfo1.RedirectStandardError = waitForCompletion;
        ProcessStartInfo processStartInfo2 = processStartInfo1;
        process.StartInfo = processStartInfo2;
        process.Start();
        if (waitForCompletion)
        {
          // Standard error and standard output are read in the background while WaitForExit
          // applies the timeout, so neither pipe can stall the child.
          StringBuilder errorBuilder = new StringBuilder();
          // A null Data marks the end of the error stream, so only real lines are collected.
          process.ErrorDataReceived += (sender, e) => { if (e.Data != null) errorBuilder.AppendLine(e.Data); };
          process.BeginErrorReadLine();
          // Standard output is read on a separate task so the wait below can enforce the timeout.
          Task<string> outTask = Task.Factory.StartNew(() => process.StandardOutput.ReadToEnd());
          // The timeout is taken as milliseconds; for example 30000.0 waits up to 30 seconds
          // before the TimeoutException, which the catch below records.
          if (!process.WaitForExit(Convert.ToInt32(timeout)))
            throw new TimeoutException("Executable/Script has timed out");
          // Waits for the background reads of both streams to finish.
          process.WaitForExit();
          string end = outTask.Result;
          string str = errorBuilder.ToString();
          // Any text on standard error is recorded as an exception, but the exit code and output
          // are still reported.
          if (str != string.Empty)
            exceptionList.Add(new Exception("ERRORS in Process Stream [StandardError] : " + str));
          executionOutputList.Add(new ExecutionOutput(ExecuteProcessExecutable.OutID_ExitCode, process.ExitCode.ToString()));
          executionOutputList.Add(new ExecutionOutput(ExecuteProcessExecutable.OutID_OutStream, end));
        }
        else
        {
          process.WaitForExit();
          // Without waiting for output, the exit code is always reported as "0", whatever the
          // program returned.
          executionOutputList.Add(new ExecutionOutput(ExecuteProcessExecutable.OutID_ExitCode, "0"));
        }
      }
      catch (Exception ex)
      {
        // Outputs added before the failure remain in the result alongside the exception.
        exceptionList.Add(ex);
        Logger.Log(token, ex);
      }
      finally
      {
        if (process != null)
          process.Dispose();
      }
      return new ExecutionResult(this, executionOutputList, exceptionList);
    }

    /// <summary>
    /// Produces the real argument string. For values `a b` and `x"y` with a comma separator, the
    /// result is `"a b","x\"y"`.
    /// </summary>
    private string GetRunTimeCommandString(Dictionary<ExecutionInputParameter, object> inputParameters)
    {
      StringBuilder stringBuilder = new StringBuilder();
      foreach (ExecutionInputParameter key in inputParameters.Keys)
      {
        // The separator goes before every key except the first in the key enumeration.
        if ((object) Enumerable.First<ExecutionInputParameter>((IEnumerable<ExecutionInputParameter>) inputParameters.Keys) != (object) key)
          stringBuilder.Append(this.Separator);
        // Convert.ToString turns a null value into an empty string, giving an empty quoted
        // argument "".
        stringBuilder.Append(string.Format("\"{0}\"", ExecuteProcessExecutable.EscapeArgument(Convert.ToString(inputParameters[key]))));
      }
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Escapes a value for the Windows command-line rules. Backslashes are literal unless they come
    /// before a quote. Before a quote their count is doubled and one is added to escape the quote.
    /// Trailing backslashes are doubled because the caller adds a closing quote. For example,
    /// `C:\dir\` becomes `C:\dir\\`, so `"C:\dir\\"` parses back to `C:\dir\`.
    /// </summary>
    private static string EscapeArgument(string value)
    {
      StringBuilder builder = new StringBuilder();
      int backslashes = 0;
      foreach (char ch in value ?? string.Empty)
      {
        if (ch == '\\')
        {
          backslashes++;
          continue;
        }
        builder.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
        backslashes = 0;
        builder.Append(ch);
      }
      builder.Append('\\', backslashes * 2);
      return builder.ToString();
    }

    /// <summary>
    /// Builds the editor view from InputParameters rather than the runtime values. The separator
    /// goes before each parameter whose index is not 0.
    /// </summary>
    private string GetDisplayCommandString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      foreach (ExecutionInputParameter inputParameter in (Collection<ExecutionInputParameter>) this.InputParameters)
      {
        if (this.InputParameters.IndexOf(inputParameter) != 0)
          stringBuilder.Append(this.Separator);
        stringBuilder.Append(ExecuteProcessExecutable.GetDisplayParameterCommandString(inputParameter));
      }
      return stringBuilder.ToString();
    }

    /// <summary>
    /// A value that parses as a Guid is shown as the matching call variable's name, or "[NULL]"
    /// when none matches. Any other value is shown as is. A non-empty Parameter is put in front
    /// with a space, for example "-f x".
    /// </summary>
    private static string GetDisplayParameterCommandString(ExecutionInputParameter param)
    {
      Guid dynamicVal;
      if (param.Parameter == string.Empty)
      {
        if (Guid.TryParse(param.Value, out dynamicVal))
        {
          if (((EntityCollection<CallVariableCollection, CallVariable>) LookUpManager.CallVariableAll).Contains(dynamicVal))
            return ((IQueryable<CallVariable>) LookUpManager.CallVariableAll).First<CallVariable>(cv => cv.ID == dynamicVal).Name;
          return "[NULL]";
        }
        else
          return param.Value;
      }
      else
      {
        if (Guid.TryParse(param.Value, out dynamicVal))
        {
          if (((EntityCollection<CallVariableCollection, CallVariable>) LookUpManager.CallVariableAll).Contains(dynamicVal))
            return param.Parameter + " " + ((IQueryable<CallVariable>) LookUpManager.CallVariableAll).First<CallVariable>(cv => cv.ID == dynamicVal).Name;
          return param.Parameter + " [NULL]";
        }
        else
          return param.Parameter + " " + param.Value;
      }
    }
  }
}
