using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Outcome of one execution: outputs, errors, and a deferred function that works out the return
    /// code.
    /// </summary>
    [Serializable]
    public class ExecutionResult
    {
        /// <summary>
        /// The original command sent for execution
        /// </summary>
        private ExecuteProcess m_Process;
        public ExecuteProcess Process { get { return m_Process; } }

        /// <summary>
        /// The results of the command execution
        /// </summary>
        private List<ExecutionOutput> m_Results;
        public List<ExecutionOutput> Results { get { return m_Results; } }

        /// <summary>
        /// Function to determine whether the command was successful
        /// also used for interrogating Failure reasons
        /// </summary>
        private Func<ExecutionResult, eActivityReturns> f_GetReturnCode;
        /// <summary>
        /// Evaluated on every read, so it reflects the errors present at that moment.
        /// </summary>
        public eActivityReturns ReturnCode { get { return f_GetReturnCode(this); } }

        /// <summary>
        /// Errors occured during execution
        /// </summary>
        private List<Exception> m_Errors;
        public List<Exception> Errors { get { return m_Errors; } }
        /// <summary>
        /// A null or empty error list both count as success.
        /// </summary>
        public bool HasErrors { get { return m_Errors != null && m_Errors.Count != 0; } }

        public ExecutionResult(ExecuteProcess process, List<ExecutionOutput> results, List<Exception> errors, Func<ExecutionResult, eActivityReturns> getReturnCode)
        {
            m_Process = process;
            m_Results = results;
            m_Errors = errors;
            f_GetReturnCode = getReturnCode;
        }

        #region Methods

        /// <summary>
        /// Takes the commands outputs and presents them in a key pair format
        /// with keys being the `Output Desctiption` and value the output data
        /// </summary>
        /// <returns></returns>
        public List<KeyValuePair<string, string>> ReportOutputValues()
        {
            var retVal = new List<KeyValuePair<string, string>>();
            foreach (var output in m_Results)
            {
                // A null output value is reported as an empty string.
                retVal.Add(new KeyValuePair<string,string>(m_Process.GetOutputDescription(output), (output.Value != null) ? output.Value.ToString() : string.Empty));
            }
            return retVal;
        }

        /// <summary>
        /// Takes the commands Output Mappings and presents them in a key pair format
        /// with keys being the `Mapped Call Variable Name` and value the output mapping data
        /// </summary>
        /// <returns></returns>
        public List<KeyValuePair<string, string>> ReportOutputMappings()
        {
            var retVal = new List<KeyValuePair<string, string>>();
            foreach (var map in m_Process.OutputMappings)
            {
                // Guid.Parse throws when a Mapping is not a GUID, for example an empty mapping
                // from the one-argument constructor.
                if (global::jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll.Contains(Guid.Parse(map.Mapping)))
                {
                    var variable = global::jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll.First<global::jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>(cv => cv.ID == Guid.Parse(map.Mapping));
                    retVal.Add(new KeyValuePair<string, string>(variable.DisplayName, m_Process.GetOutput(map, this).Value.Value ?? string.Empty));
                }
                else
                {
                    // An unknown variable is reported under the label "<<NULL>>", with its value
                    // kept.
                    retVal.Add(new KeyValuePair<string, string>("<<NULL>>", m_Process.GetOutput(map, this).Value.Value ?? string.Empty));
                }
            }
            return retVal;
        }



        #endregion
    }


    /// <summary>
    /// A named output value. A default instance has a null ID and value.
    /// </summary>
    [Serializable]
    public struct ExecutionOutput
    {
        private string m_ID;
        public string ID { get { return m_ID; } }

        private string m_value;
        public string Value { get { return m_value; } }

        public ExecutionOutput(string id, string value)
        {
            m_ID = id;
            m_value = value;
        }
    }
}
