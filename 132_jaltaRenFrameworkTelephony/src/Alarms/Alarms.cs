/*
 * A strongly typed list of Alarm objects built on CollectionBase. Each member forwards to the base
 * class's List, so the base class's validation and change hooks run on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;


namespace jaltaRen.Framework.Telephony.Alarms
{
    public class Alarms : CollectionBase
    {
        public Alarm this[int index]
        {
            get { return ((Alarm)List[index]); }
            set { List[index] = value; }
        }

        public int Add(Alarm value)
        {
            return (List.Add(value));
        }

        public int IndexOf(Alarm value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, Alarm value)
        {
            List.Insert(index, value);
        }

        public void Remove(Alarm value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// Contains and IndexOf compare with Equals. Alarm does not override Equals, so only the
        /// same instance matches, not another alarm with the same type.
        /// </summary>
        public bool Contains(Alarm value)
        {
            return (List.Contains(value));
        }
    }
}
