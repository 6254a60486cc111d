/*
 * Serves as a bindable, serializable base for something an execution engine runs, holding a target
 * object plus editable lists of input parameters and output mappings. Subclasses supply the run
 * itself, the validity check and target probing. Persist and Persist_DesignTime snapshot the lists
 * into arrays, and LoadPersistedDataForDesignTime rebuilds the lists from those arrays. Execute
 * reads only the persisted arrays, so one of the Persist methods must have run first. It resolves
 * each input to a test or runtime value, resolves each output mapping to a call variable, calls
 * Execute_OVERRIDE, and then writes matching results into CallRecord unless the parent activity
 * has timed out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Properties;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Base class for defining a target for an ExecutionEngine to execute on.  It may be an exe, a powershell script, a context macro or whatever
    /// It is up to the implementer of this class to specify how that should be handled.
    /// </summary>
    [Serializable]
    public class ExecuteProcess : INotifyPropertyChanged, global::Elderix.Routing.Workflow.Activities.IPropertyField
    {
        /// <summary>
        /// Backing value for Target; what it holds depends on the subclass, and TargetAsString
        /// renders it with ToString.
        /// </summary>
        protected object m_Target;

        /// <summary>
        /// Mini description of the target - this can be a command string, a file name path, etc.
        /// Use it IN-CONJUNCTION with the Target Data Type
        /// </summary>
        public virtual string DescriptionShort
        {
            get
            {
                // The base value comes from the assembly's resource strings; subclasses override
                // it to describe their own target.
                return Resource.Process;
            }
        }

        /// <summary>
        /// LONG Description of the process
        /// Use it IN-CONJUNCTION with the Target Data Type
        /// </summary>
        public virtual string DescriptionLong
        {
            get
            {
                // Gives the runtime type's full name, for example
                // "jaltaRen.Ivr.Workflow.Activities.ExecuteProcess" on the base class; Execute
                // uses it in the stopwatch label.
                return GetType().ToString();
            }
        }

        /// <summary>
        /// Sets the Target ... and often times will determine what the type of target should be.
        /// </summary>
        public virtual object Target
        {
            get
            {
                return this.m_Target;
            }
            set
            {
                // Any exception here, such as one thrown by a PropertyChanged handler, is logged
                // at Info level and not rethrown, so the target may already be replaced when the
                // setter returns.
                try
                {
                    // Changing the target empties the live input and output lists, because they
                    // were built for the previous target; the persisted arrays are left untouched.
                    this.m_Target = value;

                    InputParameters.Clear();
                    OutputMappings.Clear();

                    // Every property whose value can depend on the target is announced, so bound
                    // views refresh all of them together.
                    NotifyPropertyChanged("Type");
                    NotifyPropertyChanged("Target");
                    NotifyPropertyChanged("TargetAsString");
                    NotifyPropertyChanged("DescriptionShort");
                    NotifyPropertyChanged("DescriptionLong");
                    NotifyPropertyChanged("IsValid");
                }
                catch (Exception ex) { Logger.Log(Level.Info, ex.Message); }
            }
        }

        public virtual string TargetAsString
        {
            get
            {
                // A null target is shown as an empty string rather than throwing.
                if (Target != null)
                    return Target.ToString();
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// A string that concatentates any key information about the process, the mappings and the inputs
        /// </summary>
        public virtual string DisplayCommandString
        {
            get
            {
                // The base returns a fixed bracketed label, which Execute logs as the target
                // before running.
                return "[DisplayCommandString]";
            }
        }

        /// <summary>
        /// Respond_ListChanged is attached to this list only by LoadPersistedDataForDesignTime, so
        /// a list assigned through the setter does not raise DisplayCommandString on edits until
        /// that method runs again.
        /// </summary>
        private BindingList<ExecutionInputParameter> m_InputParameters = new BindingList<ExecutionInputParameter>();
        [Browsable(false)]
        public BindingList<ExecutionInputParameter> InputParameters
        {
            get
            {
                return m_InputParameters;
            }
            set
            {
                // Replacing the whole list also affects the command text, so DisplayCommandString
                // is announced alongside it.
                m_InputParameters = value;
                NotifyPropertyChanged("InputParameters");
                NotifyPropertyChanged("DisplayCommandString");
            }
        }

        /// <summary>
        /// No ListChanged handler is attached to this list, so editing its items raises no
        /// notification; only assigning a new list does.
        /// </summary>
        private BindingList<ExecutionOutputMapping> m_OutputMappings = new BindingList<ExecutionOutputMapping>();
        [Browsable(false)]
        public BindingList<ExecutionOutputMapping> OutputMappings
        {
            get
            {
                return m_OutputMappings;
            }
            set
            {
                m_OutputMappings = value;
                NotifyPropertyChanged("OutputMappings");
            }
        }

        /// <summary>
        /// Defines whether the command is valid and ready to execute .... utilizes a variety of factors like whether you have selected an ExecutionEngine, whether parameters are set, etc..
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                // The base always throws, so every subclass whose IsValid is read must override
                // it.
                throw new NotImplementedException("Not Implemented on Base Class");
            }
        }

        /// <summary>
        /// The persisted version of OutputMappings
        /// </summary>
        public ExecutionOutputMapping[] OutputMappings_Persisted { get; set; }

        /// <summary>
        /// The persisted version of InputParameters
        /// </summary>
        public ExecutionInputParameter[] InputParameters_Persisted { get; set; }

        /// <summary>
        /// The call record this running process is attached to
        /// </summary>
        public CallRecord CallRecord { get; set; }

        /// <summary>
        /// Notifies the WPF observers when a parameter changes so they are updated correctly for us
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name and does nothing when no handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Creates an Execute Process
        /// </summary>
        public ExecuteProcess()
        {
        }

        /// <summary>
        /// Any add, remove or item change in the input list alters the command text, so bound views
        /// are told to re-read it.
        /// </summary>
        private void Respond_ListChanged(object sender, ListChangedEventArgs e)
        {
            NotifyPropertyChanged("DisplayCommandString");
        }

        /// <summary>
        /// Runs a test of whether the GetTarget method can obtain a proper target from the given information provided
        /// </summary>
        public virtual void TrySetProcessTarget()
        {
            // The base always throws; a subclass that supports probing its target overrides this.
            throw new NotImplementedException("Function not supported for this Type");
        }

        #region  Persistence
        /// <summary>
        /// Saves information about the state of this process so it can be persisted
        /// </summary>
        public virtual void Persist()
        {
            // Save Inputs
            InputParameters_Persisted = new ExecutionInputParameter[this.InputParameters.Count];
            // The array is sized to the list count and filled in list order, so the snapshot
            // matches the list exactly at this moment.
            this.InputParameters.ToArray().CopyTo(InputParameters_Persisted, 0);

            // Save Output Maps
            OutputMappings_Persisted = new ExecutionOutputMapping[this.OutputMappings.Count];
            this.OutputMappings.ToArray().CopyTo(OutputMappings_Persisted, 0);

            // Unlike Persist_DesignTime, this empties the live lists after the snapshot;
            // LoadPersistedDataForDesignTime can refill them from the arrays.
            InputParameters.Clear();
            OutputMappings.Clear();
        }
        /// <summary>
        /// Saves information about the state of this process so it can be persisted
        /// </summary>
        public virtual void Persist_DesignTime()
        {
            // Save Inputs
            InputParameters_Persisted = new ExecutionInputParameter[this.InputParameters.Count];
            this.InputParameters.ToArray().CopyTo(InputParameters_Persisted, 0);

            // Save Output Maps
            OutputMappings_Persisted = new ExecutionOutputMapping[this.OutputMappings.Count];
            this.OutputMappings.ToArray().CopyTo(OutputMappings_Persisted, 0);
        }

        /// <summary>
        /// Replaces the live lists' contents with the persisted arrays; a null array leaves its
        /// list empty.
        /// </summary>
        public virtual void LoadPersistedDataForDesignTime()
        {
            InputParameters.Clear();
            if (InputParameters_Persisted != null)
            {
                foreach (ExecutionInputParameter exv in InputParameters_Persisted)
                {
                    InputParameters.Add(exv);
                }
            }
            // Removing before adding keeps the handler attached exactly once, even when this
            // method runs repeatedly on the same list.
            m_InputParameters.ListChanged -= Respond_ListChanged;
            m_InputParameters.ListChanged += Respond_ListChanged;

            OutputMappings.Clear();
            if (OutputMappings_Persisted != null)
            {
                foreach (ExecutionOutputMapping eom in OutputMappings_Persisted)
                {
                    OutputMappings.Add(eom);
                }
            }
        }
        #endregion

        #region  Execution
        /// <summary>
        /// The main entry point to execute a process
        /// </summary>
        /// <param name="useTestValues">If true the system will use test values in the mappings,
        /// When false it will try to retrieve a runtime value to run on for the mapping</param>
        /// <returns>The result of the execution</returns>
        /// 
        public ExecutionResult Execute(bool useTestValues, bool waitForCompletion, Token token, ActivityExecute parent)
        {

            // MAP THE INPUT PARAMETERS 
            Dictionary<ExecutionInputParameter, object> mappedInputParams = new Dictionary<ExecutionInputParameter, object>();
            // Keys are the persisted entries themselves, so an entry equal to one already added
            // makes Add throw; the catch below logs it and er stays null.
            Dictionary<ExecutionOutputMapping, ICallVariable> mappedOutputParams = new Dictionary<ExecutionOutputMapping, ICallVariable>();

            // Stays null if anything throws before Execute_OVERRIDE returns, in which case the
            // caller receives null.
            ExecutionResult er = null;
            try
            {
                Logger.Log(Level.Info, token, "<{0}> Execute => Target[{1}]", GetType().Name, DisplayCommandString);
                Logger.Log(Level.Info, token, "<{0}> Execute => Input Parameters... ", GetType().Name);

                // Test mode uses each parameter's stored TestValue; otherwise the value is
                // resolved against CallRecord and the token at call time. Null values are kept and
                // logged as NULL.
                foreach (ExecutionInputParameter eip in InputParameters_Persisted)
                {
                    if (useTestValues)
                        mappedInputParams.Add(eip, eip.TestValue);
                    else
                        mappedInputParams.Add(eip, eip.GetRunTimeValue(CallRecord, token));
                }
                Execute_Log_InputParameters(mappedInputParams, token);


                Logger.Log(Level.Info, token, "<{0}> Execute => Output Mappings... ", GetType().Name);

                foreach (ExecutionOutputMapping eom in OutputMappings_Persisted)
                {
                    // In test mode an output is kept only when its mapping yields a call variable;
                    // others are dropped without a log entry.
                    if (useTestValues)
                    {
                        CallVariable callVariable = eom.GetMappedCallVariable();
                        if (callVariable != null)
                            mappedOutputParams.Add(eom, callVariable);
                    }
                    else
                    {
                        Guid temp;
                        // At runtime Mapping must hold a GUID naming a variable in CallRecord. A
                        // non-GUID or unknown ID is logged, and the output is left out, so nothing
                        // is later written for it.
                        if (Guid.TryParse(eom.Mapping, out temp))
                        {
                            ICallVariable calVar = CallRecord.GetVariable(temp);
                            if (calVar != null)
                            {
                                mappedOutputParams.Add(eom, calVar);
                            }
                            else
                            {
                                Logger.Log(Level.Info, token, "<{0}> OutputMapping[{1}] not set ", GetType().Name, eom.Output);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Info, token, "<{0}> OutputMapping[{1}] not set ", GetType().Name, eom.Output);
                        }

                    }
                }
                Execute_Log_OutputMappings(mappedOutputParams, token);

                Logger.Log(Level.Info, token, "<{0}> Executing... ", GetType().Name);

                // Wraps only the subclass call, labelled with type name and DescriptionLong, for
                // example
                // "Execute[ExecuteProcess|jaltaRen.Ivr.Workflow.Activities.ExecuteProcess]".
                using (DebugStopWatch dsw = new DebugStopWatch("Execute[" + this.GetType().Name + "|" + this.DescriptionLong + "]", Level.Info))
                {
                    er = Execute_OVERRIDE(mappedInputParams, waitForCompletion, token);
                }

                Logger.Log(Level.Info, token, "<{0}> Execution Complete", GetType().Name);

                // Results are written back only when there is no parent or the parent reports no
                // timeout; a timed-out activity skips the whole write-back.
                if (parent == null || !parent.GetIsTimeout())
                {

                    Logger.Log(Level.Info, token, "<{0}> Performing Output Mappings... ", GetType().Name);

                    if (!useTestValues)
                    {
                        foreach (ExecutionOutputMapping eom in mappedOutputParams.Keys)
                        {
                            Guid temp;
                            // The mapping is parsed and the variable fetched again here so its
                            // DisplayName and new Data can be logged around the update.
                            if (jaltaRen.Framework.Common.Utils.Helper.IsGuid(eom.Mapping) && Guid.TryParse(eom.Mapping, out temp))
                            {
                                ICallVariable calVar = CallRecord.GetVariable(temp);
                                // GetOutput yields null when the result has no output whose ID
                                // equals the mapping's Output name; the variable is then left
                                // unchanged and a warning is logged.
                                ExecutionOutput? eo = GetOutput(eom, er);

                                if (eo != null)
                                {
                                    // The variable is updated through CallRecord by ID and then
                                    // read back through calVar for the log line, with CR/LF pairs
                                    // shown as '|' so the entry stays on one line.
                                    CallRecord.UpdateVariableData(Guid.Parse(eom.Mapping), eo.Value.Value);

                                    Logger.Log(Level.Info, token, " <{0}> - Successfully mapped output name [{1}] value [{2}] variable name [{3}]",
                                        GetType().Name, eom.Output, calVar.Data != null ? calVar.Data.ToString().Replace("\r\n", "|") : "NULL",
                                        calVar.DisplayName);
                                }
                                else
                                {
                                    Logger.Log(Level.Warn, token, " <{0}> - Failure mapping output name [{1}] was not found variable name is [{2}]",
                                       GetType().Name, eom.Output, calVar.DisplayName);
                                }
                            }
                            else
                            {
                                Logger.Log(Level.Error, token, " <{0}> - Failure Mapping  output name [{1}]  Variable was not found ID [{2}]",
                                       GetType().Name, eom.Output, eom.Mapping);
                            }
                        }
                    }
                    else
                    {
                        // Test mode never writes to CallRecord; it only logs what each output
                        // would map to, with NULL when the result lacks that output.
                        foreach (ExecutionOutputMapping eom in mappedOutputParams.Keys)
                        {
                            var result = GetOutput(eom, er);
                            Logger.Log(Level.Warn, token, "  -> (DEBUG MODE) Mapping ([{0}|{1}] =/=> {2})", eom.Output, result.HasValue ? result.Value.Value : "NULL", mappedOutputParams[eom].DisplayName);
                        }
                    }
                    Logger.Log(Level.Info, token, "<{0}> Output Mappings Complete", GetType().Name);
                }
            }
            catch (Exception ex)
            {
                // Any exception from mapping, execution or write-back ends up here with the call
                // record, and Execute returns whatever er held at that point.
                VwmLogWrapper.Log(ex, CallRecord);
            }

            return er;
        }

        /// <summary>
        /// Subclass hook that performs the actual run. The base throws, which Execute catches and
        /// logs before returning null.
        /// </summary>
        protected virtual ExecutionResult Execute_OVERRIDE(Dictionary<ExecutionInputParameter, object> inputParameters, bool waitForCompletion, Token token)
        {
            throw new NotImplementedException("Function not implemented for this Type");
        }

        protected void Execute_Log_InputParameters(Dictionary<ExecutionInputParameter, object> inputParams, Token token)
        {
            foreach (ExecutionInputParameter eip in inputParams.Keys)
            {
                // An empty Parameter name is logged as a positional argument and any other name as
                // a named parameter; a null name counts as named.
                if (eip.Parameter == string.Empty)
                    Logger.Log(Level.Info, token, " <{0}>  - Arg[{1}]", GetType().Name, ((inputParams[eip] != null) ? inputParams[eip].ToString() : "NULL"));
                else
                    Logger.Log(Level.Info, token, " <{0}>   - Param[{1}|{2}]", GetType().Name, eip.Parameter, ((inputParams[eip] != null) ? inputParams[eip].ToString() : "NULL"));
            }
        }

        protected void Execute_Log_OutputMappings(Dictionary<ExecutionOutputMapping, ICallVariable> outputMaps, Token token)
        {
            foreach (ExecutionOutputMapping eom in outputMaps.Keys)
            {
                // Logs each output name with the DisplayName of the call variable it resolved to
                // in this run.
                Logger.Log(Level.Info, token, " <{0}>  - OutputMapping Name {1} Variable Name  {2} ", GetType().Name, eom.Output, outputMaps[eom].DisplayName);
            }
        }
        #endregion

        #region Abstract process specific functions

        /// <summary>
        /// Generates a list of inputs that can be utilized by this process.
        /// </summary>
        /// <returns></returns>
        public virtual List<string> GetAvailableInputParameters()
        {
            // The base offers no inputs; subclasses that know their target's parameters override
            // this.
            List<string> ret = new List<string>();
            return ret;
        }

        /// <summary>
        /// Finds the result whose ID equals the mapping's Output, for example "ExitCode". With
        /// duplicate IDs the first one wins, and no match gives null.
        /// </summary>
        public virtual ExecutionOutput? GetOutput(ExecutionOutputMapping mapping, ExecutionResult resultSet)
        {
            if (resultSet.Results.Any(eo => eo.ID == mapping.Output))
            {
                return resultSet.Results.First(eo => eo.ID == mapping.Output);
            }
            return null;
        }

        /// <summary>
        /// Creates a list of output mappings, one for each output of the given result.
        /// </summary>
        /// <returns></returns>
        public virtual List<ExecutionOutputMapping> AutoGenerateOutputMappings(ExecutionResult source)
        {
            // Builds one mapping per result, in result order, each created from that output's ID
            // alone.
            List<ExecutionOutputMapping> ret = new List<ExecutionOutputMapping>();
            foreach (ExecutionOutput eo in source.Results)
                ret.Add(new ExecutionOutputMapping(eo.ID));
            return ret;
        }

        /// <summary>
        /// The base generates no input parameters and returns an empty list.
        /// </summary>
        public virtual List<ExecutionInputParameter> AutoGenerateInputParameters()
        {
            List<ExecutionInputParameter> ret = new List<ExecutionInputParameter>();

            return ret;
        }

        public virtual List<ExecutionOutput> AutoGenerateExpectedOutputs()
        {
            // Expected outputs are derived from the persisted mappings, one per mapping with an
            // empty value; with no persisted mappings the list is empty.
            List<ExecutionOutput> ret = new List<ExecutionOutput>();
            if(OutputMappings_Persisted != null)
            {
                foreach(ExecutionOutputMapping eom in OutputMappings_Persisted)
                {
                    ret.Add(new ExecutionOutput(eom.Output, string.Empty));
                }
            }
            return ret;
        }

        public virtual string GetOutputDescription(ExecutionOutput output)
        {
            // Only the ID "ExitCode" gets a spaced label; any other output is described by its own
            // ID.
            if (output.ID == "ExitCode") return "Exit Code";
            return output.ID;
        }



        #endregion



        /// <summary>
        /// Creates a base ExecuteProcess whatever the runtime type, unless a subclass overrides
        /// this. Setting Target only clears the new instance's already empty lists. The persisted
        /// arrays are copied into new arrays of equal length, or empty arrays when the source is
        /// null, so replacing an element in one instance's array leaves the other's intact. Live
        /// lists and CallRecord are not carried over.
        /// </summary>
        public virtual ExecuteProcess Clone()
        {
            ExecuteProcess ret = new ExecuteProcess();

            ret.Target = this.Target;

            int count = this.OutputMappings_Persisted == null ? 0 : this.OutputMappings_Persisted.Length;
            int count2 = this.InputParameters_Persisted == null ? 0 : this.InputParameters_Persisted.Length;

            ExecutionOutputMapping[] retOut = new ExecutionOutputMapping[count];
            ExecutionInputParameter[] retIn = new ExecutionInputParameter[count2];

            if (this.OutputMappings_Persisted != null)
                this.OutputMappings_Persisted.CopyTo(retOut, 0);

            if (this.InputParameters_Persisted != null)
                this.InputParameters_Persisted.CopyTo(retIn, 0);

            ret.OutputMappings_Persisted = retOut;
            ret.InputParameters_Persisted = retIn;

            return ret;
        }

        /// <summary>
        /// Returns DescriptionShort for every property name, including "DescriptionShort" itself.
        /// </summary>
        public string ConvertToPropertyText(string aPropertyName)
        {
            if (aPropertyName == "DescriptionShort")
            {
                return this.DescriptionShort;
            }
            return this.DescriptionShort;
        }
    }
}
