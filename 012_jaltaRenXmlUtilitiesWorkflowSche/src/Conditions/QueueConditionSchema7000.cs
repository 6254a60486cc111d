/*
 * Defines the 7.0.X-8.X queue condition schema, plus a second schema for the same element name
 * that matches only nodes whose StatType is not a valid eQueueStatType name. The two IsMatch
 * overrides split nodes by whether StatType parses as the enum. Parseable nodes go to
 * QueueConditionSchema7000, which registers an Update with a transformation for each property. The
 * rest match BuggedQueueConditionSchema7000, which is marked as made obsolete by
 * QueueConditionSchema7000. ConvertObsolete rebuilds such a node in the current document and turns
 * its StatType text, either localized display text or an older short name, into an enum name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;

using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.Common;
using System.Globalization;
using jaltaRen.Framework.Common;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("7.0.X-8.X")]
    [PFXmlName("QueueCondition", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("pcb", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueConditionSchema7000 : QueueConditionSchema6000, IMakeObsolete<BuggedQueueConditionSchema7000>, IMakeObsolete
    {	
        public QueueConditionSchema7000()
        {
            // The lambda given to PassThroughGuid returns a new Guid each time it is called.
            Update<QueueConditionSchema7000>(ID, ID, Transformations.PassThroughGuid(context => Guid.NewGuid()));
            Update<QueueConditionSchema7000>(xName, xName, Transformations.PassThroughValue);
            Update<QueueConditionSchema7000>(StatType, StatType, Transformations.PassThroughValue);
            Update<QueueConditionSchema7000>(QueueConditionId, QueueConditionId, Transformations.PassThroughValue);
            Update<QueueConditionSchema7000>(Operator, Operator, Transformations.PassThroughValue);
            Update<QueueConditionSchema7000>(ValueToEvaluate, ValueToEvaluate, Transformations.PassThroughValue);
            // OrderedIndex is the only property here that uses PassThroughInt, with 0 as its
            // argument; the others pass their text through.
            Update<QueueConditionSchema7000>(OrderedIndex, OrderedIndex, Transformations.PassThroughInt(0));
            // GroupingData's entry gives DecisionType as its second argument, and DecisionType's
            // own entry on the next line names itself, so both entries point at DecisionType.
            Update<QueueConditionSchema7000>(GroupingData, DecisionType, Transformations.PassThroughValue);
            Update<QueueConditionSchema7000>(DecisionType, DecisionType, Transformations.PassThroughValue);
            Update<QueueConditionSchema7000>(Parent, Parent, Transformations.PassThroughNode);
        }

        /// <summary>
        /// Any of xName, QueueConditionId, Operator, GroupingData or DecisionType whose value is
        /// exactly the empty string is removed from the converted node's attributes. ID, StatType,
        /// ValueToEvaluate and OrderedIndex are kept even when empty. Parent is removed as a child
        /// element when it has no child nodes, which is why ChildrenToProcess checks Parent for
        /// null.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            if(xName[converted].Value == String.Empty)
                converted.Attributes.Remove(xName[converted] as XmlAttribute);
            if(QueueConditionId[converted].Value == String.Empty)
                converted.Attributes.Remove(QueueConditionId[converted] as XmlAttribute);
            if(Operator[converted].Value == String.Empty)
                converted.Attributes.Remove(Operator[converted] as XmlAttribute);
            if(GroupingData[converted].Value == String.Empty)
                converted.Attributes.Remove(GroupingData[converted] as XmlAttribute);
            if(DecisionType[converted].Value == String.Empty)
                converted.Attributes.Remove(DecisionType[converted] as XmlAttribute);
            if(!Parent[converted].HasChildNodes)
                converted.RemoveChild(Parent[converted]);
        }

        /// <summary>
        /// Where the 6.X override adds the Parent element itself, this one adds Parent's first
        /// child, and only when Parent[converted] is non-null; otherwise the base children are
        /// returned unchanged.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            if(Parent[converted] != null)
                return base.ChildrenToProcess(converted, context).Union(
                    new List<XmlNode>()
                    {
                        Parent[converted].FirstChild
                    });
            return base.ChildrenToProcess(converted, context);
        }

        public override bool IsMatch(XmlNode node)
        {
            // Enum.TryParse here is case-sensitive and also accepts numeric strings, so
            // "AGENTS_AVAILABLE" and "0" both match but "agents_available" does not; the parsed
            // value is discarded.
            return XmlName.IsMatch(node) && Enum.TryParse(StatType[node].Value, out eQueueStatType retval);
        }

        /// <summary>
        /// Builds a new node with GenerateNode in context.CurrentDocument and copies each value
        /// from the obsolete node, reading through BuggedQueueConditionSchema7000's descriptors;
        /// only StatType is transformed. ImportNode with deep set to true copies Parent's first
        /// child and its subtree into the converted node's document before it is appended.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, BuggedQueueConditionSchema7000 obsoleteSchema, XmlConversionContext context)
        {
            XmlNode converted = null;
            converted = GenerateNode(context.CurrentDocument, context);
            ID[converted].Value = BuggedQueueConditionSchema7000.ID[obsolete].Value;
            xName[converted].Value = BuggedQueueConditionSchema7000.xName[obsolete].Value;
            // For example, an obsolete StatType of "AvgTimeToAnswer" that matches no localized
            // entry becomes AVERAGE_TIME_TO_ANSWER.
            StatType[converted].Value = eQueueStatTypeTransform(BuggedQueueConditionSchema7000.StatType[obsolete].Value, context);
            QueueConditionId[converted].Value = BuggedQueueConditionSchema7000.QueueConditionId[obsolete].Value;
            Operator[converted].Value = BuggedQueueConditionSchema7000.Operator[obsolete].Value;
            ValueToEvaluate[converted].Value = BuggedQueueConditionSchema7000.ValueToEvaluate[obsolete].Value;
            OrderedIndex[converted].Value = BuggedQueueConditionSchema7000.OrderedIndex[obsolete].Value;
            GroupingData[converted].Value = BuggedQueueConditionSchema7000.GroupingData[obsolete].Value;
            DecisionType[converted].Value = BuggedQueueConditionSchema7000.DecisionType[obsolete].Value;
            if (BuggedQueueConditionSchema7000.Parent[obsolete] != null)
            {
                // If the obsolete Parent exists but has no children, nothing is appended and the
                // converted Parent stays as GenerateNode produced it.
                var OldChild = BuggedQueueConditionSchema7000.Parent[obsolete].HasChildNodes ? BuggedQueueConditionSchema7000.Parent[obsolete].FirstChild : null;
                if(OldChild != null)
                    Parent[converted].AppendChild(converted.OwnerDocument.ImportNode(OldChild, true));
            }            
            return converted;
        }

        /// <summary>
        /// Walks every Languages value, turns it into a culture name with GetStringValue, and
        /// compares the lowercased input against each localized display string of eQueueStatType in
        /// that culture. It returns the key of the first match, so the order of languages and
        /// entries decides which key wins.
        /// </summary>
        private static Func<string, XmlConversionContext, string> eQueueStatTypeTransform = new Func<string, XmlConversionContext, string>((old, context) =>
        {
            foreach (var lang in Enum.GetValues(typeof(Languages)).Cast<Languages>().Select(l => l.GetStringValue()))
                foreach(var entry in LocalizableEnumConverter<eQueueStatType>.GetLocalizedLookupTable(new CultureInfo(lang))) {
                    if (old.ToLower() == entry.Value.ToLower())
                        return entry.Key.ToString();
                }
            // These three checks run only when no localized entry matched, and unlike the lookup
            // above they are case-sensitive.
            if (old == "AgentsUnavailable")
                return eQueueStatType.AGENTS_UNAVAILABLE.ToString();
            if (old == "AvgTimeToAbandon")
                return eQueueStatType.AVERAGE_TIME_TO_ABANDON.ToString();
            if (old == "AvgTimeToAnswer")
                return eQueueStatType.AVERAGE_TIME_TO_ANSWER.ToString();
            // Any text that is still unrecognized becomes AGENTS_AVAILABLE, the same default the
            // StatType property declares.
            return eQueueStatType.AGENTS_AVAILABLE.ToString();
        });

        /// <summary>
        /// Because the argument is cast with "as", its static type is
        /// BuggedQueueConditionSchema7000, so overload resolution calls the typed ConvertObsolete
        /// rather than this method again; any other schema type throws a plain Exception.
        /// </summary>
        public XmlNode ConvertObsolete(XmlNode obsolete, PFXmlSchema obsoleteSchema, XmlConversionContext context)
        {
            if(obsoleteSchema is BuggedQueueConditionSchema7000)
                return ConvertObsolete(obsolete, obsoleteSchema as BuggedQueueConditionSchema7000, context);
                        
            throw new Exception("Unknown Obsolete Conversion Path");
        }
    }

    /// <summary>
    /// Declares the same element name and namespaces as QueueConditionSchema7000, but only for
    /// 7.0.X, and repeats QueueConditionSchema6000's properties and defaults instead of inheriting
    /// them; ConvertObsolete reads obsolete nodes through these fields.
    /// </summary>
    [PFXmlVersion("7.0.X")]
    [PFXmlMadeObsoleteBy(typeof(QueueConditionSchema7000))]
    [PFXmlName("QueueCondition", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("pcb", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class BuggedQueueConditionSchema7000 : PFXmlSchema
    {
        public static XmlProperty ID = Constants6X.Properties.ID;
        public static XmlProperty xName = Constants6X.Properties.Name;
        public static XmlProperty StatType = XmlProperty.Generate("StatType", eQueueStatType.AGENTS_AVAILABLE.ToString());
        public static XmlProperty QueueConditionId = XmlProperty.Generate("QueueConditionId", Guid.Empty.ToString());
        public static XmlProperty Operator = XmlProperty.Generate("Operator", "Equal");
        public static XmlProperty ValueToEvaluate = XmlProperty.Generate("ValueToEvaluate", "0");
        public static XmlProperty OrderedIndex = XmlProperty.Generate("OrderedIndex", "1");
        public static XmlProperty GroupingData = XmlProperty.Generate("GroupingData", "Or");
        public static XmlProperty DecisionType = XmlProperty.Generate("DecisionType", "Or");
        public static XmlProperty Parent = XmlProperty.Generate("Parent", "", XmlNodeFormat.ParentQualifiedElement);

        public BuggedQueueConditionSchema7000()
        {
            Add<BuggedQueueConditionSchema7000>();
        }

        public override bool IsMatch(XmlNode node)
        {
            // This is the exact negation of QueueConditionSchema7000's StatType test, so for a
            // node whose name matches, exactly one of the two schemas matches.
            return XmlName.IsMatch(node) && !Enum.TryParse(StatType[node].Value, out eQueueStatType retval);
        }    
    }    
}
