// Stand-in for the Dynamics CRM 4.0 SDK (Microsoft.Crm.Sdk, Microsoft.Crm.SdkTypeProxy). CRM is a
// server and is not rebuilt: this is a plain stand-in. The request, response and entity types carry
// the members that the callers use; CrmService and MetadataService are web-service proxies whose
// Execute fails with the WebException that a proxy raises when no server answers at Url.
using System;
using System.Net;
using System.Web.Services.Protocols;
using Microsoft.Crm.Sdk.Metadata;
using Microsoft.Crm.Sdk.Query;

namespace Microsoft.Crm.Sdk
{
    public class CrmAuthenticationToken
    {
        public int AuthenticationType { get; set; }
        public string OrganizationName { get; set; }
        public Guid CallerId { get; set; }
    }

    public abstract class BusinessEntity { }

    public class BusinessEntityCollection
    {
        public string EntityName { get; set; }
        public BusinessEntity[] BusinessEntities { get; set; } = new BusinessEntity[0];
    }

    public abstract class Property
    {
        public string Name { get; set; }
    }

    public class DynamicEntity : BusinessEntity
    {
        public string Name { get; set; }
        public Property[] Properties { get; set; } = new Property[0];
    }

    public abstract class Request { }
    public abstract class Response { }
}

namespace Microsoft.Crm.Sdk.Query
{
    public abstract class ColumnSetBase { }
    public class AllColumns : ColumnSetBase { }

    public abstract class QueryBase
    {
        public ColumnSetBase ColumnSet { get; set; }
        public string EntityName { get; set; }
    }

    public class QueryByAttribute : QueryBase
    {
        public string[] Attributes { get; set; }
        public object[] Values { get; set; }
    }
}

namespace Microsoft.Crm.Sdk.Metadata
{
    public enum EntityItems { EntityOnly, IncludeAttributes, IncludeRelationships, All }

    public class AttributeMetadata
    {
        public string LogicalName { get; set; }
    }

    public class EntityMetadata
    {
        public string LogicalName { get; set; }
        public AttributeMetadata[] Attributes { get; set; } = new AttributeMetadata[0];
    }
}

namespace Microsoft.Crm.SdkTypeProxy
{
    using Microsoft.Crm.Sdk;

    /// <summary>The entity names that the stand-in's server would know.</summary>
    public enum EntityName { account, activitypointer, contact, incident, lead, opportunity, phonecall, queue, systemuser, team }

    public class RetrieveMultipleRequest : Request
    {
        public QueryBase Query { get; set; }
        public bool ReturnDynamicEntities { get; set; }
    }

    public class RetrieveMultipleResponse : Response
    {
        public BusinessEntityCollection BusinessEntityCollection { get; set; }
    }

    /// <summary>Web-service proxy of the CRM server: no server answers, so Execute fails as a proxy does.</summary>
    public class CrmService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue { get; set; }

        public Response Execute(Request request) => throw NoServer(Url);

        internal static WebException NoServer(string url) =>
            new WebException("Unable to connect to the remote server " + url, WebExceptionStatus.ConnectFailure);
    }
}

namespace Microsoft.Crm.SdkTypeProxy.Metadata
{
    using Microsoft.Crm.Sdk;

    public abstract class MetadataServiceRequest { }
    public abstract class MetadataServiceResponse { }

    public class RetrieveEntityRequest : MetadataServiceRequest
    {
        public string LogicalName { get; set; }
        public bool RetrieveAsIfPublished { get; set; }
        public EntityItems EntityItems { get; set; }
    }

    public class RetrieveEntityResponse : MetadataServiceResponse
    {
        public EntityMetadata EntityMetadata { get; set; }
    }

    /// <summary>Web-service proxy of the CRM metadata service: fails as CrmService does.</summary>
    public class MetadataService : SoapHttpClientProtocol
    {
        public CrmAuthenticationToken CrmAuthenticationTokenValue { get; set; }

        public MetadataServiceResponse Execute(MetadataServiceRequest request) => throw CrmService.NoServer(Url);
    }
}
