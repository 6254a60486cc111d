/*
 * A phone number device whose ID is the number itself, optionally paired with a dialed-digits
 * prefix. GetAllNumbers expands it into each form the number can appear in.
 */
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class PhoneNumber : Device
    {
        private String m_DigitsDialed;


        public String DigitsDialed
        {
            get { return m_DigitsDialed; }
            set { m_DigitsDialed = value; }
        }

        public PhoneNumber(Guid pKey,string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.PhoneNumber,pKey, null, iD, name, deviceMgr)
        {            
        }

        public List<string> GetAllNumbers()
        {
            List<String> numbers = new List<String>();

            // The bare ID always comes first. Example: ID "200" with DigitsDialed "9" yields
            // ["200", "9200"]. A null or empty prefix yields only ["200"].
            numbers.Add(ID);

            if (!string.IsNullOrEmpty(DigitsDialed))
            {
                numbers.Add(string.Format( "{0}{1}",DigitsDialed,ID));
            }

            return numbers;

        }

        /// <summary>
        /// Returns false without reading any configuration.
        /// </summary>
        public override bool Load()
        {
            return false;
        }

    }
}
