/*
 * Maps device type codes 1 to 52 to resource keys and answers ContainsKey for codes given as text.
 * Early codes map to runs of numeric keys; later codes mix scattered numbers with named keys held
 * as strings in the same table. Codes 0, 47 and 49 have no entry.
 */
using System.Linq;

namespace jaltaRen.Lookup.Translation
{
     public class DeviceTypes : TranslatorBase
    {
        protected override void LoadHashTable()
        {
            // For codes 1 to 15, key = code + 12, so code 4 gives 16.
            m_ResKeys.Add(1, 13);
            m_ResKeys.Add(2, 14);
            m_ResKeys.Add(3, 15);
            m_ResKeys.Add(4, 16);
            m_ResKeys.Add(5, 17);
            m_ResKeys.Add(6, 18);
            m_ResKeys.Add(7, 19);
            m_ResKeys.Add(8, 20);
            m_ResKeys.Add(9, 21);
            m_ResKeys.Add(10, 22);
            m_ResKeys.Add(11, 23);
            m_ResKeys.Add(12, 24);
            m_ResKeys.Add(13, 25);
            m_ResKeys.Add(14, 26);
            m_ResKeys.Add(15, 27);
            // Code 16 takes 407, while codes 17 to 27 take 396 to 406, so the offset of 379 holds
            // only from code 17 on.
            m_ResKeys.Add(16, 407);
            m_ResKeys.Add(17, 396);
            m_ResKeys.Add(18, 397);
            m_ResKeys.Add(19, 398);
            m_ResKeys.Add(20, 399);
            m_ResKeys.Add(21, 400);
            m_ResKeys.Add(22, 401);
            m_ResKeys.Add(23, 402);
            m_ResKeys.Add(24, 403);
            m_ResKeys.Add(25, 404);
            m_ResKeys.Add(26, 405);
            m_ResKeys.Add(27, 406);
            m_ResKeys.Add(28, 589);
            m_ResKeys.Add(29, 669);
            m_ResKeys.Add(30, 670);
            m_ResKeys.Add(31, 671);
            // A string value sits in the same table as numeric ones, so any code that reads
            // m_ResKeys values must accept both kinds.
            m_ResKeys.Add(32, "EmployeeDivision");
            m_ResKeys.Add(33, 1052);
            m_ResKeys.Add(34, 1053);
            m_ResKeys.Add(35, 1054);
            m_ResKeys.Add(36, 1057);
            m_ResKeys.Add(37, 1056);
            m_ResKeys.Add(38, 1055);
            m_ResKeys.Add(39, 1058);
            m_ResKeys.Add(40, 2079);
            m_ResKeys.Add(41, 2080);
            m_ResKeys.Add(42, 4052);
            m_ResKeys.Add(43, 4053);
            m_ResKeys.Add(44, "SupervisorEntity");
            m_ResKeys.Add(45, "ExtensionDivision");
            m_ResKeys.Add(46, "DNDReasonCodes");
            // Codes 47 and 49 are absent, so ContainsKey("47") returns false.
            m_ResKeys.Add(48, "AccountCodeGroups");
            m_ResKeys.Add(50, "Port");
            m_ResKeys.Add(51, "HuntGroup");
            m_ResKeys.Add(52, "Callflow");
        }

        public DeviceTypes(Languages eLanguage)
            : base(eLanguage)
        {
        }

        /// <summary>
        /// Same parse-then-lookup rule as CostingTollFraudType. A negative number, an empty
        /// string or a non-numeric string gives false.
        /// </summary>
        public override bool ContainsKey(string strKey)
        {
            if (strKey.Length > 0)
            {
                int key = -1;
                // TryParse accepts surrounding spaces and a leading sign, so " 5 " finds code 5,
                // while "-1" parses but is refused by the test below.
                if (!int.TryParse(strKey, out key))
                    return false;

                if (key >= 0)
                    return m_ResKeys.ContainsKey(key);
            }
            return false;
        }

    }  
}
