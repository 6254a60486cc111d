/*
 * Names contact event kinds: one shared Anniversary instance, plus custom instances that Parse
 * makes for any other text.
 */
using System;

namespace App.Pairs
{
	internal sealed class EventType
    {
        public static readonly EventType Anniversary = new EventType("anniversary");

        private String name;
        private bool isCustom = false;

        private EventType(String name)
        {
            this.name = name;
        }

        private EventType(String name, bool isCustom)
        {
            this.name = name;
            this.isCustom = isCustom;
        }

        public String GetValue()
        {
            return name;
        }

        public bool IsCustom()
        {
            return isCustom;
        }

        public String GetName()
        {
            return name;
        }

        /// <summary>
        /// GetValue and GetName return the same field, so both comparisons test one string, and
        /// "anniversary" in any case gives the shared instance. Other text keeps its original case
        /// as the custom name, which ContactEvent writes as a label.
        /// </summary>
        public static EventType Parse(String text)
        {
            String lowered = text.ToLower();
            if (Anniversary.GetValue().ToLower().Equals(lowered) || Anniversary.GetName().ToLower().Equals(lowered)) {
                return Anniversary;
            }
            return new EventType(text, true);
        }
    }
}
