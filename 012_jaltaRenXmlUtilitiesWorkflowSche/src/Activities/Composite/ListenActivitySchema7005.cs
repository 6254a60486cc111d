using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("ListenActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.0.0.5")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ListenActivitySchema7005 : ListenActivitySchema6000
    {
        public ListenActivitySchema7005()
        {
            // Filters the static properties declared on ListenActivitySchema6000 down to those in
            // Constants7X.Properties.RemovedIn7X, so only those listed 6.X fields are dropped
            // here.
            Remove<ListenActivitySchema7005>(
                XmlProperty
                    .GetStaticXmlProperties<ListenActivitySchema6000>(this)
                    .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp))
            );
            // Timeout is removed by name. Its value is still carried forward through the
            // SilenceDuration mapping below.
            Remove<ListenActivitySchema7005>(Timeout);
            
            Add<ListenActivitySchema7005>();
            Update<ListenActivitySchema7005>(ListenActivitySchema6000.ID,               ListenActivitySchema6000.ID,               Transformations.PassThroughValue);
            // Name and FriendlyName feed the renamed 7.X properties SystemName and DisplayName.
            // The audit fields that follow keep their 6.X handles on both sides.
            Update<ListenActivitySchema7005>(SystemName,                                ListenActivitySchema6000.Name,             Transformations.PassThroughValue);
            Update<ListenActivitySchema7005>(DisplayName,                               ListenActivitySchema6000.FriendlyName,     Transformations.PassThroughValue);
            Update<ListenActivitySchema7005>(ListenActivitySchema6000.LastModifiedOn,   ListenActivitySchema6000.LastModifiedOn,   Transformations.PassThroughValue);
            Update<ListenActivitySchema7005>(ListenActivitySchema6000.LastModifiedBy,   ListenActivitySchema6000.LastModifiedBy,   Transformations.PassThroughValue);
            Update<ListenActivitySchema7005>(ListenActivitySchema6000.CreatedOn,        ListenActivitySchema6000.CreatedOn,        Transformations.PassThroughValue);
            Update<ListenActivitySchema7005>(ListenActivitySchema6000.CreatedBy,        ListenActivitySchema6000.CreatedBy,        Transformations.PassThroughValue);

            // This uses integer division by 1000: a Timeout of 10000 gives 10, and 2500 gives 2.
            // The 5 passed here equals SilenceDuration's own default of "5".
            Update<ListenActivitySchema7005>(SilenceDuration, ListenActivitySchema6000.Timeout, Transformations.PassThroughInt(5, n => n / 1000));
        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps the base children first, then appends Bookmark, and drops duplicates, so
            // a node the base already returns is not listed twice.
            return base.ChildrenToProcess(converted, context).Union(
                new List<XmlNode>
                {
                    Bookmark[converted],
                }
            );
        }

        public override bool IsMatch(XmlNode node)
        {
            // Note: Order of this IsMatch as well as "if" evaluation important! Greater version must go first, because
            // int.TryParse needs to succeed for isMatch to pass
            if (
                base.IsMatch(node)
                && int.TryParse(SilenceDuration[node].Value, out _)
            )
            {
                return true;
            }

            return false;
        }

        public static XmlProperty SystemName =          Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName =         Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark =            Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord =         Constants7X.Properties.MediaRecord;
        
        /// <summary>
        /// The default "5" is an integer string, which is what IsMatch above requires.
        /// ListenActivitySchema7006 converts it to a TimeSpan.
        /// </summary>
        public static XmlProperty SilenceDuration = XmlProperty.Generate("SilenceDuration", "5");

        public static XmlProperty AnnotationText =      Constants7X.Properties.AnnotationText;
    }
}
