/*
 * Holds one alarm: the AlarmTypes value given to the constructor, a list of string parameters, and
 * a new Guid generated for each instance.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Framework.Telephony.Alarms;
using jaltaRen.Framework.Telephony;

namespace jaltaRen.Framework.Telephony
{
    public class Alarm
    {
        public Alarm(AlarmTypes type)
        {
            Type = type;
            m_alarmID = Guid.NewGuid();
        }

        public AlarmTypes Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// Stays null until a caller assigns a list, because the constructor never creates one.
        /// </summary>
        public List<string> Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        public void Set()
        {

        }
        public void Clear()
        {

        }

        private AlarmTypes m_type;
        private List<string> m_parameters;
        private Guid m_alarmID;
    }
}
