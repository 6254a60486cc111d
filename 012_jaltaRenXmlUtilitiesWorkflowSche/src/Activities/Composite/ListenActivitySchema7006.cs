using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("ListenActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.0.0.6-7.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class ListenActivitySchema7006 : ListenActivitySchema7005
    {
        public ListenActivitySchema7006()
        {
            Update<ListenActivitySchema7006>(ID, ID, Transformations.PassThroughValue);
            Update<ListenActivitySchema7006>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<ListenActivitySchema7006>(DisplayName, DisplayName, Transformations.PassThroughValue);
            Update<ListenActivitySchema7006>(Bookmark, Bookmark, Transformations.PassThroughNode);
            Update<ListenActivitySchema7006>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<ListenActivitySchema7006>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<ListenActivitySchema7006>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<ListenActivitySchema7006>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<ListenActivitySchema7006>(CreatedBy, CreatedBy, Transformations.PassThroughValue);

            // An integer value n becomes TimeSpan.FromSeconds(n), so "5" becomes 00:00:05. The
            // first argument is also five seconds, matching the 7005 default.
            Update<ListenActivitySchema7006>(ListenActivitySchema7005.SilenceDuration, ListenActivitySchema7005.SilenceDuration,
                Transformations.IntToTimeSpan(TimeSpan.FromSeconds(5), n => TimeSpan.FromSeconds(n))
            );
            
            Update<ListenActivitySchema7006>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        public override XmlNode Convert(XmlNode toConvert, XmlConversionContext context)
        {
            return base.Convert(toConvert, context);
        }

        public override bool IsMatch(XmlNode node)
        {
            // This calls XmlName.IsMatch directly rather than base.IsMatch, because the 7005 test
            // demands an integer SilenceDuration and would reject every node this test accepts.
            if (
                XmlName.IsMatch(node)
                && int.TryParse(SilenceDuration[node].Value, out _) == false
                && TimeSpan.TryParse(SilenceDuration[node].Value, out _) == true
            )
            {
                return true;
            }

            return false;
        }
    }
}
