/*
 * Defines the XML shape of a SendSmsActivity element for the 7.X and 8.X workflow formats.
 * SendSmsActivitySchema7000 declares a static XmlProperty for each setting, registers itself with
 * Add, and adds the Bookmark child to the nodes the base schema processes.
 * SendSmsActivitySchema8000 inherits those properties and registers itself after the 7.X
 * constructor has run. It then pairs each property with itself through a transformation, so a 7.X
 * element can be carried into the 8.X form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    /// <summary>
    /// The element name matches the 7.X class, but it sits under a different clr-namespace with the
    /// mrwais, mrwab and sap2010 prefixes, the same set the fax schema's 8.X attributes declare.
    /// </summary>
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlVersion("8.X")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlName("SendSmsActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("x","http://schemas.microsoft.com/winfx/2006/xaml")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("sap2010","http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("mrwais","clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("mrwab","clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SendSmsActivitySchema8000 : SendSmsActivitySchema7000
    {
         /// <summary>
         /// All 13 fields declared on the 7.X class are mapped once here, each from and to the same
         /// property. Only Bookmark goes through the Constants8X transformation; every other field
         /// uses PassThroughValue.
         /// </summary>
         public SendSmsActivitySchema8000()
        {
            this.Add<SendSmsActivitySchema8000>();

            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.ID, SendSmsActivitySchema7000.ID, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.SystemName, SendSmsActivitySchema7000.SystemName, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.DisplayName, SendSmsActivitySchema7000.DisplayName, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.Bookmark, SendSmsActivitySchema7000.Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.MediaRecord, SendSmsActivitySchema7000.MediaRecord, Transformations.PassThroughValue);
            // Timeout is mapped here, so an SMS step keeps its stored timeout on upgrade.
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.Timeout, SendSmsActivitySchema7000.Timeout, Transformations.PassThroughValue);
            // Destination and Message, the SMS-specific fields, are copied with plain
            // PassThroughValue and are given no fallback value here.
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.Destination, SendSmsActivitySchema7000.Destination, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.Message, SendSmsActivitySchema7000.Message, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.LastModifiedOn, SendSmsActivitySchema7000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.LastModifiedBy, SendSmsActivitySchema7000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.CreatedOn, SendSmsActivitySchema7000.CreatedOn, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.CreatedBy, SendSmsActivitySchema7000.CreatedBy, Transformations.PassThroughValue);
            this.Update<SendSmsActivitySchema8000>(SendSmsActivitySchema7000.AnnotationText, SendSmsActivitySchema7000.AnnotationText, Transformations.PassThroughValue);
        }
    }

    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlVersion("7.X")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlName("SendSmsActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("x","http://schemas.microsoft.com/winfx/2006/xaml")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("prwais","clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [jaltaRen.Xml.Utilities.Workflow.Attributes.PFXmlNamespace("prwab","clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SendSmsActivitySchema7000 : jaltaRen.Xml.Utilities.Workflow.Base.PFXmlSchema
    {
        /// <summary>
        /// The identity, audit, bookmark, media and annotation properties are taken from
        /// Constants6X and Constants7X. Timeout, Destination and Message are generated in this
        /// class with their own defaults.
        /// </summary>
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty ID = Constants6X.Properties.ID;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// Timeout is generated with the default text "3000", the same as the fax schema's Timeout.
        /// Destination and Message start as empty strings.
        /// </summary>
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Timeout = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("Timeout", "3000");
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Destination = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("Destination", "");
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty Message = jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty.Generate("Message", "");
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
        public static jaltaRen.Xml.Utilities.Workflow.Base.XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Registers the 7.X type. This runs before the 8.X constructor body adds the 8.X
        /// registration.
        /// </summary>
        public SendSmsActivitySchema7000()
        {
            this.Add<SendSmsActivitySchema7000>();
        }

        /// <summary>
        /// Returns the base schema's children for the converted node plus the node found by the
        /// Bookmark property. Union compares XmlNode instances by reference and drops any node
        /// already in the base list, so the Bookmark node is yielded at most once.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, Base.XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                SendSmsActivitySchema7000.Bookmark[converted]
            });
        }
    }
}
