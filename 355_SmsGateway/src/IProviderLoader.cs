/*
 * Contracts for reading a provider folder into maps keyed by name, and for exposing a set of
 * types.
 */
using System;
using System.Collections.Generic;
using Sms.Common.Helpers;

namespace Sms.Gateway
{
    public interface IProviderLoader
    {
        Dictionary<string, ProviderAndProperties> GetProviderTypeList(string providerFolderPath);
        Dictionary<string, Type> GetAutoMapperList(string providerFolderPath);
    }

    public interface IServiceTypeProvider
    {
        IEnumerable<Type> Types { get; }
    }
}
