/*
 * Queries a CRM 2007 organization for records of one entity whose attributes equal the given
 * values, and flattens them into a sorted list of name/value string pairs. Retrieve sets up a data
 * service and a metadata service that share one authentication token and one set of credentials,
 * and derives the metadata endpoint with GetMetadataServiceUrl. It then runs the attribute query,
 * fetches the entity's attribute metadata, and hands both results to GetFromattedResults. The
 * formatter seeds one entry per metadata attribute, so every attribute of the entity appears in
 * the output even when no record sets it.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
    using Microsoft.Crm.Sdk;
    using Microsoft.Crm.Sdk.Metadata;
    using Microsoft.Crm.Sdk.Query;
    using Microsoft.Crm.SdkTypeProxy;
    using Microsoft.Crm.SdkTypeProxy.Metadata;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    public class Crm2007Search
    {
        /// <summary>
        /// Query crm 2007 and return the properties of the matching entities as name/value pairs
        /// </summary>
        public static List<KeyValuePair<string, string>> Retrieve(string domainName,string username, string password, string orgName, string url, string entityName, List<string> queryAttributes, List<string> queryValues,Token token)
        {
            RetrieveMultipleResponse response;
            EntityMetadata metaData;
            try
            {
                //create authentication token
                CrmAuthenticationToken token2 = new CrmAuthenticationToken();
                token2.AuthenticationType = 0;
                token2.OrganizationName = orgName;
                //create the crm service with inbuilt authentication
                CrmService crmService = new CrmService();
                crmService.Url = url;
                crmService.CrmAuthenticationTokenValue = token2;
                // The data call and the metadata call both use the supplied user, so the two calls
                // run as the same account.
                crmService.Credentials = new System.Net.NetworkCredential(username, password, domainName);

                MetadataService metaDataService = new MetadataService();
                metaDataService.Url = GetMetadataServiceUrl(url);
                metaDataService.CrmAuthenticationTokenValue = token2;
                metaDataService.Credentials = crmService.Credentials;
                metaDataService.PreAuthenticate = true;
                //setup Query
                QueryByAttribute queryByAttribute = new QueryByAttribute();
                queryByAttribute.ColumnSet = new AllColumns();
                queryByAttribute.EntityName = entityName;
                // Attributes and values are matched by position, and the query returns records
                // where every listed attribute equals its paired value.
                queryByAttribute.Attributes = queryAttributes.ToArray();
                queryByAttribute.Values = queryValues.ToArray();
                // Retrieve the entities.
                RetrieveMultipleRequest retrieve = new RetrieveMultipleRequest();
                retrieve.Query = queryByAttribute;
                // Dynamic entities are requested because the formatter reads only DynamicEntity
                // instances and skips any other type.
                retrieve.ReturnDynamicEntities = true;
                response = (RetrieveMultipleResponse)crmService.Execute(retrieve);

                RetrieveEntityRequest metaRequest = new RetrieveEntityRequest();
                metaRequest.LogicalName = entityName;
                metaRequest.RetrieveAsIfPublished = false;
                // IncludeAttributes is needed because the formatter seeds its output from
                // metaData.Attributes.
                metaRequest.EntityItems = EntityItems.IncludeAttributes;

                metaData = ((RetrieveEntityResponse)metaDataService.Execute(metaRequest)).EntityMetadata;

            }
            catch (Exception execption)
            {
                throw execption;
            }

            List<KeyValuePair<string, string>> serialized;
            serialized = GetFromattedResults(response, metaData,token);

            return serialized;

        }
        /// <summary>
        /// Build metadata service URL from crm 2007 URL
        /// </summary>
        private static string GetMetadataServiceUrl(string serviceUrl)
        {
            // The URL is split on '/' and its final segment is replaced, so "a/b/CrmService.asmx"
            // gives tokens [a, b, CrmService.asmx], then [a, b, MetadataService.asmx], and is
            // rejoined as "a/b/MetadataService.asmx"; any query string on that last segment is
            // dropped with it.
            string[] tokens = serviceUrl.Split('/');
            tokens[tokens.Length - 1] = "MetadataService.asmx";
            StringBuilder urlBuilder = new StringBuilder();
            tokens.ToList().ForEach(t =>
            {
                urlBuilder.Append(t);

                // A slash goes after every token except those equal to the last one, so the result
                // has no trailing slash.
                if (t != tokens.Last())
                {
                    urlBuilder.Append('/');
                }
            });
            return urlBuilder.ToString();
        }
        /// <summary>
        /// Get a "humanized" query set
        /// </summary>
        private static List<KeyValuePair<string, string>> GetFromattedResults(RetrieveMultipleResponse results, EntityMetadata metaData, Token token)
        {
            // Keys are attribute logical names, and a null value means no returned record set that
            // attribute.
            Dictionary<string, string> formatted = new Dictionary<string, string>();
            //populate dict with null for every attribute of the entity
            metaData.Attributes.ToList().ForEach(att =>
            {
                formatted.Add(att.LogicalName, null);
            });

            // Records are processed in response order and all write into the same dictionary, so
            // with several matches each key keeps the value from the last record that carries it.
            results.BusinessEntityCollection.BusinessEntities.OfType<DynamicEntity>().ToList().ForEach(entity =>
                {
                    entity.Properties.ToList().ForEach(property =>
                    {
                        // Property classes differ per attribute kind, so the wrapped value is read
                        // by reflection through a public Value property.
                        object propVal = property.GetType().GetProperty("Value").GetValue(property, null);
                        // A value object that exposes a 'name' property is reported by that name;
                        // otherwise one that exposes 'Value' is unwrapped to it; anything else is
                        // reported through ToString.
                        if (propVal != null && propVal.GetType().GetProperty("name") != null)
                        {
                            propVal = propVal.GetType().GetProperty("name").GetValue(propVal, null);
                        }
                        else if (propVal != null && propVal.GetType().GetProperty("Value") != null)
                        {
                            propVal = propVal.GetType().GetProperty("Value").GetValue(propVal, null);
                        

                        }
                        // The indexer adds the key when the metadata did not list it, so every
                        // returned property appears in the output.
                        formatted[property.Name] = (propVal != null) ? propVal.ToString() : null;
                        Logger.Log(Level.Information, token, "CrmSearch->Retrieve Property [{0}|{1}]", property.Name,
                            (formatted[property.Name] != null) ? formatted[property.Name] : "NULL");

                    });
                });
            // Sorting by key makes the output order independent of metadata and property order.
            return formatted.OrderBy(kvp => kvp.Key).ToList();
        }
    }
}
