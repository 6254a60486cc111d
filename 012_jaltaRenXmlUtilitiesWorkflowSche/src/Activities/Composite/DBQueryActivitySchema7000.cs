/*
 * Describes the 7.X query activity and how a 6.X one becomes it. Base constructors run first. This
 * constructor then drops the inherited properties that Constants7X marks as removed, adds the 7.X
 * ones, and declares Update mappings from 6.X sources, renaming Name and FriendlyName. PreProcess
 * rewrites variable references in the processed tree and moves 6.X branch children into
 * SuccessBranch and FailureBranch. ChildrenToProcess exposes the bookmark, definitions and
 * branches for further processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Branches;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlVersion("7.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlName("QueryActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class DBQueryActivitySchema7000 : DBQueryActivitySchema6000
    {
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;

        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;

        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;

        public static XmlProperty Timeout = Constants7X.Properties.Timeout;

        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;

        public static XmlProperty SuccessBranch = Constants7X.Properties.SuccessBranch;

        public static XmlProperty FailureBranch = Constants7X.Properties.FailureBranch;

        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        public DBQueryActivitySchema7000()
        {
            // Runs before Add and the Updates. Only the 6.X static properties found in
            // Constants7X.Properties.RemovedIn7X are passed.
            Remove<DBQueryActivitySchema7000>(XmlProperty.GetStaticXmlProperties<DBQueryActivitySchema6000>(this).Where((XmlProperty xp) => Constants7X.Properties.RemovedIn7X.Contains(xp)));
            Add<DBQueryActivitySchema7000>();
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.ID, DBQueryActivitySchema6000.ID, Transformations.PassThroughValue);
            // Renamed properties: the 6.X Name and FriendlyName values land unchanged in
            // SystemName and DisplayName.
            Update<DBQueryActivitySchema7000>(SystemName, DBQueryActivitySchema6000.Name, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DisplayName, DBQueryActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            // Timeout has no 6.X field, so the 7.X property is both target and source.
            Update<DBQueryActivitySchema7000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.LastModifiedOn, DBQueryActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.LastModifiedBy, DBQueryActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.CreatedOn, DBQueryActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.CreatedBy, DBQueryActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.DataProviderId, DBQueryActivitySchema6000.DataProviderId, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.DataProviderName, DBQueryActivitySchema6000.DataProviderName, Transformations.PassThroughValue);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.QueryDefinition, DBQueryActivitySchema6000.QueryDefinition, Transformations.PassThroughNode);
            Update<DBQueryActivitySchema7000>(DBQueryActivitySchema6000.WriteDefinition, DBQueryActivitySchema6000.WriteDefinition, Transformations.PassThroughNode);
        }

        /// <summary>
        /// Union appends the five nodes to the base list and drops duplicates, so a node the base
        /// already returns is not visited twice.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode>
            {
                Bookmark[converted],
                DBQueryActivitySchema6000.QueryDefinition[converted],
                DBQueryActivitySchema6000.WriteDefinition[converted],
                SuccessBranch[converted],
                FailureBranch[converted]
            });
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            var variableName = "VariableName";
            // Every VariableName attribute under processed is rewritten using the Constants7X
            // duplicate mapping. An empty mapping makes this step do nothing.
            FindAndReplaceVariableName(processed, variableName, Constants7X.Transformations.GetVariableDuplicateMapping());

            // Children with no matching schema have a null key, so they are filed under
            // PFXmlSchema; ToDictionary cannot take a null key.
            var children = WorkflowXmlServices.GroupBySchemaType(original.ChildNodes.OfType<XmlNode>())
                                .ToDictionary(g => g.Key != null ? g.Key : typeof(PFXmlSchema));
            // Only the first child of each type is copied, as a deep clone, so original is left
            // untouched. SuccessBranch[processed] must already have a first child to receive it.
            if (children.ContainsKey(typeof(ActivityBranchDBSuccessSchema6000)))
                SuccessBranch[processed].FirstChild.AppendChild(children[typeof(ActivityBranchDBSuccessSchema6000)].First().CloneNode(true));
            if (children.ContainsKey(typeof(SuccessBranchSchema6000)))
                SuccessBranch[processed].FirstChild.AppendChild(children[typeof(SuccessBranchSchema6000)].First().CloneNode(true));
            // Fault branches go to FailureBranch. When both success kinds are present, both end up
            // under the same success container in this order.
            if (children.ContainsKey(typeof(FaultBranchSchema6000)))
                FailureBranch[processed].FirstChild.AppendChild(children[typeof(FaultBranchSchema6000)].First().CloneNode(true));
        }

        /// <summary>
        /// Walks root and every descendant depth-first, rewriting the named attribute wherever it
        /// occurs.
        /// </summary>
        public static void FindAndReplaceVariableName(XmlNode root, string name, IDictionary<string, string> variableDictMap)
        {
            if (!variableDictMap.Any())
                return;

            // Text and other non-element nodes have null Attributes, and the null-conditional
            // skips them.
            if (root.Attributes?[name] != null)
            {
                var attribute = root.Attributes[name];
                var map = new Dictionary<string, string>();
                foreach (var key in variableDictMap.Keys)
                {
                    // The "<<" and ">>" markers are removed from both the key and the value before
                    // matching, so "<<A>>" replaces a bare "A". Only whole names match, so
                    // "A" inside "AB" is left alone, and all names are replaced in one pass.
                    var keyValue = key.Replace("<<", "").Replace(">>", "");
                    // Keys that are empty after stripping are skipped. When two keys strip to the
                    // same name, the first one enumerated keeps its value.
                    if (keyValue.Length > 0 && !map.ContainsKey(keyValue))
                        map[keyValue] = variableDictMap[key].Replace("<<", "").Replace(">>", "");
                }
                if (map.Count > 0)
                {
                    // Keys are escaped and ordered longest first. The lookarounds forbid a word
                    // character on either side. Example: with A→X and AB→Y, "A+AB" becomes "X+Y",
                    // while "ABC" stays as is.
                    var pattern = @"(?<!\w)(?:" + string.Join("|", map.Keys.OrderByDescending(k => k.Length).Select(Regex.Escape)) + @")(?!\w)";
                    // Each match is exactly one key, so the lookup cannot miss. Replaced text is
                    // not scanned again, so mappings do not chain.
                    attribute.Value = Regex.Replace(attribute.Value, pattern, m => map[m.Value]);
                }
            }

            foreach (var node in root.ChildNodes)
                FindAndReplaceVariableName((XmlNode)node, name, variableDictMap);
        }
    }
}
