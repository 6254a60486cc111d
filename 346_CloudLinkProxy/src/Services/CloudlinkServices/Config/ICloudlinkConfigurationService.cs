/*
 * Declares one synchronous accessor that returns the CloudLinkParams object.
 */
using JalreNo;
using CloudLinkProxy.Models;
using Newtonsoft.Json;
using System.Collections.Concurrent;
namespace CloudLinkProxy.Services.CloudlinkServices.Config
{
    public interface ICloudlinkConfigurationService
    {
        CloudLinkParams GetCloudLinkParams();
    }
}
