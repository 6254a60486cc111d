/*
 * An IService that lists the workflow ids it manages and updates an existing workflow by id.
 */
using CloudLinkProxy.Services.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IWorkflowManagerService : IService
    {
        List<string> ManagedWorkflowIds { get; }

        Task UpdateExistingWorkflow(string workflowId);
    }

}
