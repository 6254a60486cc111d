using System.IO;
using System.Linq;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.Xml;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Workflow.Caching
{
    /// <summary>
    /// Creates the workflow instance of a stored workflow (a subroutine) from the latest markup
    /// (.xoml) in its compiled folder, with the values handed to its root.
    /// </summary>
    public class WorkflowInstanceProvider : WorkflowRuntimeService
    {
        /// <summary>
        /// The created instance, not started; null when the workflow has no markup.
        /// </summary>
        public WorkflowInstance FetchWorkflowInstanceSync(WorkflowInstanceParametersEntity parameters)
        {
            FileInfo markup = WorkflowEntity<Subroutine>.GetFiles(parameters.Workflow.GetCompiledDirectory(), "*.xoml").FirstOrDefault();
            if (markup == null)
            {
                return null;
            }

            using (XmlReader reader = XmlReader.Create(markup.FullName))
            {
                return Runtime.CreateWorkflow(reader, null, parameters.Parameters);
            }
        }
    }
}
