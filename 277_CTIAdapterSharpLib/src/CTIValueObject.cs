/*
 * Adds a string value to an Id and label object, copies each assignment into its attributes and
 * can fill the value from a map keyed by Id.
 */
using System.Collections.Generic;

namespace CTIAdapterSharpLib
{
    public class CTIValueObject : CTIIdLabelObject
    {
        protected string m_Value;
        /// <summary>
        /// The setter also stores the value under Key.VALUE, so the field and the attribute stay in
        /// step.
        /// </summary>
        public virtual string Value { get { return m_Value; } set { m_Value = value; SetAttribute(Key.VALUE, value); } }

        public CTIValueObject(string Id, string Label = "") : base(Id, Label)
        {
        }

        ~CTIValueObject()
        {
        }

        public virtual void PopulateValueFromMap(Dictionary<string, string>  mapValues)
        {
            string sVal;
            // If the map has no entry for Id, Value is left unchanged.
            if (mapValues.ContainsKey(Id) && mapValues.TryGetValue(Id, out sVal))
            {
                Value = sVal;
            }
        }
    }
}
