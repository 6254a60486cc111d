using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("MenuActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwaid", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class MenuActivitySchema7005 : MenuActivitySchema6000
    {
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty Timeout = Constants7X.Properties.Timeout;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        /// <summary>
        /// Both attempt counters take their value from the single 6.X Attempts setting, and each is
        /// generated with a default of 3.
        /// </summary>
        public static XmlProperty AttemptsInvalidDigit = XmlProperty.Generate("AttemptsInvalidDigit", "3");
        public static XmlProperty AttemptsTimeout = XmlProperty.Generate("AttemptsTimeout", "3");
        /// <summary>
        /// Holds a whole number in this layout. IsMatch relies on that to tell it apart from
        /// MenuActivitySchema7006, where the value is a TimeSpan string.
        /// </summary>
        public static XmlProperty MultiDigitDelay = XmlProperty.Generate("MultiDigitDelay", "2");
        public static XmlProperty NoDigitTimeout = XmlProperty.Generate("NoDigitTimeout", "3");
        public static XmlProperty BargeIn = XmlProperty.Generate("BargeIn", false.ToString());
        public static XmlProperty ChildBranches = Constants7X.Properties.ChildBranches;
        public static XmlProperty NoMatchBranch = Constants7X.Properties.NoMatchBranch;
        public static XmlProperty TimeoutBranch = Constants7X.Properties.TimeoutBranch;
        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public MenuActivitySchema7005()
        {
            // The filter keeps only the inherited 6.X properties that also appear in RemovedIn7X,
            // so properties not in that list survive into this schema.
            this.Remove<MenuActivitySchema7005>(
                XmlProperty
                    .GetStaticXmlProperties<MenuActivitySchema6000>(this)
                    .Where(xp => Constants7X.Properties.RemovedIn7X.Contains(xp)));

            // These six 6.X settings are removed one call each. The Update mappings below still
            // name them as sources for the new properties.
            this.Remove<MenuActivitySchema7005>(new XmlProperty[] { MenuActivitySchema6000.Attempts });
            this.Remove<MenuActivitySchema7005>(new XmlProperty[] { MenuActivitySchema6000.RepeatInstructionsDigits });
            this.Remove<MenuActivitySchema7005>(new XmlProperty[] { MenuActivitySchema6000.PromptType });
            this.Remove<MenuActivitySchema7005>(new XmlProperty[] { MenuActivitySchema6000.BargeEnabled });
            this.Remove<MenuActivitySchema7005>(new XmlProperty[] { MenuActivitySchema6000.Timeout60 });
            this.Remove<MenuActivitySchema7005>(new XmlProperty[] { MenuActivitySchema6000.InBetweenDigitDelay });

            this.Add<MenuActivitySchema7005>();

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema6000.ID,
                MenuActivitySchema6000.ID,
                Transformations.PassThroughValue);

            // Renamed fields: the 7.X SystemName and DisplayName take their values unchanged from
            // the 6.X Name and FriendlyName.
            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema7005.SystemName,
                MenuActivitySchema6000.Name,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema7005.DisplayName,
                MenuActivitySchema6000.FriendlyName,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema6000.InstructionPromptRefID,
                MenuActivitySchema6000.InstructionPromptRefID,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema6000.LastModifiedOn,
                MenuActivitySchema6000.LastModifiedOn,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema6000.LastModifiedBy,
                MenuActivitySchema6000.LastModifiedBy,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema6000.CreatedOn,
                MenuActivitySchema6000.CreatedOn,
                Transformations.PassThroughValue);

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema6000.CreatedBy,
                MenuActivitySchema6000.CreatedBy,
                Transformations.PassThroughValue);

            // BargeEnabled feeds BargeIn. The argument true matches the 6.X default of true, while
            // the generated 7.X BargeIn default is false.
            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema7005.BargeIn,
                MenuActivitySchema6000.BargeEnabled,
                Transformations.PassThroughBool(true));

            // Integer division converts the 6.X delay: the default 2000 gives 2, and 2500 also
            // gives 2 because the remainder is dropped. The first argument, 2, equals
            // MultiDigitDelay's generated default.
            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema7005.MultiDigitDelay,
                MenuActivitySchema6000.InBetweenDigitDelay,
                Transformations.PassThroughInt(2, i => i / 1000));

            // The same conversion applies to the 6.X Timeout, so 5000 becomes 5 for
            // NoDigitTimeout.
            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema7005.NoDigitTimeout,
                MenuActivitySchema6000.Timeout60,
                Transformations.PassThroughInt(3, i => i / 1000));

            // Attempts is copied unchanged here and in the next mapping, so a 6.X value of 3 gives
            // 3 for both invalid-digit and timeout attempts.
            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema7005.AttemptsInvalidDigit,
                MenuActivitySchema6000.Attempts,
                Transformations.PassThroughInt(3, i => i));

            this.Update<MenuActivitySchema7005>(
                MenuActivitySchema7005.AttemptsTimeout,
                MenuActivitySchema6000.Attempts,
                Transformations.PassThroughInt(3, i => i));
        }

        /// <summary>
        /// Adds the bookmark and the four branch containers to the base result. Union drops any
        /// node the base already returned, so none appears twice.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>{
                MenuActivitySchema7005.Bookmark[converted],
                MenuActivitySchema7005.ChildBranches[converted],
                MenuActivitySchema7005.NoMatchBranch[converted],
                MenuActivitySchema7005.TimeoutBranch[converted],
                MenuActivitySchema7005.FailureBranch[converted]});
        }

        public override bool IsMatch(XmlNode node)
        {
            // Both tests must pass: the node's name must match, and its MultiDigitDelay value must
            // parse as an int. So "2" matches, while "00:00:02" is rejected here and accepted by
            // MenuActivitySchema7006.IsMatch.
            if (base.XmlName.IsMatch(node))
            {
                //Check that MultiDigitDelay is a 6.X int value
                int i = -1;
                if (int.TryParse(MenuActivitySchema7005.MultiDigitDelay[node].Value, out i))
                {
                    return true;
                }
            }

            return false; 
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // Groups the original node's children by the schema type that GroupBySchemaType
            // assigns. Children with no type go under PFXmlSchema, because ToDictionary throws on
            // a null key.
            Dictionary<Type, IGrouping<Type, XmlNode>> originalSchemas =
                original.ChildNodes.OfType<XmlNode>().GroupBySchemaType().ToDictionary(g => g.Key ?? typeof(PFXmlSchema));

            // Digit-pattern branches are appended first and reportable pattern branches after
            // them, and that order is kept in ChildBranches. Each is deep-cloned so the original
            // node keeps its children.
            if (originalSchemas.ContainsKey(typeof(BranchDigitPatternSchema6000)))
            {
                foreach (XmlNode scc in originalSchemas[typeof(BranchDigitPatternSchema6000)])
                {
                    MenuActivitySchema7005.ChildBranches[processed].AppendChild(scc.CloneNode(true));
                }
            }

            if (originalSchemas.ContainsKey(typeof(ActivityBranchPatternsReportableSchema6000)))
            {
                foreach (XmlNode scc in originalSchemas[typeof(ActivityBranchPatternsReportableSchema6000)])
                {
                    MenuActivitySchema7005.ChildBranches[processed].AppendChild(scc.CloneNode(true));
                }
            }

            // When the 6.X menu had no pattern branch of either kind, ChildBranches gets a branch
            // built from the Menu_AnyDigitBranch7000 template. It is created in the processed
            // node's document and placed first.
            if (!originalSchemas.ContainsKey(typeof(ActivityBranchPatternsReportableSchema6000)) 
                && !originalSchemas.ContainsKey(typeof(BranchDigitPatternSchema6000)))
            {
                XmlElement template = context.GetService<XmlTemplatingService>()[XmlTemplatingService.Menu_AnyDigitBranch7000].GenerateTemplate(processed.OwnerDocument);
                MenuActivitySchema7005.ChildBranches[processed].PrependChild(template);
            }

            // Only the first invalid-digit branch is used. It is cloned into the first child of
            // the NoMatchBranch container, which must already have a child in the processed node.
            if (originalSchemas.ContainsKey(typeof(InvalidBranchSchema6000)))
            {
                MenuActivitySchema7005.NoMatchBranch[processed].FirstChild.AppendChild(
                    originalSchemas[typeof(InvalidBranchSchema6000)].First().CloneNode(true));
            }

            // The timeout branch is handled the same way: the first one is cloned under
            // TimeoutBranch's first child.
            if (originalSchemas.ContainsKey(typeof(TimeoutBranchSchema6000)))
            {
                MenuActivitySchema7005.TimeoutBranch[processed].FirstChild.AppendChild(
                    originalSchemas[typeof(TimeoutBranchSchema6000)].First().CloneNode(true));
            }

            // The fault branch is cloned before its Condition child is removed, so the original
            // keeps its Condition. The clone without it goes under FailureBranch's first child.
            if (originalSchemas.ContainsKey(typeof(FaultBranchSchema6000)))
            {
                XmlNode faultNode = originalSchemas[typeof(FaultBranchSchema6000)].First().CloneNode(true);
                if (FaultBranchSchema6000.Condition[faultNode] != null)
                {
                    faultNode.RemoveChild(FaultBranchSchema6000.Condition[faultNode]);
                }
                MenuActivitySchema7005.FailureBranch[processed].FirstChild.AppendChild(faultNode);
            }
        }
    }
}
