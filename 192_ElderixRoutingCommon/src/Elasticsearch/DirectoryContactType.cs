/*
 * Lists directory contact kinds; ADUser is 0, the default value.
 */
namespace Elderix.Routing.Common.Elasticsearch
{
    public enum DirectoryContactType
    {
        ADUser,
        ADContact,
        ADGroup
    }
}
