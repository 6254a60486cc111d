/*
 * Describes the QueueConditionCollection element across 6.X, 7.X and 8.X and tells the versions
 * apart by their child elements. Each IsMatch first checks the element name, then looks for a
 * child tied to FailedRecords. 6.X needs the exact local name
 * QueueConditionCollection.FailedRecords, 7.X accepts any local name ending in FailedRecords, and
 * 8.X matches only when no such child exists. The 6.X schema declares the collection properties,
 * and 7.X and 8.X both pass each of them through unchanged. In 8.X, an empty name attribute is
 * also removed during pre-processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;


namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Condtions
{
    [PFXmlVersion("8.X")]
    [PFXmlName("QueueConditionCollection", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("pcb", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueConditionCollectionSchema8000 : QueueConditionCollectionSchema7000
    {
        public QueueConditionCollectionSchema8000() : base()
        {
            // Registers the same seven pass-through rules as 7.X under this version, so each 6.X
            // property reaches an 8.X node with its value as is.
            this.Update<QueueConditionCollectionSchema8000>(QueueConditionCollectionSchema6000.xName, QueueConditionCollectionSchema6000.xName, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema8000>(QueueConditionCollectionSchema6000.AllowEdit, QueueConditionCollectionSchema6000.AllowEdit, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema8000>(QueueConditionCollectionSchema6000.AllowNew, QueueConditionCollectionSchema6000.AllowNew, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema8000>(QueueConditionCollectionSchema6000.AllowRemove, QueueConditionCollectionSchema6000.AllowRemove, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema8000>(QueueConditionCollectionSchema6000.RaiseListChangedEvents, QueueConditionCollectionSchema6000.RaiseListChangedEvents, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema8000>(QueueConditionCollectionSchema6000.RaisePropertyChangedEventOnChildren, QueueConditionCollectionSchema6000.RaisePropertyChangedEventOnChildren, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema8000>(QueueConditionCollectionSchema6000.TotalNumberOfRecords, QueueConditionCollectionSchema6000.TotalNumberOfRecords, Transformations.PassThroughValue);
        }

        /// <summary>
        /// Only delegates to the base Convert and adds no behaviour of its own.
        /// </summary>
        public override XmlNode Convert(XmlNode toConvert, XmlConversionContext context)
        {
            return base.Convert(toConvert, context);
        }

        /// <summary>
        /// Runs the base pre-processing first, then removes the name attribute from the converted
        /// node when it is present but empty.
        /// </summary>
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            base.PreProcess(converted, original, context);

            // The null check covers a node with no name. Only an exactly empty value is removed,
            // so a value of spaces is kept.
            if (QueueConditionCollectionSchema6000.xName[converted] != null && QueueConditionCollectionSchema6000.xName[converted].Value == string.Empty)
            {
                // The property is cast to XmlAttribute because XmlAttributeCollection.Remove takes
                // an attribute.
                converted.Attributes.Remove(QueueConditionCollectionSchema6000.xName[converted] as XmlAttribute);
            }
        }

        /// <summary>
        /// The 7.X and 8.X schemas declare the same element name and namespace, so the
        /// FailedRecords child is what separates them. For example, a collection with a
        /// QueueConditionCollection.FailedRecords child fails here and passes the 7.X test. One
        /// with no such child matches here and fails the 7.X test.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
            {
                if (node.ChildNodes.OfType<XmlElement>().Any(e => e.LocalName.EndsWith("FailedRecords")) == false)
                {
                    //this is a definitive match
                    return true;
                }
            }
            //not a match or a possible match
            return false;
        }
    }

    [PFXmlVersion("7.X")]
    [PFXmlName("QueueConditionCollection", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("pcb", "clr-namespace:jaltaRen.Configuration.BusinessObjects;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueConditionCollectionSchema7000 : QueueConditionCollectionSchema6000
    {
        /// <summary>
        /// Repeats the pass-through rule for each 6.X property under this version; the properties
        /// keep their 6.X names.
        /// </summary>
        public QueueConditionCollectionSchema7000()
            : base()
        {
            this.Update<QueueConditionCollectionSchema7000>(QueueConditionCollectionSchema6000.xName, QueueConditionCollectionSchema6000.xName, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema7000>(QueueConditionCollectionSchema6000.AllowEdit, QueueConditionCollectionSchema6000.AllowEdit, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema7000>(QueueConditionCollectionSchema6000.AllowNew, QueueConditionCollectionSchema6000.AllowNew, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema7000>(QueueConditionCollectionSchema6000.AllowRemove, QueueConditionCollectionSchema6000.AllowRemove, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema7000>(QueueConditionCollectionSchema6000.RaiseListChangedEvents, QueueConditionCollectionSchema6000.RaiseListChangedEvents, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema7000>(QueueConditionCollectionSchema6000.RaisePropertyChangedEventOnChildren, QueueConditionCollectionSchema6000.RaisePropertyChangedEventOnChildren, Transformations.PassThroughValue);
            this.Update<QueueConditionCollectionSchema7000>(QueueConditionCollectionSchema6000.TotalNumberOfRecords, QueueConditionCollectionSchema6000.TotalNumberOfRecords, Transformations.PassThroughValue);
        }

        public override XmlNode Convert(XmlNode toConvert, XmlConversionContext context)
        {
            return base.Convert(toConvert, context);
        }

        /// <summary>
        /// LocalName excludes the prefix, so a child such as QueueConditionCollection.FailedRecords
        /// counts whatever prefix it carries. A node without such a child is left to the 8.X test.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
            {
                if (node.ChildNodes.OfType<XmlElement>().Any(e => e.LocalName.EndsWith("FailedRecords")) == true)
                {
                    //this is a definitive match
                    return true;
                }
            }
            //not a match or a possible match
            return false;
        }
    }


    [PFXmlVersion("6.X")]
    [PFXmlName("QueueConditionCollection", "clr-namespace:jaltaRen.BusinessObjects;Assembly=jaltaRen.BusinessObjects")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    public class QueueConditionCollectionSchema6000 : PFXmlSchema
    {
        /// <summary>
        /// Name reuses the shared 6.X definition. The others are generated here with defaults:
        /// "True" for all five Allow and Raise flags, as bool.ToString gives it, and "0" for
        /// TotalNumberOfRecords.
        /// </summary>
        public static XmlProperty xName = Constants6X.Properties.Name;
        public static XmlProperty AllowEdit = XmlProperty.Generate("AllowEdit", true.ToString());
        public static XmlProperty AllowNew = XmlProperty.Generate("AllowNew", true.ToString());
        public static XmlProperty AllowRemove = XmlProperty.Generate("AllowRemove", true.ToString());
        public static XmlProperty RaiseListChangedEvents = XmlProperty.Generate("RaiseListChangedEvents", true.ToString());
        public static XmlProperty RaisePropertyChangedEventOnChildren = XmlProperty.Generate("RaisePropertyChangedEventOnChildren", true.ToString());
        public static XmlProperty TotalNumberOfRecords = XmlProperty.Generate("TotalNumberOfRecords", "0");

        public QueueConditionCollectionSchema6000() : base()
        {
            this.Add<QueueConditionCollectionSchema6000>();
        }

        /// <summary>
        /// Compares the child's local name exactly, so a child named Other.FailedRecords does not
        /// match here even though it would pass the EndsWith test used by 7.X.
        /// </summary>
        public override bool IsMatch(XmlNode node)
        {
            if (XmlName.IsMatch(node))
            {
                if (node.ChildNodes.OfType<XmlElement>().Any(e => e.LocalName == "QueueConditionCollection.FailedRecords") == true)
                {
                    //this is a definitive match
                    return true;
                }
            }
            //not a match or a possible match
            return false;
        }
    }
}
