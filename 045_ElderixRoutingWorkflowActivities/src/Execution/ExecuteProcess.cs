/*
 * Runs a configured target with input parameters and headers, then copies named results back into
 * call variables held by a media record. The editable BindingLists are copied into the *_Persisted
 * collections by Persist or Persist_DesignTime, and LoadPersistedDataForDesignTime copies them
 * back. The public Execute reads only the persisted collections. It resolves values in test or
 * runtime mode, matches output mappings to variables, and calls the protected Execute overload
 * that subclasses provide. It then writes each matching output into its variable. Several members
 * throw NotImplementedException here, so a usable process type must override them.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using Helper = jaltaRen.Framework.Common.Utils.Helper;

namespace Elderix.Routing.Workflow.Activities.Execution
{
	[Serializable]
	public class ExecuteProcess : INotifyPropertyChanged, IPropertyField, IExecuteProcess
	{
		/// <summary>
		/// Editable output mappings, emptied whenever Target is set and by Persist.
		/// </summary>
		private BindingList<ExecutionOutputMapping> mOutputMappings = new BindingList<ExecutionOutputMapping>();
		/// <summary>
		/// Editable input parameters; they reach Execute only after they have been copied into
		/// InputParameters_Persisted.
		/// </summary>
		private BindingList<ExecutionInputParameter> mInputParameters = new BindingList<ExecutionInputParameter>();
		private BindingList<ExecutionInputParameter> mHeaders = new BindingList<ExecutionInputParameter>();
		/// <summary>
		/// Backing field for Target; assigning it directly skips the clearing and notifications
		/// done by the setter.
		/// </summary>
		protected object mTarget;

		public IMediaRecord MediaRecord { get; set; }

		public virtual string DescriptionShort => Resources.Process;

		public virtual string DescriptionLong => GetType().ToString();

		public virtual object Target
		{
			get
			{
				return mTarget;
			}
			set
			{
				try
				{
					mTarget = value;
					// Changing the target discards every editable parameter, header and mapping.
					// The persisted copies are left as they were.
					InputParameters.Clear();
					Headers.Clear();
					OutputMappings.Clear();
					NotifyPropertyChanged("Type");
					NotifyPropertyChanged("Target");
					NotifyPropertyChanged("TargetAsString");
					NotifyPropertyChanged("DescriptionShort");
					NotifyPropertyChanged("DescriptionLong");
					NotifyPropertyChanged("IsValid");
				}
				catch (Exception ex)
				{
					// Exceptions from clearing the lists or from PropertyChanged handlers are
					// logged and swallowed, so mTarget keeps the new value even when a later step
					// fails.
					Logger.Log(this, Level.Verbose, ex.Message);
				}
			}
		}

		/// <summary>
		/// Returns an empty string rather than null when no target is set.
		/// </summary>
		public virtual string TargetAsString
		{
			get
			{
				if (Target != null)
				{
					return Target.ToString();
				}
				return string.Empty;
			}
		}

		public virtual string DisplayCommandString => "[DisplayCommandString]";

		[System.ComponentModel.Browsable(false)]
		public BindingList<ExecutionInputParameter> InputParameters
		{
			get
			{
				return mInputParameters;
			}
			set
			{
				// Replacing the list does not attach RespondListChanged to the new instance; only
				// LoadPersistedDataForDesignTime subscribes to the list held at that moment.
				mInputParameters = value;
				NotifyPropertyChanged("InputParameters");
				NotifyPropertyChanged("DisplayCommandString");
			}
		}

		[System.ComponentModel.Browsable(false)]
		public BindingList<ExecutionInputParameter> Headers
		{
			get
			{
				return mHeaders;
			}
			set
			{
				mHeaders = value;
				NotifyPropertyChanged("Headers");
				NotifyPropertyChanged("DisplayCommandString");
			}
		}

		[System.ComponentModel.Browsable(false)]
		public BindingList<ExecutionOutputMapping> OutputMappings
		{
			get
			{
				return mOutputMappings;
			}
			set
			{
				mOutputMappings = value;
				NotifyPropertyChanged("OutputMappings");
			}
		}

		/// <summary>
		/// The base getter always throws, so a binding that reads IsValid after the Target setter
		/// raises its notification needs a subclass override.
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				throw new NotImplementedException("Not Implemented on Base Class");
			}
		}

		/// <summary>
		/// Persisted snapshot that the runtime Execute, Clone and AutoGenerateExpectedOutputs read;
		/// the editable OutputMappings list is not used by them.
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<ExecutionOutputMapping> OutputMappings_Persisted { get; set; }

		public System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter> InputParameters_Persisted { get; set; }

		public System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter> Headers_Persisted { get; set; }

		/// <summary>
		/// Execute checks Settings.Default.ShowLoggingOfParameters, not this property, when it
		/// decides whether to log parameters.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Browsable(false)]
		public bool ShowLoggingOfParameters { get; set; }

		/// <summary>
		/// Starting the snapshots as empty collections lets Execute and Clone enumerate them before
		/// any Persist call.
		/// </summary>
		public ExecuteProcess()
		{
			InputParameters_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>();
			Headers_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>();
			OutputMappings_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionOutputMapping>();
		}

		/// <summary>
		/// Raised by list changes on the subscribed input and header lists, so bound views refresh
		/// DisplayCommandString.
		/// </summary>
		private void RespondListChanged(object sender, ListChangedEventArgs e)
		{
			NotifyPropertyChanged("DisplayCommandString");
		}

		protected void NotifyPropertyChanged(string info)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// Hook for subclasses. Values are keyed by their parameter definitions, and timeout is in
		/// milliseconds.
		/// </summary>
		protected virtual ExecutionResult Execute(Dictionary<ExecutionInputParameter, object> inputParameters, Dictionary<ExecutionInputParameter, object> headers, bool waitForCompletion, Token token, IMediaRecord mediaRecord, double timeout)
		{
			throw new NotImplementedException("Function not implemented for this Type");
		}

		/// <summary>
		/// A parameter with an empty Parameter name is logged as a positional Arg, otherwise by
		/// name. A null value prints NULL instead of calling LogValue.
		/// </summary>
		protected void ExecuteLogInputParameters(Dictionary<ExecutionInputParameter, object> inputParams, Token token, IMediaRecord mediaRecord)
		{
			foreach (ExecutionInputParameter parameter in inputParams.Keys)
			{
				if (parameter.Parameter == string.Empty)
				{
					Logger.Log(Level.Verbose, token, " <{0}>  - Arg[{1}]", GetType().Name, inputParams[parameter] != null ? parameter.LogValue(mediaRecord) : "NULL");
				}
				else
				{
					Logger.Log(Level.Verbose, token, " <{0}>   - Param[{1}|{2}]", GetType().Name, parameter.Parameter, inputParams[parameter] != null ? parameter.LogValue(mediaRecord) : "NULL");
				}
			}
		}

		/// <summary>
		/// Each entry pairs an output name with the variable that will receive it; the variable's
		/// DisplayName is logged.
		/// </summary>
		protected void ExecuteLogOutputMappings(Dictionary<ExecutionOutputMapping, LittleCallVariable> outputMaps, Token token)
		{
			foreach (ExecutionOutputMapping mapping in outputMaps.Keys)
			{
				Logger.Log(Level.Verbose, token, " <{0}>  - OutputMapping Name {1} Variable Name  {2} ", GetType().Name, mapping.Output, outputMaps[mapping].DisplayName);
			}
		}

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public virtual void TrySetProcessTarget()
		{
			throw new NotImplementedException("Function not supported for this Type");
		}

		/// <summary>
		/// The snapshots copy only the item references, so the persisted and editable collections
		/// share the same parameter objects until the editable lists are cleared here.
		/// </summary>
		public virtual void Persist()
		{
			InputParameters_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>(InputParameters);
			Headers_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>(Headers);
			OutputMappings_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionOutputMapping>(OutputMappings);
			InputParameters.Clear();
			Headers.Clear();
			OutputMappings.Clear();
		}

		/// <summary>
		/// Same snapshot as Persist, but the editable lists keep their contents.
		/// </summary>
		public virtual void Persist_DesignTime()
		{
			InputParameters_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>(InputParameters);
			Headers_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>(Headers);
			OutputMappings_Persisted = new System.Collections.ObjectModel.ObservableCollection<ExecutionOutputMapping>(OutputMappings);
		}

		/// <summary>
		/// Rebuilds the editable lists from the snapshots; a null snapshot leaves its list empty.
		/// </summary>
		public virtual void LoadPersistedDataForDesignTime()
		{
			InputParameters.Clear();
			if (InputParameters_Persisted != null)
			{
				foreach (ExecutionInputParameter parameter in InputParameters_Persisted)
				{
					InputParameters.Add(parameter);
				}
			}
			// Removing before adding keeps exactly one subscription when this method runs more
			// than once. Output mappings get no subscription.
			mInputParameters.ListChanged -= RespondListChanged;
			mInputParameters.ListChanged += RespondListChanged;
			Headers.Clear();
			if (Headers_Persisted != null)
			{
				foreach (ExecutionInputParameter header in Headers_Persisted)
				{
					Headers.Add(header);
				}
			}
			mHeaders.ListChanged -= RespondListChanged;
			mHeaders.ListChanged += RespondListChanged;
			OutputMappings.Clear();
			if (OutputMappings_Persisted == null)
			{
				return;
			}
			foreach (ExecutionOutputMapping mapping in OutputMappings_Persisted)
			{
				OutputMappings.Add(mapping);
			}
		}

		/// <summary>
		/// Flow: resolve inputs and headers, resolve target variables for outputs, run the subclass
		/// Execute, then write matching outputs back.
		/// </summary>
		public ExecutionResult Execute(bool useTestValues, bool waitForCompletion, Token token, ExecuteActivity parent, IMediaRecord mediaRecord)
		{
			Dictionary<ExecutionInputParameter, object> inputValues = new Dictionary<ExecutionInputParameter, object>();
			Dictionary<ExecutionInputParameter, object> headerValues = new Dictionary<ExecutionInputParameter, object>();
			Dictionary<ExecutionOutputMapping, LittleCallVariable> outputVariables = new Dictionary<ExecutionOutputMapping, LittleCallVariable>();
			ExecutionResult executionResult = null;
			try
			{
				// Default of 20000 ms when there is no parent. With a parent, its ExecuteTimeout
				// is used instead; for example, 30 seconds becomes 30000.0.
				double timeout = 20000.0;
				if (parent != null)
				{
					TimeSpan executeTimeout = parent.ExecuteTimeout;
					timeout = executeTimeout.TotalMilliseconds;
					Logger.Log(Level.Verbose, token, "<{0}> Execute => Target[{1}], Timeout[{2}]", GetType().Name, DisplayCommandString, parent.ExecuteTimeout.TotalSeconds);
				}
				if (Settings.Default.ShowLoggingOfParameters)
				{
					Logger.Log(Level.Verbose, token, "<{0}> Execute => Input Parameters... ", GetType().Name);
				}
				// Dictionary.Add throws if the same parameter instance appears twice. The
				// exception is caught below, and the method returns null.
				foreach (ExecutionInputParameter inputParameter in InputParameters_Persisted)
				{
					inputValues.Add(inputParameter, useTestValues ? inputParameter.TestValue : inputParameter.GetRunTimeValue(mediaRecord, token));
				}
				foreach (ExecutionInputParameter header in Headers_Persisted)
				{
					headerValues.Add(header, useTestValues ? header.TestValue : header.GetRunTimeValue(mediaRecord, token));
				}
				if (Settings.Default.ShowLoggingOfParameters)
				{
					ExecuteLogInputParameters(inputValues, token, mediaRecord);
					ExecuteLogInputParameters(headerValues, token, mediaRecord);
				}
				if (Settings.Default.ShowLoggingOfParameters)
				{
					Logger.Log(Level.Verbose, token, "<{0}> Execute => Output Mappings... ", GetType().Name);
				}
				foreach (ExecutionOutputMapping outputMapping in OutputMappings_Persisted)
				{
					// In test mode the mapping supplies its own variable; a mapping without one is
					// skipped without logging.
					if (useTestValues)
					{
						LittleCallVariable mappedCallVariable = outputMapping.GetMappedCallVariable();
						if (mappedCallVariable != null)
						{
							outputVariables.Add(outputMapping, mappedCallVariable);
						}
						continue;
					}
					// At runtime, Mapping must parse as a Guid naming a variable in the media
					// record; otherwise the mapping is dropped and only logged.
					if (Guid.TryParse(outputMapping.Mapping, out var mappingId))
					{
						LittleCallVariable variable = mediaRecord.GetVariable(mappingId, skipRealtimeUpdate: false);
						if (variable != null)
						{
							outputVariables.Add(outputMapping, variable);
						}
						else if (Settings.Default.ShowLoggingOfParameters)
						{
							Logger.Log(Level.Verbose, token, "<{0}> OutputMapping[{1}] not set ", GetType().Name, outputMapping.Output);
						}
					}
					else if (Settings.Default.ShowLoggingOfParameters)
					{
						Logger.Log(Level.Verbose, token, "<{0}> OutputMapping[{1}] not set ", GetType().Name, outputMapping.Output);
					}
				}
				if (Settings.Default.ShowLoggingOfParameters)
				{
					ExecuteLogOutputMappings(outputVariables, token);
				}
				Logger.Log(Level.Verbose, token, "<{0}> Executing... | {1}  ", GetType().Name, DescriptionLong);
				executionResult = Execute(inputValues, headerValues, waitForCompletion, token, mediaRecord, timeout);
				Logger.Log(Level.Verbose, token, "<{0}> Execution Complete", GetType().Name);
				// Write-back runs when there is no parent, or when the boolean variable with this
				// fixed id reads false. With a parent and a true value, no outputs are mapped.
				if (parent == null || !mediaRecord.GetVariableData<bool>("afd090ca-cf54-4716-8639-05b88ad208dc"))
				{
					if (Settings.Default.ShowLoggingOfParameters)
					{
						Logger.Log(Level.Verbose, token, "<{0}> Performing Output Mappings... ", GetType().Name);
					}
					// The query is lazy, so GetOutput runs again for Count and for the loop. A
					// null executionResult makes GetOutput throw once any variable was resolved,
					// and the catch below handles it.
					IEnumerable<ExecutionOutputMapping> mappingsWithOutput = from map in outputVariables
						where GetOutput(map.Key, executionResult) != null
						select map.Key;
					if (mappingsWithOutput.Count() == 0)
					{
						Logger.Log(Level.Verbose, token, "<{0}> No output data to map", GetType().Name);
					}
					foreach (ExecutionOutputMapping item in mappingsWithOutput)
					{
						if (!useTestValues)
						{
							// Mapping is parsed again here because outputVariables only holds
							// variables, not their ids.
							if (Helper.IsGuid(item.Mapping) && Guid.TryParse(item.Mapping, out var variableId))
							{
								LittleCallVariable targetVariable = mediaRecord.GetVariable(variableId, skipRealtimeUpdate: false);
								ExecutionOutput? output = GetOutput(item, executionResult);
								if (output != null)
								{
									object value = output.Value.Value;
									// DateTime variables receive the parsed DateTime; a string
									// that does not parse is written unchanged.
									if (targetVariable.VariableType == VariableType.DateTime)
									{
										if (DateTime.TryParse(output.Value.Value, out var parsedDate))
										{
											value = parsedDate;
										}
									}
									else
									{
										// Follows chains of Guid values through the entity cache.
										// For example, "A" maps to device A's Data "B", which maps
										// to device B's Data "hello", and the result is "hello".
										// The loop stops at the first value that is not a Guid,
										// whose device or Data is null, or that was already seen,
										// keeping that Guid string.
										HashSet<Guid> visitedIds = new HashSet<Guid>();
										while (value != null && Helper.IsGuid(value.ToString()) && visitedIds.Add(new Guid(value.ToString())))
										{
											CallVariable device = mediaRecord.GetEntityCache().GetDevice<CallVariable>(new Guid(value.ToString()));
											if (device != null && device.Data != null)
											{
												value = device.Data.ToString();
												continue;
											}
											break;
										}
									}
									// The variable is updated through the media record by its id;
									// the targetVariable instance fetched above is then used only
									// for logging.
									mediaRecord.UpdateVariableData(Guid.Parse(item.Mapping), value ?? output.Value.Value);
									// Masked variables log MaskedData instead of Data. CRLF pairs
									// become "|" so each log entry stays on one line.
									object arg = ((targetVariable.MaskType != 0) ? ((object)targetVariable.MaskedData) : ((object)targetVariable.Data));
									Logger.Log(Level.Verbose, token, " <{0}> - Successfully mapped output parameter [{1}] with value [{2}] to variable [{3}]", GetType().Name, item.Output, arg != null ? arg.ToString().Replace("\r\n", "|") : "NULL", targetVariable.DisplayName);
								}
								else
								{
									Logger.Log(Level.Warning, token, " <{0}> - Failure mapping output parameter [{1}] - variable [{2}] was not found", GetType().Name, item.Output, targetVariable.DisplayName);
								}
							}
							else
							{
								Logger.Log(Level.Error, token, " <{0}> - Failure Mapping output name [{1}] - variable ID [{2}] is not a Guid", GetType().Name, item.Output, item.Mapping);
							}
						}
						else
						{
							// Test mode only logs what would be mapped; no variable is updated.
							ExecutionOutput? debugOutput = GetOutput(item, executionResult);
							Logger.Log(Level.Warning, token, "  -> (DEBUG MODE) Mapping ([{0}|{1}] =/=> {2})", item.Output, debugOutput == null ? "NULL" : debugOutput.Value.Value, outputVariables[item].DisplayName);
						}
					}
					if (Settings.Default.ShowLoggingOfParameters)
					{
						Logger.Log(Level.Verbose, token, "<{0}> Output Mappings Complete", GetType().Name);
					}
				}
			}
			catch (Exception ex)
			{
				// Every failure is logged through the wrapper. The return is null if the failure
				// came before the subclass Execute returned, otherwise that result even when
				// mapping failed.
				VwmLogWrapper.Log(this, token, ex, mediaRecord, true);
			}
			return executionResult;
		}

		public virtual List<string> GetAvailableInputParameters()
		{
			return new List<string>();
		}

		/// <summary>
		/// Returns the first result whose ID equals mapping.Output, or null. For example, with
		/// results "ExitCode" and "Out" and Output "Out", the "Out" entry is returned. Throws if
		/// resultSet is null.
		/// </summary>
		public virtual ExecutionOutput? GetOutput(ExecutionOutputMapping mapping, ExecutionResult resultSet)
		{
			if (resultSet.Results.Any((ExecutionOutput eo) => eo.ID == mapping.Output))
			{
				return resultSet.Results.First((ExecutionOutput eo) => eo.ID == mapping.Output);
			}
			return null;
		}

		/// <summary>
		/// One mapping per result, in result order, so duplicate IDs produce duplicate mappings.
		/// </summary>
		public virtual List<ExecutionOutputMapping> AutoGenerateOutputMappings(ExecutionResult source)
		{
			return (from eo in source.Results
				select new ExecutionOutputMapping(eo.ID)).ToList();
		}

		public virtual List<ExecutionInputParameter> AutoGenerateInputParameters()
		{
			return new List<ExecutionInputParameter>();
		}

		/// <summary>
		/// One expected output per persisted mapping, each with an empty value.
		/// </summary>
		public virtual List<ExecutionOutput> AutoGenerateExpectedOutputs()
		{
			List<ExecutionOutput> list = new List<ExecutionOutput>();
			if (OutputMappings_Persisted != null)
			{
				list.AddRange(OutputMappings_Persisted.Select((ExecutionOutputMapping map) => new ExecutionOutput(map.Output, string.Empty)));
			}
			return list;
		}

		/// <summary>
		/// Only the ID "ExitCode" gets a friendlier label; all other IDs are returned unchanged.
		/// </summary>
		public virtual string GetOutputDescription(ExecutionOutput output)
		{
			if (output.ID != "ExitCode")
			{
				return output.ID;
			}
			return "Exit Code";
		}

		/// <summary>
		/// The copy is always of the base type here, so subclasses that need their own type must
		/// override. Target is shared by reference, and each persisted item is cloned. The editable
		/// lists start empty.
		/// </summary>
		public virtual ExecuteProcess Clone()
		{
			ExecuteProcess executeProcess = new ExecuteProcess
			{
				Target = Target
			};
			System.Collections.ObjectModel.ObservableCollection<ExecutionOutputMapping> outputMappings = new System.Collections.ObjectModel.ObservableCollection<ExecutionOutputMapping>();
			System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter> inputParameters = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>();
			System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter> headers = new System.Collections.ObjectModel.ObservableCollection<ExecutionInputParameter>();
			foreach (ExecutionOutputMapping outputMapping in OutputMappings_Persisted)
			{
				outputMappings.Add((ExecutionOutputMapping)outputMapping.Clone());
			}
			foreach (ExecutionInputParameter inputParameter in InputParameters_Persisted)
			{
				inputParameters.Add((ExecutionInputParameter)inputParameter.Clone());
			}
			foreach (ExecutionInputParameter header in Headers_Persisted)
			{
				headers.Add((ExecutionInputParameter)header.Clone());
			}
			executeProcess.OutputMappings_Persisted = outputMappings;
			executeProcess.InputParameters_Persisted = inputParameters;
			executeProcess.Headers_Persisted = headers;
			return executeProcess;
		}

		/// <summary>
		/// The property name is ignored; every property shows the short description.
		/// </summary>
		public string ConvertToPropertyText(string aPropertyName)
		{
			return DescriptionShort;
		}

		/// <summary>
		/// Cancellation does nothing in the base type.
		/// </summary>
		public void Cancel()
		{
		}
	}
}
