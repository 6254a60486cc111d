/*
 * Describes the 7.X play-message activity as a change set over the 6.X schema. The constructor
 * removes the 6.X properties that RemovedIn7X lists, plus FileName and LanguageType, calls Add for
 * this type, then pairs 7.X properties with 6.X sources, all through PassThroughValue. Name and
 * FriendlyName feed SystemName and DisplayName, while the timeout, prompt, barge and audit fields
 * use the same property on both sides. ChildrenToProcess adds the Bookmark node to the base list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("PlayMessageActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class PlayMessageActivitySchema7000 : PlayMessageActivitySchema6000
    {
        /// <summary>
        /// SystemName and DisplayName take the place of the 6.X Name and FriendlyName through the
        /// Update calls below.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        
        /// <summary>
        /// Bookmark, MediaRecord and AnnotationText read the same Constants7X values as the ANI and
        /// set-variables 7.X schemas, so all of them share these properties.
        /// </summary>
        new public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        new public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// AppendBeep starts as "False"; no Update call below pairs it with a 6.X source, and
        /// MediaRecord and AnnotationText have no pairing either.
        /// </summary>
        public new static XmlProperty AppendBeep = XmlProperty.Generate("AppendBeep", false.ToString());

        new public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Union keeps set semantics, so Bookmark is not repeated if the base list already
            // contains it.
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>() {
                Bookmark[converted]
            });
        }

        public PlayMessageActivitySchema7000()
            : base()
        {
            // The filter selects from the 6.X static properties only those that RemovedIn7X lists.
            this.Remove<PlayMessageActivitySchema7000>(XmlProperty.GetStaticXmlProperties<PlayMessageActivitySchema6000>(this)
                .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

            // FileName and LanguageType are removed by name, in addition to whatever the filter
            // above selects.
            this.Remove<PlayMessageActivitySchema7000>(PlayMessageActivitySchema6000.FileName);
            this.Remove<PlayMessageActivitySchema7000>(PlayMessageActivitySchema6000.LanguageType);
            

            this.Add<PlayMessageActivitySchema7000>();

            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.ID,
                PlayMessageActivitySchema6000.ID,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema7000.SystemName,
                PlayMessageActivitySchema6000.Name,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema7000.DisplayName,
                PlayMessageActivitySchema6000.FriendlyName,
                Transformations.PassThroughValue);
            // Timeout uses the 6.X property on both sides because this class does not redeclare
            // it.
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.Timeout,
                PlayMessageActivitySchema6000.Timeout,
                Transformations.PassThroughValue);

            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.LastModifiedOn,
                PlayMessageActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.LastModifiedBy,
                PlayMessageActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.CreatedOn,
                PlayMessageActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.CreatedBy,
                PlayMessageActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);

            // The prompt and barge settings are carried across unchanged; in 6.X, PromptType
            // starts as "System".
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.GreetingPromptName,
                PlayMessageActivitySchema6000.GreetingPromptName,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.GreetingPromptRefID,
                PlayMessageActivitySchema6000.GreetingPromptRefID,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.BargeEnabled,
                PlayMessageActivitySchema6000.BargeEnabled,
                Transformations.PassThroughValue);
            this.Update<PlayMessageActivitySchema7000>(
                PlayMessageActivitySchema6000.PromptType,
                PlayMessageActivitySchema6000.PromptType,
                Transformations.PassThroughValue);
        }
    }
}
