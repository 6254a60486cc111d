using Csla;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Controllers;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using NSwag.Annotations;
using Ninject;
using jaltaRen.Application.Data;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using System.Web.Http.Description;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// This API is compliant with OData V4 http://www.odata.org/ guidelines (http://www.odata.org/documentation/odata-v4).  
    /// OData features can be found here http://docs.oasis-open.org/odata/odata-data-aggregation-ext/v4.0/odata-data-aggregation-ext-v4.0.html.  
    /// </summary>
    public partial class EmployeeController : BaseConfigApiController
    {
        //This method creates a new Voice Agent and associates them with the newly created employee.
        private void CreateVoiceAgent(List<Agent> agents, EmployeeModel newItem, jaltaRen.Configuration.BusinessObjects.Employee user)
        {
            MediaServerBase voiceMediaServer = null;

            //if a media server was passed in, make sure it is valid
            if (newItem.VoiceMediaServerNameOrId != null)
            {
                voiceMediaServer = MediaServerBase.GetByID(new Guid(newItem.VoiceMediaServerNameOrId));
                
            }
            else
            {
                //look up first valid media server of type Voice for the Employee
                voiceMediaServer = new MediaServerCollection().Load().Where(ms => ms.IsHistorical == false && mVoiceNodeTypes.Contains(ms.MediaServerType)).FirstOrDefault();
                if (voiceMediaServer == null)
                {
                    throw new Exception(string.Format("A media server with the requested type: Voice does not exist"));
                }
            }

            if (voiceMediaServer == null)
            {
                throw new Exception(string.Format("Voice media server with 'Id: {0}' could not be resovled.", newItem.VoiceMediaServerNameOrId));
            }

            var workLoads = new WorkLoadCollection().Load().OfType<WorkLoad>().ToList();
            var workLoad = workLoads.FirstOrDefault(wl => wl.IsDefault == true);

            if (workLoad == null)
            {
                // The workload is always null here, so the message always shows an empty Id.
                throw new Exception(string.Format("Voice employees must be associated with a Workload. Workload with 'Id: {0}' could not be resolved", workLoad?.ID));
            }

            var agent = jaltaRen.Configuration.BusinessObjects.Entity<Agent>.New();
            agent.MediaServerRefId = voiceMediaServer.ID;
            agent.IsOffboardVoice = voiceMediaServer.MediaServerType == NodeTypes.ICP3300Sip;

            if (agent.IsOffboardVoice)
            {
                agent.Reporting = user.Reporting;
            }

            // On a SIP 3300 the employee's LineURI falls back to the reporting number, and the CoR
            // and CoS defaults below are not applied.
            if (voiceMediaServer.MediaServerType == NodeTypes.ICP3300Sip && string.IsNullOrEmpty(user.LineURI))
            {
                user.LineURI = user.Reporting;
            }
            else
            {
                // On a plain 3300 an existing LineURI takes precedence over the reporting number
                // for the agent.
                if (voiceMediaServer.MediaServerType == NodeTypes.ICP3300 && !string.IsNullOrEmpty(user.LineURI))
                {
                    agent.Reporting = user.LineURI;
                }
                else
                {
                    agent.Reporting = user.Reporting;
                }

                if (MediaServerCollection.ElderixNodeTypes.Contains(voiceMediaServer.MediaServerType))
                {
                    agent.CorRefID = GetDefaultCoR(voiceMediaServer);
                    // The CoS depends on IsExternalHotDeskUserEnabled of a freshly created agent,
                    // so the value at creation time decides between the external hot-desk default
                    // and the ordinary default.
                    agent.CosRefID = GetDefaultCoS(voiceMediaServer, agent.IsExternalHotDeskUserEnabled);
                }
            }

            if (voiceMediaServer.MediaServerType == NodeTypes.ICP3300Sip && string.IsNullOrEmpty(user.SIPAddress))
            {
                user.SIPAddress = string.Format("sip:{0}@{1}", user.LineURI.ToLower().Replace("tel:", ""), voiceMediaServer.IPAddress.Trim());
            }


            if (voiceMediaServer.MediaServerType == NodeTypes.ICP3300 )
            {
                //ONLY IF NOT ICP3300 Sip and the 3300 is hot desing enabled, the automatically set the IsHotDeskingEnabled to true
                var icp3300 = voiceMediaServer as ICP3300MediaServer;
                if (icp3300 != null && icp3300.HasACDHotDesking)
                {
                    agent.IsHotDesking = true;
                }
            }

            //This is a delta model, and if we go from IP phone to soft phone,
            //the sip URI wouldn't be here and it wouldnt save
            //so we are checking to see if the extensions are empty
            //we now have an explicit endpoint in the UI, try to make less assumptions
            //also we /would/ have the SIP endpoint here, except that the behavior was chnaged to fix a previous defect
            //The not empty relates to that defect:  if their was already a sip endpoint, we shouldn't add another one.
            if (MediaServerCollection.SIPNodeTypes.Contains(voiceMediaServer.MediaServerType) && !agent.IsOffboardVoice && !user.AssignedExtensions.Any())
            {
                var extension = jaltaRen.Configuration.BusinessObjects.Entity<Extension>.New();
                extension.Name = user.Name;
                extension.Reporting = user.Reporting;
                extension.MediaServerRefId = voiceMediaServer.ID;
                user.AssignExtensions(extension);
            }

            agents.Add(agent);

            // Every voice agent assignment moves the employee onto the default workload.
            user.WorkLoadID = new Guid(workLoad.ID.ToString());
        }//CreateVoiceAgent

        private static Guid GetDefaultCoR(MediaServerBase mediaServer)
        {
            // The direct cast throws for any media server that is not an ICP3300MediaServer, so
            // callers must pass only such servers.
            var icp = (ICP3300MediaServer)mediaServer;
            // An empty Guid is returned when no option is marked as default.
            var defaultCoRId = new Guid();
            
            if (icp != null)
            {
                var defaultCor = icp.GetCorOptionsCollection().FirstOrDefault(cor => cor.Default == true);
                
                if (defaultCor != null)
                {
                    defaultCoRId = defaultCor.ID;
                }
            }
            return defaultCoRId;
        }

        private static Guid GetDefaultCoS(MediaServerBase mediaServer, bool isExternalHotDeskEnabled)
        {
            var icp = (ICP3300MediaServer)mediaServer;
            var defaultCosId = new Guid();
            
            if (icp != null)
            {
                // The external hot-desk default is used only when external hot desking is enabled.
                var lDefaultType = isExternalHotDeskEnabled ? CosDefaultType.ExternalHotDeskUser : CosDefaultType.Default;
                var defaultCos = icp.GetCosOptionsCollection().FirstOrDefault(cos => cos.DefaultType == lDefaultType);

                if (defaultCos != null)
                {
                    defaultCosId = defaultCos.ID;
                }
            }
            return defaultCosId;
        }

        //This method sets voice agents as historical
        private void SetVoiceAgentAsHistorical(EmployeeModel selectedItem, jaltaRen.Configuration.BusinessObjects.Employee user)
        {
            MediaServerBase mediaServer = null;

            //if a media server was passed in, make sure it is valid
            if (selectedItem.VoiceMediaServerNameOrId != null)
            {

                mediaServer = MediaServerBase.GetByID(new Guid(selectedItem.VoiceMediaServerNameOrId));

            }
            //if no media server id is given, automatically return the first non historic media sercer
            else
            {
                
                //look up first valid media server of type Elderix Node for the Employee
                mediaServer = new MediaServerCollection().Load().Where(ms => ms.IsHistorical == false && mVoiceNodeTypes.Contains(ms.MediaServerType)).FirstOrDefault();
                if (mediaServer == null)
                {
                    throw new Exception(string.Format("A media server with the requested type: Voice does not exist"));
                }
            }

            if (mediaServer == null)
            {
                throw new Exception(string.Format("Voice media server with 'Id: {0}' could not be resovled.", selectedItem.VoiceMediaServerNameOrId));
            }

            //Set agents as historical
            user.AssignedAgents.Where(agent => agent.MediaServerType == mediaServer.MediaServerType).ForEach(a =>
            {
                a.IsActive = false;
                a.IsRealTime = false;
            });
        }//SetVoiceAgentAsHistorical

        //populate the Agent Object with the right properties for the Multimedia types (Email, SMS, and OpenMedia)
        private void CreateMultiMediaAgent(List<Agent> agents, EmployeeModel newItem, jaltaRen.Configuration.BusinessObjects.Employee user, string type)
        {
            NodeTypes nodeType;
            // This load happens before the server lookup, so it runs even when the method later
            // throws.
            var workLoads = new WorkLoadCollection().Load().OfType<WorkLoad>().ToList();
            var workLoad = workLoads.FirstOrDefault(wl => wl.IsDefault == true);

            if (workLoad == null)
            {
                throw new Exception(string.Format("Employees of 'Type: {0}' must be associated with a Workload. No default Workload could be resolved", type));
            }

            switch (type)
            {
                case cEmail:
                    nodeType = NodeTypes.Email;
                    break;
                case cSms:
                    nodeType = NodeTypes.SMS;
                    break;
                case cOpenMedia:
                    nodeType = NodeTypes.OpenMedia;
                    break;
                // Any type other than email, SMS or open media maps to chat.
                default:
                    nodeType = NodeTypes.Chat;
                    break;
            }

            // The first non-historical server of the requested type is used.
            var mediaServer = new MediaServerCollection().Where(MediaServerBase.Properties.MediaServerType, nodeType).Load().Where(ms => ms.IsHistorical == false).FirstOrDefault();
            if (mediaServer == null)
            {
                throw new Exception(string.Format("A media server with the requested 'Type: {0}' does not exist", type));
            }

            var agent = jaltaRen.Configuration.BusinessObjects.Entity<Agent>.New();
            agent.MediaServerRefId = mediaServer.ID;
            agent.Reporting = user.Reporting;
            agents.Add(agent);

            // The default workload was checked for null above, as in the voice path.
            user.WorkLoadID = new Guid(workLoad.ID.ToString());
        }

        //This method sets multimedia agents as historical
        private void SetMultiMediaAgentAsHistorical(jaltaRen.Configuration.BusinessObjects.Employee user, string type)
        {
            NodeTypes nodeType;

            switch (type)
            {
                case cEmail:
                    nodeType = NodeTypes.Email;
                    break;
                case cSms:
                    nodeType = NodeTypes.SMS;
                    break;
                case cOpenMedia:
                    nodeType = NodeTypes.OpenMedia;
                    break;
                default:
                    nodeType = NodeTypes.Chat;
                    break;
            }

            var mediaServer = new MediaServerCollection().Where(MediaServerBase.Properties.MediaServerType, nodeType).Load().FirstOrDefault();
            if (mediaServer == null)
            {
                throw new Exception(string.Format("A media server with the requested 'Type: {0}' does not exist", type));
            }

            // As with voice, agents are matched by server type, so all agents of that media type
            // are deactivated.
            user.AssignedAgents.Where(agent => agent.MediaServerType == mediaServer.MediaServerType).ForEach(a =>
            {
                a.IsRealTime = false;
                a.IsActive = false;
            });
        }

        /// <summary>
        /// Returns true only when real time is explicitly on and at least one of SMS, chat, email
        /// or open media is explicitly enabled. Unset flags count as false.
        /// </summary>
        private bool UpdateLicense(EmployeeModel model)
        {
            if (model.IsRealTime.HasValue)
            {
                if (model.IsRealTime.Value)
                {
                    if (!model.IsEnabledForSMS.HasValue || !model.IsEnabledForSMS.Value)
                        if (!model.IsEnabledForChat.HasValue || !model.IsEnabledForChat.Value)
                            if (!model.IsEnabledForEmail.HasValue || !model.IsEnabledForEmail.Value)
                                if (model.IsEnabledForOpenMedia.HasValue)
                                    return model.IsEnabledForOpenMedia.Value;
                                else
                                    return false;
                    return true;
                }
            }
            return false;
        }

        private ResourceCollection GetAllEmployees()
        {
            var searchOptions = GetODataQueryOptions<EmployeeModel>(Request);
            var searchQuery = searchOptions.SearchQuery();

            //Do a single query instead of N
            //to check if the employe assigned to one or more agents.
            var agColl = new AgentCollection().Load();

            EmployeeCollection employeeCollection;
            if (searchQuery != null)
            {
                // A "+" in the search text is read as a space, and the text is lower-cased before
                // a contains match against first name, last name, reporting number or email
                // address.
                var queryStr = searchQuery.SearchClause.ToLowerInvariant().Replace("+", " ");

                employeeCollection = new EmployeeCollection()
                    .Where(Employee.Properties.FirstName, queryStr, CriteriaOperator.Contains, CombinationOperator.Or)
                    .Where(Employee.Properties.LastName, queryStr, CriteriaOperator.Contains, CombinationOperator.Or)
                    .Where(Employee.Properties.Reporting, queryStr, CriteriaOperator.Contains, CombinationOperator.Or)
                    .Where(Employee.Properties.EmailAddress, queryStr, CriteriaOperator.Contains, CombinationOperator.Or)
                    .Load();
            }
            else
            {
                employeeCollection = new EmployeeCollection().Load();
            }

            var employees = employeeCollection.OfType<jaltaRen.Configuration.BusinessObjects.Employee>().ToList().Select(item =>
            {
                // Matching agents by EmployeeRefId scans every agent for each employee, so this
                // costs employees times agents.
                var employeeAgs = agColl.Where(agn => agn.EmployeeRefId == item.ID).AsEnumerable();
                var employeeModel = ToEmployeeModel(item, employeeAgs);
                AddLinks(Request, employeeModel);
                return employeeModel;
            }).ToList();

            var resourceCollection = new ResourceCollection();
            resourceCollection.AddEmbeddedResource("items", employees);

            if (searchOptions.SelectExpand != null)
            {
                // Add new expand properties here.  The userModel should allow for setting and getting the value.
                var allowedExpands = new string[] { "busyreasoncodes", "accountcodes", "agents", "conversations", "agentgroups", "queues", "agentgrouppresence" };
                // Only the listed expand names are accepted, nested at most two levels deep.
                searchOptions.ValidateExpandOptions(allowedExpands, 2);

                var employeesWithExpandedLinks = resourceCollection.GetItems<EmployeeModel>().ToList();
                employeesWithExpandedLinks.ForEach(r => { ExpandLinks(searchOptions, r); });

                // The expanded models replace the embedded "items" resource added above.
                resourceCollection.AddEmbeddedResource("items", employeesWithExpandedLinks);
            }
            return resourceCollection;
        }
    }//EmployeeController
}//Elderix.DralelioConfig.Controllers
