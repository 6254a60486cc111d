/*
 * Queries a CRM 2011 or CRM Online organization service for records of one entity that match all
 * given attribute values, and returns the attributes of the first match as name/value strings.
 * Retrieve normalizes the organization URI to the Organization.svc endpoint and opens an
 * OrganizationServiceProxy from the credentials held in an MSCRMConfiguration. It then builds an
 * AND-filtered QueryExpression and converts each attribute of the first returned record to text.
 * Any failure is logged and rethrown to the caller.
 */
namespace jaltaRen.Ivr.Workflow.Activities
{
    using Microsoft.Crm.Services.Utility;
    using Microsoft.Xrm.Sdk.Client;
    using Microsoft.Xrm.Sdk.Query;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections.Generic;
    using Microsoft.Xrm.Sdk;

    public class Crm2011Search
    {
        /// <summary>
        /// Query crm 2011 and return the properties of the first matching entity as name/value pairs
        /// </summary>
        public static List<KeyValuePair<string, string>> Retrieve(string domainName, Uri orgURI, string username, string password, string entityName, MSCRMVersion serverVersion, List<string> queryAttributes, List<string> queryValues,Token loggingToken)
        {
            
            MSCRMConfiguration serverConfig = new MSCRMConfiguration();
            serverConfig.MSCRMServer = orgURI.ToString();
            serverConfig.MSCRMUserName = username;
            serverConfig.MSCRMPassword = password;
            serverConfig.MSCRMDomain = domainName;
            List<KeyValuePair<string, string>> serialized = new List<KeyValuePair<string, string>>();
          

            Entity e = new Entity(entityName);

            try
            {
                // A missing logging token is replaced by one named after this class, so the log
                // calls below always have a token.
                if (loggingToken == null)
                {
                    loggingToken = new Token(typeof(Crm2011Search).ToString());
                }

                // A URI whose path does not already end in the organization service path gets that
                // path appended, keeping the query string; for example, path "/org" becomes
                // "/org/XRMServices/2011/Organization.svc". The check ignores case and a trailing
                // slash.
                if (orgURI != null && !orgURI.AbsolutePath.ToLower().TrimEnd('/').EndsWith("/xrmservices/2011/organization.svc"))
                {
                    orgURI = new Uri(orgURI.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/XRMServices/2011/Organization.svc" + orgURI.Query);
                }

                Logger.Log(Level.Information,loggingToken, string.Format("Crm2011Search->Retrieve parameter  DomainName:{0} orgURI:{1} username:{2} entityName:{3} ServerType:{4}",domainName,orgURI.ToString(),username,entityName,serverVersion));


                serverConfig.MSCRMVersion = serverVersion;
                using (OrganizationServiceProxy orgService = new OrganizationServiceProxy(orgURI, serverConfig.MSCRMDiscoveryService, serverConfig.ClientCredentials, serverConfig.DeviceCredentials))
                {
                    // Only CRM Online gets ProxyTypesBehavior, which lets the proxy return
                    // early-bound types.
                    if (serverConfig.MSCRMVersion == MSCRMVersion.CrmOnline)
                        orgService.ServiceConfiguration.CurrentServiceEndpoint.Behaviors.Add(new ProxyTypesBehavior());

                    #region "2011 QUERY BY ATTRIBUTE"

                    IOrganizationService service = (IOrganizationService)orgService;

                    QueryExpression query = new QueryExpression
                    {
                        EntityName = entityName,
                        ColumnSet = new ColumnSet(),
                        Criteria = new FilterExpression()
                    };
                    // AllColumns requests every attribute of the entity, so no column list has to
                    // be kept in step with the schema.
                    query.ColumnSet.AllColumns = true;

                    var filter1 = query.Criteria.AddFilter(LogicalOperator.And);

                    // Each condition pairs queryAttributes[i] with queryValues[i]. The loop runs
                    // by the value count, so queryAttributes must have at least as many entries.
                    // With no values the filter stays empty and every record of the entity
                    // matches.
                    for (int i = 0; i < queryValues.Count; i++)
                    {
                        filter1.AddCondition(queryAttributes[i], ConditionOperator.Equal, queryValues[i]);
                        Logger.Log(Level.Information, loggingToken, string.Format("Crm2011Search->Retrieve adding condition  {0}-{1}", queryAttributes[i], queryValues[i]));
                    }

                    var entities = service.RetrieveMultiple(query).Entities;

                    if (entities.Count > 0)
                    {
                        string value = string.Empty;
                        // Only the first record is used, and its attributes are emitted in the
                        // order the SDK returns them.
                        foreach (var attr in entities[0].Attributes)
                        {
                            // Lookups are reported by their display name, option sets by their
                            // integer value and money by its amount; every other type uses ToString.
                            value = attr.Value.ToString();
                            if (attr.Value is EntityReference)
                            {
                                value = (attr.Value as EntityReference).Name;
                            }
                            else if (attr.Value is OptionSetValue)
                            {
                                value = (attr.Value as OptionSetValue).Value.ToString();
                            }
                            else if (attr.Value is Money)
                            {
                                value = (attr.Value as Money).Value.ToString();
                            }

                            Logger.Log(Level.Information, loggingToken, string.Format("Crm2011Search->Retrieve Property Name:{0} Value:{1}", attr.Key, value));
                            serialized.Add(new KeyValuePair<string, string>(attr.Key, value));
                        }
                    }
                    else
                    {
                        // With no match, serialized stays empty and the caller receives a list
                        // with no pairs.
                        Logger.Log(Level.Warning, loggingToken, "No results found");
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here before it is rethrown, because the caller only
                // collects it into its result.
                Logger.Log(Level.Error, ex.ToString());
                throw ex;
                //this is handled in the caller function
            }

            return serialized;

        }
    }
}
