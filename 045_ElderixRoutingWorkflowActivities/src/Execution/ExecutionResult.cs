using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.Routing.Workflow.Activities.Execution
{
    /// <summary>
    /// Holds the outcome of one process run; the lists are stored as given, not copied, so callers
    /// share them.
    /// </summary>
    [Serializable]
    public class ExecutionResult
    {
        private readonly ExecuteProcess mProcess;
        private readonly List<ExecutionOutput> mResults;
        private readonly List<Exception> mErrors;

        public ExecuteProcess Process { get { return mProcess; } }
        public List<ExecutionOutput> Results { get { return mResults; } }
        public List<Exception> Errors { get { return mErrors; } }
        /// <summary>
        /// A null error list counts as no errors, so this is safe to call when errors were never
        /// collected.
        /// </summary>
        public bool HasErrors { get { return (mErrors != null && mErrors.Count > 0); } }


        public ExecutionResult(ExecuteProcess process, List<ExecutionOutput> results, List<Exception> errors)
        {
            mProcess = process;
            mResults = results;
            mErrors = errors;
        }

        /// <summary>
        /// Pairs each output with the process's description of it, in result order; a null value is
        /// reported as an empty string, but a null result list throws.
        /// </summary>
        public List<KeyValuePair<string, string>> ReportOutputValues()
        {
            List<KeyValuePair<string, string>> report = new List<KeyValuePair<string, string>>();
            foreach (ExecutionOutput output in mResults)
            {
                report.Add
                (
                    new KeyValuePair<string, string>(
                        mProcess.GetOutputDescription(output),
                        output.Value ?? string.Empty)
                );
            }


            return report;
        }

        /// <summary>
        /// Report output mappings which allow easy setting of CallVariable or UserNote.
        /// </summary>
        /// <returns></returns>
        public List<KeyValuePair<string, string>> ReportOutputMappings()
        {
            List<KeyValuePair<string, string>> report = new List<KeyValuePair<string, string>>();

            // One entry per mapping, in mapping order; every Mapping must parse as a Guid or
            // Guid.Parse throws before any lookup.
            foreach (ExecutionOutputMapping map in mProcess.OutputMappings)
            {                
                // Check if map is callvariable.
                if (LookUpManager.CallVariableAll.Contains(Guid.Parse(map.Mapping)))
                {
                    // The key is the display name of the first call variable whose ID matches the
                    // mapping.
                    report.Add
                    (
                        new KeyValuePair<string, string>
                        (
                            LookUpManager.CallVariableAll.First<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>(cv => cv.ID == Guid.Parse(map.Mapping)).DisplayName,
                            mProcess.GetOutput(map, this).Value.Value ?? string.Empty
                        )
                    );
                }
                else
                {
                    // Assume map is usernote.
                    report.Add
                    (
                        new KeyValuePair<string, string>
                        (
                            "<<NULL>>",
                            mProcess.GetOutput(map, this).Value.Value ?? string.Empty
                        )
                    );
                }
            }

            return report;
        }

        /// <summary>
        /// Lets designer serialization rebuild a result by calling the three-argument constructor
        /// with the current property values.
        /// </summary>
        internal class ExecutionResultConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
            /// <returns>Returns true if this converter can perform the conversion; otherwise, false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the given object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">A CultureInfo object. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The Type to convert the value parameter to.</param>
            /// <returns>The converted value.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // The constructor lookup must match the constructor's parameter types exactly, or
                // ci is null; keep the two in step.
                if (destinationType == typeof(InstanceDescriptor))
                {
                    // Pass values to constructor.
                    ConstructorInfo ci = typeof(ExecutionResult).GetConstructor(new Type[] { typeof(ExecuteProcess), typeof(List<ExecutionOutput>), typeof(List<Exception>) });
                    ExecutionResult executionResult = (ExecutionResult)value;
                    return new InstanceDescriptor(ci, new object[] { executionResult.Process, executionResult.Results, executionResult.Errors });
                }

                // Use the base converter for all other type conversions.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
