// Sms.Common attributes that mark provider classes for 355's ProviderLoader, written from their
// callers (the first commit does not hold the Sms.Common library).
using System;

namespace Sms.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ProviderAttribute : Attribute
    {
        public ProviderAttribute(string providerType, bool debugOnly = false)
        {
            ProviderType = providerType;
            DebugOnly = debugOnly;
        }

        public string ProviderType { get; }
        public bool DebugOnly { get; }
    }

    /// <summary>Marks a connection class; the provider name is the key of the configuration's ProviderTypeName.</summary>
    public class SmsConnectionAttribute : ProviderAttribute
    {
        public SmsConnectionAttribute(string providerType, bool debugOnly = false) : base(providerType, debugOnly) { }
    }

    /// <summary>Marks a helper class that SmsConnectionFactory injects into a connection's marked properties.</summary>
    public class SmsConnectionInjectableClassAttribute : ProviderAttribute
    {
        public SmsConnectionInjectableClassAttribute(string providerType) : base(providerType) { }
    }

    /// <summary>Marks a provider's IAutoMapperMapping class.</summary>
    public class AutoMapperAttribute : ProviderAttribute
    {
        public AutoMapperAttribute(string providerType) : base(providerType) { }
    }

    /// <summary>Marks a connection property that SmsConnectionFactory fills with an injectable class.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SmsConnectionInjectedProperty : Attribute
    {
    }
}

namespace Sms.Common.AutoMapper
{
    /// <summary>A provider's mappings, registered once by SmsConnectionFactory.RegisterAutoMapperMappings.</summary>
    public interface IAutoMapperMapping
    {
        void RegisterMappings();
    }
}
