/*
 * Reads a tab-separated directory listing and passes each usable line to AddItem from the base
 * class. The name given to AddItem is the first two fields joined by a space, followed by the
 * fields at indices 3 and 2 and an optional switch field.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Specialized;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    public class CTelDirOpsManForm : CTelDirElderixForm
    {
        /// <summary>
        /// These are column indices into the tab-split line; indices 4 and 5 are never read.
        /// </summary>
        private const int C_I_NAME1_POSITION = 0;
        private const int C_I_NAME2_POSITION = 1;
        private const int C_I_DIALABLE_POSITION = 2;
        private const int C_I_ISPRIME_POSITION = 3;
        private const int C_I_SWITCH_POSITION = 6;

        public CTelDirOpsManForm(dsDevices dsData, Guid iFKMediaServer) : base(dsData, iFKMediaServer)
        {
        }

        public override dsDevices ParseForm(StringCollection scForm)
        {
            if (scForm is null)
            {
                return null;
            }
            int iMaxElements = 0;
            string strName;
            string strName1;
            string strName2;
            string strDefault;
            string strSwitch;
            const char cDelimiter = '\t';
            string[] strElements;
            foreach (var strLine in scForm)
            {
                // Empty lines are skipped. A line with no tab splits into one element and is
                // dropped by the count check.
                if (strLine.Length > 0)
                {
                    strName = string.Empty;
                    strName1 = string.Empty;
                    strName2 = string.Empty;
                    strDefault = string.Empty;
                    strSwitch = string.Empty;
                    strElements = strLine.Split(cDelimiter);
                    iMaxElements = strElements.Length;
                    // At least four fields are needed. For example, "Ann\tLee\t4021\tY" calls
                    // AddItem("Ann Lee", "Y", "4021", ""). The switch is filled in only when the
                    // line has seven or more fields.
                    if (iMaxElements > 3)
                    {
                        strName1 = strElements[C_I_NAME1_POSITION];
                        strName2 = strElements[C_I_NAME2_POSITION];
                        strName = strElements[C_I_DIALABLE_POSITION];
                        strDefault = strElements[C_I_ISPRIME_POSITION];
                        if (iMaxElements > C_I_SWITCH_POSITION)
                        {
                            strSwitch = strElements[C_I_SWITCH_POSITION];
                        }
                        AddItem($"{strName1} {strName2}", strDefault, strName, strSwitch);
                    }
                }
            }
            return m_dsData;
        }
    }
}
