using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    /// <summary>
    /// Version, element name and namespace prefixes come from these attributes; the 7006 schema
    /// derives from this class and inherits every field declared here.
    /// </summary>
    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("ConferenceActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ConferenceActivitySchema7005 : PFXmlSchema
    {
        public static XmlProperty ID = Constants7X.Properties.ID;
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty DestinationType = XmlProperty.Generate("DestinationType", "String");
        public static XmlProperty Destination = XmlProperty.Generate("Destination", string.Empty);
        public static XmlProperty DestinationRefId = XmlProperty.Generate("DestinationRefId", Guid.Empty.ToString());
        /// <summary>
        /// false.ToString() yields "False", so the default text is the capitalised word.
        /// </summary>
        public static XmlProperty ExternalCall = XmlProperty.Generate("ExternalCall", false.ToString());
        public static XmlProperty PreConnectPromptRefID = XmlProperty.Generate("PreConnectPromptRefID", Guid.Empty.ToString());
        public static XmlProperty ConnectingToCustomerPromptRefID = XmlProperty.Generate("ConnectingToCustomerPromptRefID", Guid.Empty.ToString());
        public static XmlProperty GreetingMsgToCustomerPromptRefID = XmlProperty.Generate("GreetingMsgToCustomerPromptRefID", Guid.Empty.ToString());
        /// <summary>
        /// Stored here as integer text; the 7006 schema turns it into a TimeSpan, and IsMatch below
        /// uses its format to tell the two versions apart.
        /// </summary>
        public static XmlProperty SwitchTimeout = XmlProperty.Generate("SwitchTimeout", "60");
        /// <summary>
        /// These three branch properties are generated as parent-qualified elements holding an
        /// action from Constants7X.GenerateActivityAction, unlike the plain properties above, which
        /// take only a name and a default text.
        /// </summary>
        public static XmlProperty DestinationBusyBranch = XmlProperty.Generate("DestinationBusyBranch", Constants7X.GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty ClientDisconnectedBranch = XmlProperty.Generate("ClientDisconnectedBranch", Constants7X.GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty AgentDisconnectedBranch = XmlProperty.Generate("AgentDisconnectedBranch", Constants7X.GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
        public static XmlProperty InvalidBranch = Constants7X.Properties.InvalidBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public ConferenceActivitySchema7005()
        {
            // Registers the static properties of this type with the base schema; in a 7006
            // instance C# runs this constructor before the derived one.
            Add<ConferenceActivitySchema7005>();
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union appends the bookmark and branch nodes to what the base returns and drops any
            // node already present, so a child listed by both is processed once, with the base
            // order kept first.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>()
            {
                Bookmark[converted],
                DestinationBusyBranch[converted],
                ClientDisconnectedBranch[converted],
                AgentDisconnectedBranch[converted],
                FailureBranch[converted],
                TimeoutBranch[converted],
                InvalidBranch[converted]
            });
        }

        /// <summary>
        /// Determine if this is a 7005 ConferenceActivity
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public override bool IsMatch(XmlNode node)
        {
            // Both checks must hold: a ConferenceActivity with SwitchTimeout "60" matches, while
            // one with "00:01:00" fails int.TryParse and falls through to false, leaving it to the
            // 7006 schema.
            if (XmlName.IsMatch(node))
            {
                int switchTimeout = 0;

                if (int.TryParse(SwitchTimeout[node].Value, out switchTimeout))
                    return true;
            }

            return false;
        }
    }
}
