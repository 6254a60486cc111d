/*
 * Lists the nested queue field names for id, reporting and name, each with a Queues_ prefix.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum NestedQueuePropertyName
    {
        Queues_Id,
        Queues_Reporting,
        Queues_Name
    }
}
