/*
 * Wraps a string so that CompareTo acts as a case-insensitive "contains" test: it returns 0 when
 * the argument is found or is not a non-empty string, and 1 otherwise.
 */
using System;

namespace jaltaRen.WinForms.Monitors.Alarms
{
    public class StringLikeMatcher : IComparable
    {
        readonly string m_data;

        public StringLikeMatcher(string data)
        {
            m_data = data;
        }

        public int CompareTo(Object obj)
        {
            int result = 0;

            string objData = obj as string;

            if (string.IsNullOrEmpty(objData) == false)
            {
                string thisData = m_data.ToLower();
                string objLower = objData.ToLower();

                bool bThisContainsObj = thisData.Contains(objLower);
                // For example, data "Disk Full" with obj "full" gives 0, and with obj "cpu" gives
                // 1.
                result = Convert.ToInt32(!bThisContainsObj);
            }

            return result;
        }   
    }

}
