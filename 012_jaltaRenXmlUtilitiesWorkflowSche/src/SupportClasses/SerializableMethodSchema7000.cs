/*
 * Maps SerializableMethod from 6.X to 7.X under the prefix prwae. All six properties are paired
 * with themselves. Five go through PassThroughValue, and Parameters goes through
 * Convert_Parameters, which unwraps the collection inside the Parameters element. PreProcess then
 * adjusts the converted element's attributes after the base has run.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using Schema = jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.SupportClasses
{
    [PFXmlVersion("7.X")]
    [PFXmlName("SerializableMethod", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Execution;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SerializableMethodSchema7000 : SerializableMethodSchema6000
    {
        public SerializableMethodSchema7000()
        {
            Add<SerializableMethodSchema7000>();

            Update<SerializableMethodSchema7000>(Schema.SerializableMethodSchema6000.xName, Schema.SerializableMethodSchema6000.xName, Transformations.PassThroughValue);
            Update<SerializableMethodSchema7000>(Schema.SerializableMethodSchema6000.Name, Schema.SerializableMethodSchema6000.Name, Transformations.PassThroughValue);
            Update<SerializableMethodSchema7000>(Schema.SerializableMethodSchema6000.ParentType, Schema.SerializableMethodSchema6000.ParentType, Transformations.PassThroughValue);
            Update<SerializableMethodSchema7000>(Schema.SerializableMethodSchema6000.ParentTypeFull, Schema.SerializableMethodSchema6000.ParentTypeFull, Transformations.PassThroughValue);
            Update<SerializableMethodSchema7000>(Schema.SerializableMethodSchema6000.Signature, Schema.SerializableMethodSchema6000.Signature, Transformations.PassThroughValue);
            Update<SerializableMethodSchema7000>(Schema.SerializableMethodSchema6000.Parameters, Schema.SerializableMethodSchema6000.Parameters, Convert_Parameters);
        }

        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // The base call comes first, so the attribute fixes below act on whatever the base
            // leaves behind.
            base.PreProcess(converted, original, context);

            // An xName that is present but holds an empty value is removed outright rather than
            // kept empty. The null test guards the lookup, which can find nothing.
            if (Schema.SerializableMethodSchema6000.xName[converted] != null && Schema.SerializableMethodSchema6000.xName[converted].Value == string.Empty)
            {
                converted.Attributes.Remove(Schema.SerializableMethodSchema6000.xName[converted] as XmlAttribute);
            }

            // When the original carries a Name, its value is written to the converted element as
            // the Name attribute. XmlElement.SetAttribute replaces an existing Name instead of
            // adding a second one.
            if(Schema.SerializableMethodSchema6000.Name[original] != null)
            {
                (converted as XmlElement).SetAttribute("Name", Schema.SerializableMethodSchema6000.Name[original].Value);
            }
        }

        /// <summary>
        /// This is the same unwrapping as the other collection converters. For
        /// &lt;Parameters&gt;&lt;List&gt;&lt;P1/&gt;&lt;P2/&gt;&lt;/List&gt;&lt;/Parameters&gt; it
        /// yields P1 and P2. It returns null when the outer node is missing or empty, or when its
        /// first child has no children.
        /// </summary>
        static Func<XmlNode, XmlNode, XmlConversionContext, object> Convert_Parameters = (oldSettings, newSettings, context) =>
        {
            if (oldSettings != null && oldSettings.HasChildNodes)
            {
                var oldCollectionNode = oldSettings.FirstChild;
                if (oldCollectionNode.HasChildNodes)
                {
                    return oldCollectionNode.ChildNodes.OfType<XmlNode>();
                }

                return null;
            }
            return null;
        };
    }
}
