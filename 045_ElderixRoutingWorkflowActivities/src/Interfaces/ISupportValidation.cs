using System.Activities;
using System.Activities.Validation;
using System.Reflection;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// An activity that adds its own validation errors and warnings while its metadata is cached.
    /// </summary>
    public interface ISupportValidation
    {
        ValidationError CacheError(NativeActivityMetadata metaData, string message);
        ValidationError CacheError(NativeActivityMetadata metaData, PropertyInfo sourceProperty, string message);
        ValidationError CacheWarning(NativeActivityMetadata metaData, string message);
        ValidationError CacheWarning(NativeActivityMetadata metaData, PropertyInfo sourceProperty, string message);
    }
}
