/*
 * Upgrades a 6.X go-to activity to the 7.X GoToActivity element. The constructor runs after the
 * 6.X one. It drops properties 7.X no longer has, registers the 7.X fields, and pairs each new
 * property with its old source and a conversion. The target is the one value not passed through:
 * ConvertGoToTarget turns the old ActivityName into either a generated parent-workflow bookmark or
 * the first bookmark child of the element whose SystemName matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("GoToActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class GoToActivitySchema7000
        : GoToActivitySchema6000
    {
        /// <summary>
        /// Depth-first search below root, visiting each parent before its descendants. Root itself
        /// is never tested, and OfType skips text and comment nodes. A match needs the SystemName
        /// attribute in its exact namespace, with a value equal to name by ordinal comparison.
        /// </summary>
        private static IEnumerable<XmlNode> FindBySystemName(XmlNode root, string name)
        {
            var retVal = new List<XmlNode>();

            foreach (var element in root.ChildNodes.OfType<XmlElement>())
            {
                if (element.HasAttribute(Constants7X.Properties.SystemName.Name.LocalName, Constants7X.Properties.SystemName.Name.NamespaceUri)
                 && element.Attributes[Constants7X.Properties.SystemName.Name.LocalName, Constants7X.Properties.SystemName.Name.NamespaceUri].Value == name)
                    retVal.Add(element);

                // Recurses whether or not element matched, so matches nested inside a matching
                // element are collected too.
                retVal.AddRange(FindBySystemName(element, name));
            }

            return retVal;
        }

        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty TargetActivity = XmlProperty.Generate("TargetActivity", string.Empty, XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// The old node is the 6.X ActivityName value. Returns null when no target can be resolved.
        /// </summary>
        public static Func<XmlNode, XmlConversionContext, XmlNode> ConvertGoToTarget = (old, context) =>
            {
                if (old.Value == GoToActivitySchema6000.ActivityName_GoToParentWorkflow)
                    return GenerateGoToParentWorkflow(context);

                // SingleOrDefault gives null when nothing matches, but it throws
                // InvalidOperationException when two or more elements carry the same SystemName
                // value.
                var element = FindBySystemName(context.CurrentDocument, old.Value).DefaultIfEmpty(null).SingleOrDefault();
                if (element != null)
                {
                    var bookmark = Constants7X.Properties.Bookmark[element];
                    // A matching element with an empty Bookmark property yields no target, the
                    // same as no match.
                    if (!bookmark.HasChildNodes)
                        return null;

                    return bookmark.FirstChild;
                }

                return null;
            };

        /// <summary>
        /// ConvertGoToTarget reads this field only when its lambda runs, after type initialization,
        /// so declaring it later is fine. The element is created by the current document but not
        /// inserted; the caller receives it as the converted value.
        /// </summary>
        private static Func<XmlConversionContext, XmlNode> GenerateGoToParentWorkflow = context =>
            {
                var element = context.CurrentDocument.CreateElement("prwae", "ParentWorkflowBookmark", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities");
                element.SetAttribute("BookmarkID", "540617cb-bbaf-4046-a2d7-1e924d64dd0d");
                element.SetAttribute("BookmarkOptions", "None");
                return element;
            };

        public GoToActivitySchema7000()
        {
            // The 6.X constructor has already run. Of the 6.X static properties gathered for this
            // instance, those listed in Constants7X.Properties.RemovedIn7X are removed.
            this.Remove<GoToActivitySchema7000>(from xp in XmlProperty.GetStaticXmlProperties<GoToActivitySchema6000>(this)
                                                where Constants7X.Properties.RemovedIn7X.Contains(xp)
                                                select xp);
            // ActivityName is dropped as a property of its own; its value reaches 7.X only through
            // the TargetActivity Update below.
            this.Remove<GoToActivitySchema7000>(GoToActivitySchema6000.ActivityName);
            this.Add<GoToActivitySchema7000>();

            // Each Update takes the 7.X property first, then the 6.X property it is read from,
            // then the conversion. For example, Name is copied into SystemName and FriendlyName
            // into DisplayName.
            this.Update<GoToActivitySchema7000>(ID, ID, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema7000>(SystemName, Name, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema7000>(DisplayName, FriendlyName, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema7000>(ResetRepeatCount, ResetRepeatCount, Transformations.PassThroughBool(false));
            this.Update<GoToActivitySchema7000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema7000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema7000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema7000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            this.Update<GoToActivitySchema7000>(TargetActivity, ActivityName, ConvertGoToTarget);
        }
    }
}
