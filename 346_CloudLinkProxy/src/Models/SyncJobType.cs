/*
 * Two job kinds with implicit values: Update is 0, Delete is 1.
 */
namespace CloudLinkProxy.Models;

public enum SyncJobType
{
    Update,
    Delete
}
