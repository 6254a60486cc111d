using System.Collections.Generic;
using NJsonSchema;
using NSwag;
using NSwag.Generation.Processors;
using NSwag.Generation.Processors.Contexts;

namespace Elderix.DralelioConfig.App_Start
{
    /// <summary>
    /// Describes an upload action's body in the OpenAPI document: the action reads the multipart
    /// request content itself, so its signature shows no parameter for the file.
    /// </summary>
    public class FileUploadOperation : IOperationProcessor
    {
        public bool Process(OperationProcessorContext context)
        {
            var operation = context.OperationDescription.Operation;
            operation.Consumes = new List<string> { "multipart/form-data" };
            operation.Parameters.Add(new OpenApiParameter
            {
                Name = "file",
                Kind = OpenApiParameterKind.FormData,
                Type = JsonObjectType.File,
                IsRequired = true
            });
            return true;
        }
    }
}
