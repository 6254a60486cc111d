/*
 * Runs one record operation against a Dynamics CRM 2011 organization service. Update creates
 * records or overwrites them by matching on their name attribute, Delete removes records matching
 * all the given attribute values, and Retrieve returns the attributes of the first match as
 * key/value pairs. Each operation builds an MSCRMConfiguration from its connection arguments and
 * points the URI at the 2011 organization endpoint. It then opens an OrganizationServiceProxy for
 * the length of the call and runs one paged query. Attribute names, values and masked values
 * arrive as parallel lists, and only the masked values reach the log; errors are logged and
 * rethrown.
 */
namespace Elderix.Routing.Workflow.Activities.Execution
{
	using System;
	using System.Collections.Generic;
	using global::Microsoft.Crm.Services.Utility;
	using global::Microsoft.Xrm.Sdk;
	using global::Microsoft.Xrm.Sdk.Query;
	using Lg = jaltaRen.Framework.Common.Logging;

	public class Crm2011Search
	{
		/// <summary>
		/// Copies server, user name, password and domain onto a new configuration; each caller sets
		/// the version afterwards. orgURI must not be null, because ToString is called on it here,
		/// before the callers' try blocks.
		/// </summary>
		public static MSCRMConfiguration GetConfig(string domainName, Uri orgURI, string username, string password, string entityName)
		{

			MSCRMConfiguration cfg = new MSCRMConfiguration();

			cfg.MSCRMServer = orgURI.ToString();
			cfg.MSCRMUserName = username;
			cfg.MSCRMPassword = password;
			cfg.MSCRMDomain = domainName;
			return cfg;
		}

