/*
 * Directory entry kinds; Employee comes first, so its value is zero.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum DirectoryEntryType
    {
        Employee, Queue, DbContact, ElasticContact, ADUser, ADContact, ADGroup, Dummy, EndPoint, Extension
    }
}
