using System.Collections.Generic;
using System.ComponentModel;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Execution
{
    /// <summary>
    /// A process that an Execute activity runs (program, script, web service, query, CRM call):
    /// its target, the input parameters and headers it is given, and how its outputs map to variables.
    /// </summary>
    public interface IExecuteProcess : INotifyPropertyChanged
    {
        string DescriptionShort { get; }
        string DescriptionLong { get; }
        object Target { get; set; }
        string TargetAsString { get; }
        string DisplayCommandString { get; }
        BindingList<ExecutionInputParameter> InputParameters { get; }
        BindingList<ExecutionInputParameter> Headers { get; }
        BindingList<ExecutionOutputMapping> OutputMappings { get; }
        bool IsValid { get; }

        void TrySetProcessTarget();
        void Persist();
        void Persist_DesignTime();
        void LoadPersistedDataForDesignTime();
        ExecutionResult Execute(bool useTestValues, bool waitForCompletion, Token token, ExecuteActivity parent, IMediaRecord mediaRecord);
        List<string> GetAvailableInputParameters();
        ExecutionOutput? GetOutput(ExecutionOutputMapping mapping, ExecutionResult resultSet);
        List<ExecutionOutputMapping> AutoGenerateOutputMappings(ExecutionResult source);
        List<ExecutionInputParameter> AutoGenerateInputParameters();
        List<ExecutionOutput> AutoGenerateExpectedOutputs();
        string GetOutputDescription(ExecutionOutput output);
        ExecuteProcess Clone();
    }
}