		/// <summary>
		/// Upserts by name: each record whose name equals the value paired with "name" gets every
		/// given attribute written onto it, or one new record is created when none match. The
		/// returned list is always empty.
		/// </summary>
		public static List<KeyValuePair<string, string>> Update(
			string domainName, Uri orgURI, string username, string password, string entityName, MSCRMVersion serverVersion,
			List<string> queryAttributes, List<string> queryValues, List<string> queryValuesMasked,
			Lg.Token loggingToken)
		{
			MSCRMConfiguration cfg = GetConfig(domainName, orgURI, username, password, entityName);
			List<KeyValuePair<string, string>> collected = new List<KeyValuePair<string, string>>();
			Entity returnResult = new Entity(entityName);

			try
			{
				if (loggingToken == null)
					loggingToken = new Lg.Token(typeof(Crm2011Search).ToString());

				// A URI whose path does not already end in the 2011 organization service path gets
				// that path appended, with trailing slashes trimmed and the query string kept. For
				// example, a path /org/ with query ?a=1 becomes
				// /org/XRMServices/2011/Organization.svc?a=1. The comparison is case-insensitive.
				if (orgURI != null && !orgURI.AbsolutePath.ToLower().TrimEnd('/').EndsWith("/xrmservices/2011/organization.svc"))
				{
					orgURI = new Uri(orgURI.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/XRMServices/2011/Organization.svc" + orgURI.Query);
				}
				Lg.Logger.Log(Lg.Level.Trace, loggingToken, String.Format("Crm2011Search->Update parameter  DomainName:{0} orgURI:{1} username:{2} entityName:{3} ServerType:{4}", domainName,
					 orgURI.ToString(), username, entityName, serverVersion));

				cfg.MSCRMVersion = serverVersion;
				// The proxy is disposed when the using block ends, so the service reference taken
				// from it is only usable inside this block.
				using (global::Microsoft.Xrm.Sdk.Client.OrganizationServiceProxy serviceProxy = new global::Microsoft.Xrm.Sdk.Client.OrganizationServiceProxy(orgURI, cfg.MSCRMDiscoveryService, cfg.ClientCredentials, cfg.DeviceCredentials))
				{


					// Only for CrmOnline is the SDK's ProxyTypesBehavior added to the endpoint;
					// other versions use the proxy as created.
					if (cfg.MSCRMVersion == global::Microsoft.Crm.Services.Utility.MSCRMVersion.CrmOnline)
					{
						serviceProxy.ServiceConfiguration.CurrentServiceEndpoint.Behaviors.Add(new global::Microsoft.Xrm.Sdk.Client.ProxyTypesBehavior());
					}


					IOrganizationService service = serviceProxy;

					//Check if records is already there
					QueryExpression query = new QueryExpression
					{
						EntityName = entityName,
						ColumnSet = new ColumnSet(),
						Criteria = new FilterExpression(),
						PageInfo = new PagingInfo()
						{
							Count = 1000,
							PageNumber = 1
						}
					};
					// All columns are requested and paging is fixed at page 1 with 1000 rows, so
					// at most the first 1000 matches are processed.
					query.ColumnSet.AllColumns = true;
					// Only the name attribute is searched on. If queryAttributes has no "name",
					// IndexOf returns -1 and the indexer throws, which is why IsValid in
					// ExecuteProcessCrm requires a name parameter for InsertUpdate.
					query.Criteria.AddFilter(global::Microsoft.Xrm.Sdk.Query.LogicalOperator.And).AddCondition("name", global::Microsoft.Xrm.Sdk.Query.ConditionOperator.Equal, queryValues[queryAttributes.IndexOf("name")]);



					EntityCollection search = service.RetrieveMultiple(query);

					if (search.Entities.Count > 0)
					{
						foreach (Entity e in search.Entities)
						{
							// Every named attribute, name included, is overwritten with its string
							// value on each match. For example, attributes [name, city] with
							// values [Acme, Oslo] set both fields on every record named Acme.
							for (int count = 0; count < queryAttributes.Count; count++)
							{
								e[queryAttributes[count]] = queryValues[count];
							}

							service.Update(e);
						}
					}
					else
					{
						Entity cr = new Entity(entityName);
						for (int count = 0; count < queryAttributes.Count; count++)
						{
							cr[queryAttributes[count]] = queryValues[count];
						}

						service.Create(cr);
					}
				}
			}
			catch (Exception e)
			{
				// The exception is logged without the token and rethrown;
				// ExecuteProcessCrm.Execute catches it into its result's exception list.
				Lg.Logger.Log(Lg.Level.Error, e.ToString());
				throw e;
			}

			return collected;

		}

		/// <summary>
		/// Deletes every record whose attributes equal all the given values, combined with AND,
		/// within the first page of up to 1000 results; when nothing matches, only an info message
		/// is logged. With an empty queryValues list the filter has no conditions, so the query
		/// matches the entity's records whatever their values. The returned list is always empty.
		/// </summary>
		public static List<KeyValuePair<string, string>> Delete(
			string domainName, Uri orgURI, string username, string password, string entityName, MSCRMVersion serverVersion,
			List<string> queryAttributes, List<string> queryValues, List<string> queryValuesMasked,
			Lg.Token loggingToken)
		{
			MSCRMConfiguration cfg = GetConfig(domainName, orgURI, username, password, entityName);
			List<KeyValuePair<string, string>> collected = new List<KeyValuePair<string, string>>();
			Entity returnResult = new Entity(entityName);

			try
			{
				if (loggingToken == null)
					loggingToken = new Lg.Token(typeof(Crm2011Search).ToString());

				if (orgURI != null && !orgURI.AbsolutePath.ToLower().TrimEnd('/').EndsWith("/xrmservices/2011/organization.svc"))
				{
					orgURI = new Uri(orgURI.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/XRMServices/2011/Organization.svc" + orgURI.Query);
				}
				Lg.Logger.Log(Lg.Level.Trace, loggingToken, String.Format("Crm2011Search->Delete parameter  DomainName:{0} orgURI:{1} username:{2} entityName:{3} ServerType:{4}", domainName,
					 orgURI.ToString(), username, entityName, serverVersion));

				cfg.MSCRMVersion = serverVersion;
				using (global::Microsoft.Xrm.Sdk.Client.OrganizationServiceProxy serviceProxy = new global::Microsoft.Xrm.Sdk.Client.OrganizationServiceProxy(orgURI, cfg.MSCRMDiscoveryService, cfg.ClientCredentials, cfg.DeviceCredentials))
				{


					if (cfg.MSCRMVersion == global::Microsoft.Crm.Services.Utility.MSCRMVersion.CrmOnline)
					{
						serviceProxy.ServiceConfiguration.CurrentServiceEndpoint.Behaviors.Add(new global::Microsoft.Xrm.Sdk.Client.ProxyTypesBehavior());
					}


					IOrganizationService service = serviceProxy;

					QueryExpression query = new QueryExpression
					{
						EntityName = entityName,
						ColumnSet = new ColumnSet(),
						Criteria = new FilterExpression(),
						PageInfo = new PagingInfo()
						{
							Count = 1000,
							PageNumber = 1
						}
					};
					query.ColumnSet.AllColumns = true;

					FilterExpression filter = query.Criteria.AddFilter(global::Microsoft.Xrm.Sdk.Query.LogicalOperator.And);
					// Conditions are built for each index of queryValues, so queryAttributes and
					// queryValuesMasked must hold at least as many entries. The masked value is
					// logged in place of the real one.
					for (int index = 0; index < queryValues.Count; index++)
					{
						filter.AddCondition(queryAttributes[index], global::Microsoft.Xrm.Sdk.Query.ConditionOperator.Equal, queryValues[index]);
						Lg.Logger.Log(Lg.Level.Verbose, loggingToken, String.Format("Crm2011Search->Delete adding condition  {0}-{1}", queryAttributes[index], queryValuesMasked[index]));


					}

					EntityCollection search = service.RetrieveMultiple(query);

					if (search.Entities.Count > 0)
					{
						foreach (Entity e in search.Entities)
						{
							// Each match is deleted by its own logical name and id, one service
							// call per record.
							service.Delete(e.LogicalName, e.Id);
						}
					}
					else
					{
						Lg.Logger.Log(Lg.Level.Info, loggingToken, "No results found");



					}
				}
			}
			catch (Exception e)
			{
				Lg.Logger.Log(Lg.Level.Error, e.ToString());
				throw e;
			}

			return collected;

		}

		/// <summary>
		/// Runs the same AND-of-equalities query as Delete, first page of up to 1000 records, but
		/// only reads. Its configuration is built inline with the same fields GetConfig sets. It
		/// returns one pair per attribute of the first matching record, or an empty list when
		/// nothing matches.
		/// </summary>
		public static List<KeyValuePair<string, string>> Retrieve(
			string domainName, Uri orgURI, string username, string password, string entityName, MSCRMVersion serverVersion,
			List<string> queryAttributes, List<string> queryValues, List<string> queryValuesMasked,
			Lg.Token loggingToken)
		{
			MSCRMConfiguration cfg = new MSCRMConfiguration();
			cfg.MSCRMServer = orgURI.ToString();
			cfg.MSCRMUserName = username;
			cfg.MSCRMPassword = password;
			cfg.MSCRMDomain = domainName;

			List<KeyValuePair<string, string>> collected = new List<KeyValuePair<string, string>>();
			Entity returnResult = new Entity(entityName);

			try
			{
				if (loggingToken == null)
					loggingToken = new Lg.Token(typeof(Crm2011Search).ToString());

				if (orgURI != null && !orgURI.AbsolutePath.ToLower().TrimEnd('/').EndsWith("/xrmservices/2011/organization.svc"))
				{
					orgURI = new Uri(orgURI.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/XRMServices/2011/Organization.svc" + orgURI.Query);
				}
				Lg.Logger.Log(Lg.Level.Trace, loggingToken, String.Format("Crm2011Search->Retrieve parameter  DomainName:{0} orgURI:{1} username:{2} entityName:{3} ServerType:{4}", domainName,
					 orgURI.ToString(), username, entityName, serverVersion));

				cfg.MSCRMVersion = serverVersion;
				using (global::Microsoft.Xrm.Sdk.Client.OrganizationServiceProxy serviceProxy = new global::Microsoft.Xrm.Sdk.Client.OrganizationServiceProxy(orgURI, cfg.MSCRMDiscoveryService, cfg.ClientCredentials, cfg.DeviceCredentials))
				{


					if (cfg.MSCRMVersion == global::Microsoft.Crm.Services.Utility.MSCRMVersion.CrmOnline)
					{
						serviceProxy.ServiceConfiguration.CurrentServiceEndpoint.Behaviors.Add(new global::Microsoft.Xrm.Sdk.Client.ProxyTypesBehavior());
					}


					IOrganizationService service = serviceProxy;

					QueryExpression query = new QueryExpression
					{
						EntityName = entityName,
						ColumnSet = new ColumnSet(),
						Criteria = new FilterExpression(),
						PageInfo = new PagingInfo()
						{
							Count = 1000,
							PageNumber = 1
						}
					};
					query.ColumnSet.AllColumns = true;
                    FilterExpression filter = query.Criteria.AddFilter(global::Microsoft.Xrm.Sdk.Query.LogicalOperator.And);
					for (int index = 0; index < queryValues.Count; index++)
					{
						filter.AddCondition(queryAttributes[index], global::Microsoft.Xrm.Sdk.Query.ConditionOperator.Equal, queryValues[index]);
						Lg.Logger.Log(Lg.Level.Verbose, loggingToken, String.Format("Crm2011Search->Retrieve adding condition  {0}-{1}", queryAttributes[index], queryValuesMasked[index]));


					}

					EntityCollection search = service.RetrieveMultiple(query);

					if (search.Entities.Count > 0)
					{
						string searchValue = string.Empty;
						// Only the first matching record is returned, one output per attribute
						// present on it. Lookups give their display name, option sets give their
						// integer value, money gives its amount, and everything else gives ToString().
						foreach (var attribute in search.Entities[0].Attributes)
						{
							searchValue = attribute.Value.ToString();
							if (attribute.Value is EntityReference)
								searchValue = ((EntityReference)attribute.Value).Name;
							else if (attribute.Value is OptionSetValue)
								searchValue = ((OptionSetValue)attribute.Value).Value.ToString();
							else if (attribute.Value is Money)
								searchValue = ((Money)attribute.Value).Value.ToString();

							collected.Add(new KeyValuePair<string, string>(attribute.Key, searchValue));
						}
					}
					else
					{
						Lg.Logger.Log(Lg.Level.Info, loggingToken, "No results found");



					}
				}
			}
			catch (Exception e)
			{
				Lg.Logger.Log(Lg.Level.Error, e.ToString());
				throw e;
			}

			return collected;

		}
	}
}
