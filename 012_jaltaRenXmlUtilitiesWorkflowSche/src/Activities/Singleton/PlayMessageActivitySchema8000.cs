/*
 * Carries a 7.X PlayMessageActivity into the 8.X element under the Elderix namespaces plus
 * sap2010. It adds one property, BroadcastTo. It re-registers conversions for the inherited
 * properties, passing each value through unchanged except Bookmark, which goes through the 8.X
 * bookmark reference transform. Convert and PreProcess only call the base, so conversion otherwise
 * follows PlayMessageActivitySchema7000.
 */
using System;
using System.Text;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("8.X")]
    [PFXmlName("PlayMessageActivity", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("sap2010", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation")]
    [PFXmlNamespace("mrwais", "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("mrwab", "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class PlayMessageActivitySchema8000
        : PlayMessageActivitySchema7000
    {
        /// <summary>
        /// Declared only in 8.X, with the default "Both"; no Update in this class reads a value
        /// into it.
        /// </summary>
        public static XmlProperty BroadcastTo = XmlProperty.Generate("BroadcastTo", "Both");

        public PlayMessageActivitySchema8000()
            : base()
        {
            // Passes this type to Add after the base constructor has run; BroadcastTo is the one
            // field this class declares.
            this.Add<PlayMessageActivitySchema8000>();
            this.Update<PlayMessageActivitySchema8000>(ID, ID, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(SystemName, SystemName, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(DisplayName, DisplayName, Transformations.PassThroughValue);
            // Bookmark is the only value here that is not passed through;
            // Constants8X.Transformations.BookmarkReferenceTransform rewrites it.
            this.Update<PlayMessageActivitySchema8000>(Bookmark, Bookmark, Constants8X.Transformations.BookmarkReferenceTransform);
            this.Update<PlayMessageActivitySchema8000>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(Timeout, Timeout, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);

            // The greeting prompt, barge and prompt type properties are inherited and carried
            // across unchanged under the same names.
            this.Update<PlayMessageActivitySchema8000>(GreetingPromptName, GreetingPromptName, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(GreetingPromptRefID, GreetingPromptRefID, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(BargeEnabled, BargeEnabled, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(PromptType, PromptType, Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema8000>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Delegates straight to the base with the same arguments, so conversion behaves exactly as
        /// the inherited implementation does.
        /// </summary>
        public override System.Xml.XmlNode Convert(System.Xml.XmlNode toConvert, XmlConversionContext context)
        {
            return base.Convert(toConvert, context);
        }

        /// <summary>
        /// Likewise only calls the base pre-processing, with the converted node, the original node
        /// and the context unchanged.
        /// </summary>
        public override void PreProcess(System.Xml.XmlNode converted, System.Xml.XmlNode original, XmlProcessContext context)
        {
            base.PreProcess(converted, original, context);
        }
    }
}
