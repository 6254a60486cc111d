/*
 * Reads tab-separated text files and loads their rows into the telephone directory table of the
 * shared dataset. Each line goes through the inherited AddItem, which rejects bad dialables, fills
 * in a blank media server and merges duplicates. Rows from every file build up in the one dataset
 * that ParseForm returns.
 */
using System;
using System.Collections.Specialized;
using System.IO;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    public class CExportedOpsManTelDir : CTelDirElderixForm
    {
        /// <summary>
        /// Zero-based field positions in a tab-split line: name, dialable, prime flag, media
        /// server.
        /// </summary>
        private const int C_I_NAME_POSITION = 0;
        private const int C_I_DIALABLE_POSITION = 1;
        private const int C_I_IS_PRIME_POSITION = 2;
        private const int C_I_MEDIA_SERVER_POSITION = 3;

        /// <summary>
        /// Guid.Empty is passed as the media server key because each row names its media server as
        /// text in its fourth field.
        /// </summary>
        public CExportedOpsManTelDir(dsDevices dsData)
            : base(dsData, System.Guid.Empty)
        {
        }


        private bool ValidateDialable(String strDialable)
        {
            bool bValid = true;
            int iC = 0;
            if (strDialable.Length <= 0)
            {
                return false;
            }
            for (int iIndex = 0; iIndex < strDialable.Length; iIndex++)
            {
                iC = System.Convert.ToInt16(strDialable[iIndex]);
                switch (iC)
                {
                    case 35:  //ascii # character
                    case 42:  //ascii * character
                    case 48:  //ascii for number 0
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                        {
                            bValid = true;
                            break;
                        }
                    default:
                        {
                            iIndex = strDialable.Length + 1;
                            bValid = false;
                            break;
                        }
                }
            }
            return bValid;
        }


        #region BaseElderixForm Members

        /// <summary>
        /// Here each entry in scForm is a file path, not a report line as in the other form
        /// parsers.
        /// </summary>
        public override dsDevices ParseForm(StringCollection scForm)
        {
            LogMsg("CExportedOpsManTelDir.ParseForm", eMsgType.DEBUG, "CExportedOpsManTelDir.ParseForm");

            foreach (String strPath in scForm)
            {
                char cSeparator = '\t';  //use tab for separator char.
                int iLength = 0;

                // The false argument turns off byte order mark detection, so the file is read with
                // the reader's default encoding.
                using (StreamReader sr = new StreamReader(strPath, false))
                {
                    String strLine;
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        LogMsg("CExportedOpsManTelDir.ParseForm", eMsgType.DEBUG, String.Format("Current line {0}", strLine));

                        String strIsPrime = String.Empty;
                        String strDialable = String.Empty;
                        String strName = String.Empty;
                        String strMediaServer = String.Empty;

                        String[] strArray = strLine.Split(cSeparator);
                        iLength = strArray.Length;
                        // Lines with fewer than four fields are skipped and fields past the fourth
                        // are ignored. For example, "Smith\t2703\tYes\tMS1" gives name Smith,
                        // dialable 2703, prime Yes and server MS1. Fields are not trimmed before
                        // AddItem.
                        if (iLength > 3)
                        {
                            strName = strArray[C_I_NAME_POSITION];
                            strDialable = strArray[C_I_DIALABLE_POSITION];
                            strIsPrime = strArray[C_I_IS_PRIME_POSITION];
                            strMediaServer = strArray[C_I_MEDIA_SERVER_POSITION];

                            AddItem(strName, strIsPrime, strDialable, strMediaServer);
                        }
                    }
                }
            }
            // The dataset given to the constructor is returned.
            return m_dsData;
        }

        #endregion
    }
}
