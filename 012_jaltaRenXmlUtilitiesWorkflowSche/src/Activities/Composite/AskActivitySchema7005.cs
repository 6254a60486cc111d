using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Collections;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;

    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("AskActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class AskActivitySchema7005 : PFXmlSchema
    {
        #region Constructors

        public AskActivitySchema7005()
        {
            // Base constructors run before derived ones, so whenever a subclass such as
            // AskActivitySchema7006 is built, this Add runs before that subclass's Update calls.
            Add<AskActivitySchema7005>();
        }

        #endregion Constructors

        #region Properties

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
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;

        /// <summary>
        /// Generated properties take the name of their field through nameof; the second argument is
        /// String.Empty for Question and the text "3" for the three numeric settings below.
        /// </summary>
        public static XmlProperty Question = XmlProperty.Generate(nameof(Question), String.Empty);
        public static XmlProperty AttemptsInvalidDigit = XmlProperty.Generate(nameof(AttemptsInvalidDigit), "3");
        public static XmlProperty AttemptsTimeout = XmlProperty.Generate(nameof(AttemptsTimeout), "3");
        public static XmlProperty NoDigitTimeout = XmlProperty.Generate(nameof(NoDigitTimeout), "3");

        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
        public static XmlProperty InvalidBranch = Constants7X.Properties.InvalidBranch;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Union merges the base children with the five nodes read from the converted element and
        /// drops any node already listed; XmlNode compares by reference, so only the very same node
        /// counts as a duplicate.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(
                new List<XmlNode> {
                                      Bookmark[converted],
                                      ChildBranches[converted],
                                      NoMatchBranch[converted],
                                      TimeoutBranch[converted],
                                      InvalidBranch[converted]
                });
        }

        public override bool IsMatch(XmlNode node)
        {
            Int32 foundInt;
            // Two checks must both pass: the element name and an integer NoDigitTimeout. For
            // example "5" matches, while "00:00:05" fails Int32.TryParse and the method returns
            // false.
            if (XmlName.IsMatch(node))
            {
                if (Int32.TryParse(NoDigitTimeout[node].Value, out foundInt))
                {
                    return true;
                }
            }

            return false;

        }

        #endregion Overrides
    }
}
