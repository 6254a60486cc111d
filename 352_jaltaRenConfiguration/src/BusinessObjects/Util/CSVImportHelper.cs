/*
 * Adjusts a contact-center queue's configuration after a CSV import, mostly by rewriting its
 * in-queue routing workflow, which is stored as an XML string. Every workflow edit parses a fresh
 * XmlDocument from the queue's stored workflow string, changes it, then serializes it back with
 * GetXML, so each later step sees the edits of the earlier ones. CSVConfigureForImport is the
 * entry point: it checks that a Path queue has members, then configures members, the
 * transfer-unavailable destination and the business-hour schedule conditions, in that order. Voice
 * and Path queues keep their agent groups as queue members and skip the XML edits.
 */
using Csla;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Extension methods over QueueBase; the only state they share is the queue's in-queue workflow
    /// entity, which the first workflow access loads or generates and stores on the queue.
    /// </summary>
    public static class CSVImportHelper
    {
        /// <summary>
        /// Runs the import steps in order; any exception thrown by a step leaves the edits made by
        /// earlier steps on the queue.
        /// </summary>
        public static void CSVConfigureForImport(this QueueBase queue)
        {
            // A Path queue with no CSV agent groups and no existing member IDs would end up with
            // no members, so the import is stopped with a logged warning.
            if (queue.QueueType.Equals(QueueType.Path) && queue.CSVAgentGroupMembers.Count.Equals(0) && queue.MemberIds.Count <= 0)
            {
                var reason = "CSV Import: A path must have at least one member associated. This path does not appear to have new or existing members associated. Import is unable to complete.";
                Logger.Log(Level.Warning, reason);
                throw new Exception(reason);
            }
            queue.CSVConfigureImportedMembers();
            queue.CSVConfigureImportedTransferUnavailablePoint();
            queue.CSVConfigureImportedBusinessHourToSchedule();
        }
        /// <summary>
        /// For Email queues only, deletes every element whose ID attribute matches one of
        /// AutoResponseWorkflowIds, then writes the changed XML back to the queue.
        /// </summary>
        private static void RemoveEmailAutoResponse(this QueueBase queue)
        {
            if (queue.QueueType.Equals(QueueType.Email))
            {
                XmlDocument doc = queue.GetInqueueWorkflow();

                doc.SelectNodes("//*").OfType<XmlElement>().Where(e => e.HasAttribute("ID") && AutoResponseWorkflowIds.Contains(e.Attributes["ID"].Value)).ToList().ForEach(ar => ar.ParentNode.RemoveChild(ar));

                queue.InqueueRoutingWorkflowEntity.WorkflowData = GetXML(doc);
            }
        }
        /// <summary>
        /// Applies the CSV agent groups to the queue. Voice and Path queues replace their member
        /// list. Other queue types get one cloned Offer to Agent Group activity per group, placed
        /// where the existing ones were. With no CSV groups, only a new queue is changed: its
        /// existing Offer to Agent Group activities and its email auto-response are removed.
        /// </summary>
        public static void CSVConfigureImportedMembers(this QueueBase queue)
        {
            if (queue.CSVAgentGroupMembers != null && queue.CSVAgentGroupMembers.Count > 0)
            {
                // These queue types get a default agent greeting workflow and a default voice
                // media workflow when none is set yet. Existing workflows are kept.
                if (queue.QueueType.Equals(QueueType.Path) || queue.QueueType.Equals(QueueType.OpenMedia) || queue.QueueType.Equals(QueueType.HoldCallback))
                {
                    if (queue.AgentWorkflow == null)
                        queue.AgentWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow.AgentGreetingWorkflow, queue.Name);

                    if (queue.MediaWorkflow == null)
                    {
                        queue.MediaWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow.VoiceQueueMediaWorkflow, queue.Name);


                        if (queue.QueueType.Equals(QueueType.HoldCallback))
                        {
                            // On HoldCallback queues, validation is switched off on the newly
                            // created default media workflow only.
                            queue.MediaWorkflow.EnableValidationRule = false;
                        }

                    }
                }

                queue.LoadMembers();
                // For Voice and Path queues the values of this map are the current member IDs. For
                // other types each key is an activity ID and each value is the agent group that
                // activity offers to.
                var queueOTAGList = queue.CSVImportGetOfferToAgentGroup();
                AgentGroupCollection agentGroupList = queue.CSVAgentGroupMembers;

                //if not elderix, then the existing queue is a queue
                // type with new agent groups, but no existing otag members.
                if (!queue.IsElderixQueueType() && !queue.HasInqueueAnsweringAgentGroups())
                {
                    var reason = "CSV Import: The import file contains Offer to Agent Group activities but the existing queue does not have any existing activities of this type. Import is unable to determine where to insert the Offer to Agent Group activities.";
                    Logger.Log(Level.Warning, reason);
                    throw new Exception(reason);

                }

                // Voice and Path queues: every current member is removed by its ID, and the CSV
                // groups are then added in file order with 1-based positions. For example, three
                // groups get AnswerByPosition 1, 2 and 3.
                if (queue.IsElderixQueueType())
                {
                    queueOTAGList.Values.ForEach(keyValue => queue.Members.Remove(AgentGroup.GetByID(keyValue)));

                    int i = 1;
                    foreach (AgentGroup item in agentGroupList)
                    {
                        QueueMember newQueueMember = Entity<QueueMember>.New();
                        newQueueMember.QueueRefId = queue.ID;
                        newQueueMember.QueueMediaServerRefId = queue.MediaServerRefId;
                        newQueueMember.AnswerByPosition = i++;
                        newQueueMember.MemberRefId = item.ID;
                        newQueueMember.MemberMediaServerRefId = item.MediaServerRefId;

                        queue.Members.Add(newQueueMember);
                    }
                }
                else
                {
                    //Enforce that when OTAG's have been added, that the auto-response will not be included.
                    //ACTION 75248 - Remove the Email Auto Response before adding any new inqueue activities.
                    queue.RemoveEmailAutoResponse();


                    XmlDocument inqueueWorkflow = queue.GetInqueueWorkflow();
                    List<XmlElement> inqueueAnsweringAgentGroupActivities = inqueueWorkflow.SelectNodes("//*").OfType<XmlElement>().Where(e => e.HasAttribute("AnsweringAgentGroup")).ToList();
                    // The first Offer to Agent Group activity in document order serves as the
                    // template for every new activity, and its place marks where the new ones are
                    // inserted.
                    XmlElement templateInqueueAnsweringAgentGroup = inqueueAnsweringAgentGroupActivities.FirstOrDefault();
                    List<XmlElement> otags = new List<XmlElement>();

                    foreach (AgentGroup ag in agentGroupList)
                    {
                        // Here AnswerByPosition is the 0-based index in the CSV list, unlike the
                        // 1-based numbering in the Voice and Path branch.
                        queue.Members.Add(new QueueMember(ag.ID, queue.ID) { AnswerByPosition = agentGroupList.IndexOf(ag) });
                        // Each clone gets fresh activity, SystemName and bookmark IDs, so the
                        // copies do not clash with each other or with the template.
                        XmlElement element = XamlSafeClone(templateInqueueAnsweringAgentGroup) as XmlElement;
                        element.Attributes["AnsweringAgentGroup"].Value = ag.ID.ToString();

                        //last item in list.
                        if (agentGroupList.IndexOf(ag) == agentGroupList.Count - 1)
                        {
                            element.Attributes["DoNotAllowOverflow"].Value = true.ToString();
                            element.Attributes["OverflowTime"].Value = "00:00:00";
                        }
                        else
                        {
                            element.Attributes["DoNotAllowOverflow"].Value = false.ToString();
                        }

                        otags.Add(element);
                    }

                    if (otags.Count > 0)
                    {
                        XmlElement otagParent = templateInqueueAnsweringAgentGroup.ParentNode as XmlElement;
                        var children = otagParent.ChildNodes.OfType<XmlElement>().ToList();

                        // Position of the template among the parent's element children, taken
                        // before any activity is removed.
                        int otagIndex = children.IndexOf(templateInqueueAnsweringAgentGroup);

                        // All existing Offer to Agent Group activities are detached from the
                        // parent and dropped from the working list. Only the new clones take their
                        // place.
                        inqueueAnsweringAgentGroupActivities.ForEach(child => { otagParent.RemoveChild(child); children.Remove(child); });
                        otags.Reverse();
                        // Inserting the reversed list at one fixed index restores CSV order. With
                        // children [Start, T, X] and new [G1, G2]: T is removed, G2 is inserted at
                        // 1, then G1 at 1, giving [Start, G1, G2, X].
                        otags.ForEach(member => children.Insert(otagIndex, member));
                        // AppendChild moves a node that is already attached to the end, so
                        // appending the whole working list in order rebuilds the parent's children
                        // in the new sequence.
                        children.ForEach(c => otagParent.AppendChild(c));

                        queue.InqueueRoutingWorkflowEntity.WorkflowData = GetXML(inqueueWorkflow);
                    }

                }
                // After the edits, validation is turned on for the in-queue workflow and the
                // queue's error and warning flags are cleared.
                queue.EnableInqueueValidation();
            }
            else
            {
                // Prior to ACTION 70664, if an email queue was imported without changes to the existing OTAG structure, they newly added AutoResponse can be present in the data and the OTAG will not exist in the CSV. The question left unanswered was: do we need to
                // account for force adding the OTAG so that the AutoResponse is always favored over an OTAG implementation, even with an ESP integration present (assuming the queue is still volatile) - in this case, the AutoResponse will never fire.
                // With the resolution of ACTION 73059, the OTAG will be favored, and there will be no implementation of a AutoResponse in queue config moving forward.
                // Remove all references to auto-response then reverse any errors the generation logic will throw.
                if (queue.IsNew)
                {
                    // Each key is passed as the ID of the activity to remove;
                    // RemoveOfferToAgentGroup ignores keys that match no activity.
                    foreach (var otag in queue.CSVImportGetOfferToAgentGroup())
                    {
                        queue.RemoveOfferToAgentGroup(otag.Key);
                    }

                    queue.RemoveEmailAutoResponse();
                }
            }
        }

        /// <summary>
        /// Deep-copies a workflow activity and gives every copied element a new ID, SystemName and
        /// BookmarkID. A TargetActivity link that points at a bookmark inside the copy is moved to
        /// that bookmark's new ID. Each ID and BookmarkID must parse as a Guid, and each such
        /// element must have exactly one child element whose name ends in Bookmark.
        /// </summary>
        private static XmlNode XamlSafeClone(XmlNode node)
        {
            /*
             * This app enforces unique GUID identifiers within activities used in an Advance Connect view, which is what we have here.
             * To duplicate a node, you need to generate a new identifier.
             * This function will clone a user passed node and look up all attributes that have the qualifier of "ID"
             * with the corresponding LocalName node's LocalName. (i.e <Setting ID="123456"> appends with LocalName of .Setting) 
             */

            XmlNode cloneNode = node.CloneNode(true);

            //Determine which attributes are GUIDs and append with LocalName
            var xamlGuidNodes = cloneNode.SelectNodes("//*").OfType<XmlElement>().Where(e => e.HasAttribute("ID")).ToList();
            // The clone itself is added to the list, so its own ID is renewed together with the
            // IDs of the elements the query returns.
            xamlGuidNodes.Add(cloneNode as XmlElement);
            // Maps each old ID or BookmarkID to its replacement. Add throws if the same old value
            // appears twice within the clone.
            Dictionary<Guid, Guid> guidLookup = new Dictionary<Guid, Guid>();

            foreach (var element in xamlGuidNodes)
            {
                Guid temp = new Guid(element.Attributes["ID"].Value);

                guidLookup.Add(temp, Guid.NewGuid());

                element.Attributes["ID"].Value = guidLookup[temp].ToString();
                //replace the systemName
                element.Attributes["SystemName"].Value = string.Format("{0}{1}", element.LocalName, Guid.NewGuid().ToString());

                //set the Bookmark
                XmlNode bookmark = element.ChildNodes.OfType<XmlElement>().Where(n => n.LocalName.EndsWith("Bookmark")).Single().FirstChild;

                Guid bcID = new Guid(bookmark.Attributes["BookmarkID"].Value);
                guidLookup.Add(bcID, Guid.NewGuid());

                bookmark.Attributes["BookmarkID"].Value = guidLookup[bcID].ToString();
            }

            //Ensure we enumerate only the parent nodes
            foreach (var element in xamlGuidNodes)
            {
                if (element.ChildNodes.OfType<XmlElement>().Any(n => n.LocalName.EndsWith("TargetActivity")))
                {
                    XmlNode targetActivity = element.ChildNodes.OfType<XmlElement>().Where(n => n.LocalName.EndsWith("TargetActivity")).Single().FirstChild;
                    Guid targetActivityBcId = new Guid(targetActivity.Attributes["BookmarkID"].Value);

                    // Only bookmarks that were renumbered inside the clone are remapped. A target
                    // outside the clone keeps its original BookmarkID.
                    if (guidLookup.ContainsKey(targetActivityBcId))
                        targetActivity.Attributes["BookmarkID"].Value = guidLookup[targetActivityBcId].ToString();
                }
            }


            return cloneNode;
        }
        /// <summary>
        /// For non-Voice, non-Path queues, turns each day-of-week schedule condition into a
        /// reference to the queue's business hours schedule and deletes every other kind of
        /// schedule condition. The workflow is written back even when no such condition exists.
        /// </summary>
        public static void CSVConfigureImportedBusinessHourToSchedule(this QueueBase queue)
        {
            if (queue.IsElderixQueueType())
                return;

            XmlDocument inqueueWorkflow = queue.GetInqueueWorkflow();

            //SELECT ALL ACTIVITE W/ CONDITIONSCHEDULEMEMBER NODE TYPE
            var inqueueConditionScheduleMemberActivities = inqueueWorkflow
                .SelectNodes("//*")
                .OfType<XmlElement>()
                .Where(e => e.LocalName == "ConditionScheduleMember")
                .ToList();

            //VALID ACTIVITIES FOUND, APPLY CONDITION
            if (inqueueConditionScheduleMemberActivities != null)
            {
                foreach (var activity in inqueueConditionScheduleMemberActivities)
                {
                    // Each ConditionScheduleMember element is expected to carry a
                    // ScheduleMemberType attribute.
                    if (activity.Attributes["ScheduleMemberType"].Value.ToString() == "DOW")
                    {
                        //CONDITION: DOW, SET ATTRIBUTE BUSINESSSCHEDULEID = THE VALUE OF BUSINESSHOURSREFID AND CONVERT TO TYPE = SCHEDULE
                        activity.SetAttribute("BusinessScheduleID", queue.BusinessHoursRefId.ToString());
                        activity.SetAttribute("ScheduleMemberType", "Schedule");

                        //REMOVAL OF DOW CHILD NODES, 1:1 CONVERSION FROM DOW -> SCHEDULE
                        if (activity.HasChildNodes)
                        {
                            // Child nodes are copied to a list first, because removing from the
                            // live ChildNodes collection while enumerating it would skip nodes.
                            foreach (XmlNode childNode in activity.ChildNodes.Cast<XmlNode>().ToList())
                                activity.RemoveChild(childNode);
                        }
                    }
                    else
                        //ALL OTHER TYPES -> REMOVE THE ACTIVTY - WE DON'T ACCEPT THESE ANY MORE
                        activity.ParentNode.RemoveChild(activity);

                }
            }

            //update the queue, save.
            queue.InqueueRoutingWorkflowEntity.WorkflowData = GetXML(inqueueWorkflow);

        }
        /// <summary>
        /// Points the fixed transfer-unavailable activity of a non-Voice, non-Path queue at the
        /// imported destination. If the workflow has no such activity, nothing is changed or
        /// written.
        /// </summary>
        public static void CSVConfigureImportedTransferUnavailablePoint(this QueueBase queue)
        {
            if (queue.IsElderixQueueType())
                return;

            XmlDocument inqueueWorkflow = queue.GetInqueueWorkflow();

            XmlElement transferUnavailableActivity = inqueueWorkflow.SelectNodes("//*")
                .OfType<XmlElement>()
                .Where(e => e.HasAttribute("ID") && e.Attributes["ID"].Value == InqueueTransferUnavailableID.ToString())
                .FirstOrDefault();

            if (transferUnavailableActivity != null)
            {
                string transferUnavailablePoint = queue.UnavailableAnswerPointDirectoryNumber;

                // With no destination given, the transfer-unavailable activity is deleted from the
                // workflow.
                if (string.IsNullOrEmpty(transferUnavailablePoint))
                {
                    transferUnavailableActivity.ParentNode.RemoveChild(transferUnavailableActivity);
                }
                else
                {
                    Guid transferUnavailableGuid = Guid.Empty;
                    // A value that parses as a Guid must name a known entity. Otherwise it is
                    // stored as a literal destination; for example "1200" gives Destination
                    // "1200", an empty-guid DestinationRefId and type String.
                    if (Guid.TryParse(transferUnavailablePoint, out transferUnavailableGuid))
                    {
                        string transferType = string.Empty;
                        string entityReferenceDisplayName = string.Empty;

                        if (DiscoveryTransferPoint(transferUnavailableGuid, out entityReferenceDisplayName, out transferType))
                        {
                            transferUnavailableActivity.SetAttribute("Destination", entityReferenceDisplayName);
                            transferUnavailableActivity.SetAttribute("DestinationRefId", transferUnavailablePoint);
                            transferUnavailableActivity.SetAttribute("DestinationType", transferType);
                        }
                        else
                        {
                            // An ID that matches no call variable, queue, queue group or extension
                            // stops the import.
                            throw new Exception(string.Format("CSVImport: ConfigureTransferUnavailablePoint Cannot find Entity Reference for ID [{0}] on Transfer Unavailable Point", transferUnavailableGuid.ToString()));
                        }
                    }
                    else
                    {
                        transferUnavailableActivity.SetAttribute("Destination", transferUnavailablePoint);
                        transferUnavailableActivity.SetAttribute("DestinationRefId", Guid.Empty.ToString());
                        transferUnavailableActivity.SetAttribute("DestinationType", "String");
                    }
                }

                queue.InqueueRoutingWorkflowEntity.WorkflowData = GetXML(inqueueWorkflow);
            }
        }
        /// <summary>
        /// Only Voice and Path count as this queue family. Every other queue type returns false.
        /// </summary>
        public static Boolean IsElderixQueueType(this QueueBase queue)
        {
            bool returnValue = false;

            switch (queue.QueueType)
            {
                case QueueType.Voice:
                case QueueType.Path:
                    returnValue = true;
                    break;

                default:
                    break;
            }

            return returnValue;
        }
        /// <summary>
        /// Fixed activity IDs used to find the in-queue canvas element and the transfer-unavailable
        /// activity in the workflow XML.
        /// </summary>
        private static Guid InqueueCanvasID = new Guid("b5ce11f4-2b17-4936-bf67-e52c58746d8a");
        private static Guid InqueueTransferUnavailableID = new Guid("3f5b1a4f-6428-4bc4-98a1-8927e3f352a1");

        /// <summary>
        /// Key is UID used to store this offer to agent group activity in keyValue collection.
        /// Value is the actual offer to agent group reference. We will use the UID as the 
        /// ID of the offer to agent group activity being generated.  This is useful from a 
        /// customer report perspective.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<Guid, Guid> CSVImportGetOfferToAgentGroup(this QueueBase queue)
        {
            // For Voice and Path queues each member ID gets a newly generated key, so these keys
            // differ on every call. For other types the key is the activity's own ID. A repeated
            // activity ID makes Add throw, and an ID or group value that isn't a Guid makes the
            // Guid constructor throw.
            Dictionary<Guid, Guid> queueOTAGList = new Dictionary<Guid, Guid>();

            if (queue.IsElderixQueueType())
            {
                foreach (Guid item in queue.MemberIds)
                {
                    queueOTAGList.Add(Guid.NewGuid(), item);
                }
            }
            else
            {
                XmlDocument inqueueWorkflow = queue.GetInqueueWorkflow();
                var inqueueAnsweringAgentGroupActivities = queue.GetAnsweringAgentGroupActivities();

                foreach (var activity in inqueueAnsweringAgentGroupActivities)
                {
                    string otagRefId = activity.GetAttribute("AnsweringAgentGroup");
                    string otagUID = activity.GetAttribute("ID");
                    queueOTAGList.Add(new Guid(otagUID.ToString()), new Guid(otagRefId.ToString()));
                }
            }

            return queueOTAGList;
        }
        /// <summary>
        /// Returns the stored directory number for Voice and Path queues. Otherwise it returns the
        /// Destination of the transfer-unavailable activity, or an empty string when the workflow
        /// has no such activity or the attribute is absent.
        /// </summary>
        public static String CSVImportGetUnavailableAnswerPoint(this QueueBase queue)
        {
            String queueUnavailableAnswerPoint = string.Empty;

            if (queue.IsElderixQueueType())
            {
                queueUnavailableAnswerPoint = queue.UnavailableAnswerPointDirectoryNumber;

            }
            else
            {
                if (queue.HasTransferUnavailablePoint())
                {
                    XmlDocument inqueueWorkflow = queue.GetInqueueWorkflow();

                    XmlElement transferUnavailableActivity = inqueueWorkflow.SelectNodes("//*")
                                    .OfType<XmlElement>()
                                    .Where(e => e.HasAttribute("ID") && e.Attributes["ID"].Value == InqueueTransferUnavailableID.ToString())
                                    .FirstOrDefault();

                    queueUnavailableAnswerPoint = transferUnavailableActivity.GetAttribute("Destination");
                }
            }

            return queueUnavailableAnswerPoint;
        }

        /// <summary>
        /// True when any element in the in-queue workflow carries an AnsweringAgentGroup attribute.
        /// Like every workflow read here, it may first load or generate the queue's workflow
        /// entity.
        /// </summary>
        public static Boolean HasInqueueAnsweringAgentGroups(this QueueBase queue)
        {
            return queue.GetInqueueWorkflow()
                .SelectNodes("//*")
                .OfType<XmlElement>()
                .Where(e => e.HasAttribute("AnsweringAgentGroup"))
                .Any();

        }

        /// <summary>
        /// True when the workflow contains an element whose ID equals InqueueTransferUnavailableID.
        /// </summary>
        public static Boolean HasTransferUnavailablePoint(this QueueBase queue)
        {
            return queue.GetInqueueWorkflow()
                .SelectNodes("//*")
                .OfType<XmlElement>()
                .Where(e => e.HasAttribute("ID") && e.Attributes["ID"].Value == InqueueTransferUnavailableID.ToString())
                .FirstOrDefault() != null;
        }

        /// <summary>
        /// Looks the ID up as a call variable, then a queue, then a queue group, then an extension;
        /// the first match supplies the name and type label. Returns false with both out values
        /// empty when nothing matches. Each matching lookup runs twice, once to test and once to
        /// fetch.
        /// </summary>
        public static Boolean DiscoveryTransferPoint(Guid TransferPoint, out String displayName, out String attributeType)
        {
            bool returnValue = true;

            displayName = string.Empty;
            attributeType = string.Empty;

            //check call variables
            if (CallVariable.GetByID(TransferPoint) != null)
            {
                CallVariable discoveredVariable = CallVariable.GetByID(TransferPoint);
                displayName = discoveredVariable.Name;
                attributeType = "Variable";
            }
            else if (QueueBase.GetByID(TransferPoint) != null) //check queueBase
            {
                QueueBase queue = QueueBase.GetByID(TransferPoint);
                displayName = queue.Name;
                attributeType = "Queue";
            }
            else if (QueueGroup.GetByID(TransferPoint) != null) //check queuegroup
            {
                QueueGroup vqueue = QueueGroup.GetByID(TransferPoint);
                displayName = vqueue.Name;
                attributeType = "VirtualQueue";
            }
            else if (Extension.GetByID(TransferPoint) != null) //check extension
            {
                Extension extension = Extension.GetByID(TransferPoint);
                displayName = extension.Name;
                attributeType = "Extension";
            }
            else //no entity found for this ID
            {
                returnValue = false;
            }

            return returnValue;

        }

        /// <summary>
        /// Runs only when the queue holds no workflow entity yet: an empty reference generates the
        /// default workflow for the queue type, otherwise the stored callflow is fetched by ID.
        /// Later calls reuse the entity kept on the queue.
        /// </summary>
        private static void LoadInqueueWorkflow(this QueueBase queue)
        {
            if (queue.InqueueRoutingWorkflowEntity == null)
            {
                //workflow doesn't exists, auto generate it.
                if (queue.FKInQueueRoutingWorkflow.Equals(Guid.Empty))
                    queue.InqueueRoutingWorkflowEntity = DefaultWorkflowProvider.GetDefaultWorkFlow(GetDefaultWorkflowType(queue), queue.Name);
                else
                    queue.InqueueRoutingWorkflowEntity = Callflow.GetByID(queue.FKInQueueRoutingWorkflow);
            }
        }
        /// <summary>
        /// Returns a new document parsed from the stored string on every call. Changes to it are
        /// lost unless they are serialized back into WorkflowData.
        /// </summary>
        private static XmlDocument GetInqueueWorkflow(this QueueBase queue)
        {
            queue.LoadInqueueWorkflow();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(queue.InqueueRoutingWorkflowEntity.WorkflowData);
            return doc;
        }

        private static void RemoveOfferToAgentGroup(this QueueBase queue, Guid nodeToRemove)
        {

            XmlDocument doc = queue.GetInqueueWorkflow();
            // Nothing is removed when no Offer to Agent Group activity has this ID.
            XmlElement node = doc.SelectNodes("//*").OfType<XmlElement>().Where(e => e.HasAttribute("AnsweringAgentGroup") && e.Attributes["ID"].Value == nodeToRemove.ToString()).FirstOrDefault();

            if (node != null)
            {
                node.ParentNode.RemoveChild(node);
                queue.InqueueRoutingWorkflowEntity.WorkflowData = GetXML(doc);
            }

        }

        /// <summary>
        /// Marks the in-queue canvas element and the workflow entity as validated and clears the
        /// queue's error and warning flags, then writes the XML back.
        /// </summary>
        private static void EnableInqueueValidation(this QueueBase queue)
        {
            XmlDocument doc = queue.GetInqueueWorkflow();
            IEnumerable<XmlElement> workflowNodes = doc.SelectNodes("//*").OfType<XmlElement>().Where(e => e.HasAttribute("ID"));

            if (workflowNodes != null)
            {
                XmlElement workflowNode = workflowNodes.FirstOrDefault(a => a.GetAttribute("ID") == InqueueCanvasID.ToString());
                if (workflowNode != null)
                    workflowNode.SetAttribute("EnableValidationRule", "True");

                queue.InqueueRoutingWorkflowEntity.EnableValidationRule = true;
                queue.InqueueWorkflowHasErrors = false;
                queue.InqueueWorkflowHasWarnings = false;
            }

            queue.InqueueRoutingWorkflowEntity.WorkflowData = GetXML(doc);
        }
        /// <summary>
        /// Voice, Path and any other type without a case fall back to VoiceQueueMediaWorkflow.
        /// </summary>
        private static DefaultWorkflowProvider.DefaultWorkflow GetDefaultWorkflowType(QueueBase queue)
        {
            DefaultWorkflowProvider.DefaultWorkflow workflow = DefaultWorkflowProvider.DefaultWorkflow.VoiceQueueMediaWorkflow;

            switch (queue.QueueType)
            {
                case QueueType.Chat:
                    workflow = DefaultWorkflowProvider.DefaultWorkflow.ChatInqueue;
                    break;
                case QueueType.Email:
                    workflow = DefaultWorkflowProvider.DefaultWorkflow.EmailInqueue;
                    break;
                case QueueType.OpenMedia:
                    workflow = DefaultWorkflowProvider.DefaultWorkflow.OpenMediaInqueue;
                    break;
                case QueueType.Sms:
                    workflow = DefaultWorkflowProvider.DefaultWorkflow.SmsInqueue;
                    break;
                case QueueType.HoldCallback:
                    workflow = DefaultWorkflowProvider.DefaultWorkflow.SIPInQueue;
                    break;
            }

            return workflow;
        }
        /// <summary>
        /// Serializes with indentation and no XML declaration. The writers are disposed before the
        /// builder is read, so all buffered output is flushed into it first.
        /// </summary>
        private static string GetXML(XmlDocument source)
        {
            StringBuilder sb = new StringBuilder();
            using (System.IO.StringWriter sw = new System.IO.StringWriter(sb))
            using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(sw, new System.Xml.XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                source.WriteTo(w);
            return sb.ToString();
        }

        /// <summary>
        /// This function returns the AnsweringAgentGroup node which dictates if the Offer To Agent Group activity in the inqueue
        /// is the sticky or non-sticky version.
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<XmlElement> GetAnsweringAgentGroupActivities(this QueueBase queue)
        {
            // The returned sequence is evaluated lazily over a freshly parsed document, so edits
            // to these elements never reach the queue's stored workflow.
            XmlDocument inqueueWorkflow = queue.GetInqueueWorkflow();

            return inqueueWorkflow.SelectNodes("//*").OfType<XmlElement>().Where(e => e.HasAttribute("AnsweringAgentGroup"));
        }
        /// <summary>
        /// common AutoResponse workflow UUIDs for the Forward and Reply canvases.
        /// </summary>
        private static List<String> AutoResponseWorkflowIds = new List<string>()
        {
            "06fb9897-44d8-465f-b17d-86732e85ca75",
            "7f708000-5999-4aaa-8fb8-b16349ed0bda"
        };
    }
}
