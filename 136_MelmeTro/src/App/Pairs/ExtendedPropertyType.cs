/*
 * Two shared instances, KeyValuePair and XmlBlob, select how ExtendedProperty writes its value. No
 * custom kinds exist.
 */
using System;

namespace App.Pairs
{
	internal sealed class ExtendedPropertyType
    {
        public static ExtendedPropertyType KeyValuePair = new ExtendedPropertyType("KeyValuePair");
        public static ExtendedPropertyType XmlBlob = new ExtendedPropertyType("XmlBlob");

        private String name = "";

        private ExtendedPropertyType(String name)
        {
            this.name = name;
        }

        public String GetValue()
        {
            return name;
        }

        /// <summary>
        /// The comparison is case-insensitive, so KEYVALUEPAIR or xmlblob both match. Parse returns
        /// only one of the two shared instances, which is what lets ExtendedProperty compare by
        /// reference. Unmatched text throws OperationException rather than creating a new type.
        /// </summary>
        public static ExtendedPropertyType Parse(String text)
        {
            String lowered = text.ToLower();
            if (ExtendedPropertyType.KeyValuePair.GetValue().ToLower().Equals(lowered)) {
                return ExtendedPropertyType.KeyValuePair;
            }
            if (ExtendedPropertyType.XmlBlob.GetValue().ToLower().Equals(lowered)) {
                return ExtendedPropertyType.XmlBlob;
            }
            throw new OperationException("The value [" + text + "] is not a valid value for ExtendedProperty schema.");
        }
    }
}
