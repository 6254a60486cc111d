using System;
using System.Collections.Specialized;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// This class is an implementation of the ICFormMachine for a Elderix SX-2000 phonebook 
    /// download form from the ops man. 
    /// </summary>
    public class CTelDirOpsManForm : CTelDirElderixForm
    {
        /********************************************************************
        *   CONSTANTS
        *********************************************************************/
        /// <summary>
        /// constant for first name position
        /// </summary>
        private const int C_I_NAME1_POSITION				= 0;

        /// <summary>
        /// constant for last name position
        /// </summary>
        private const int C_I_NAME2_POSITION				= 1;

        /// <summary>
        /// constatn for dialable position
        /// </summary>
        private const int C_I_DIALABLE_POSITION			    = 2;

        /// <summary>
        /// constant for is prime
        /// </summary>
        private const int C_I_ISPRIME_POSITION              = 3;

        /// <summary>
        /// constant for the switch
        /// </summary>
        private const int C_I_SWITCH_POSITION				= 6;

        /// <summary>
        /// Initializes a new instance of the <see cref="CTelDirOpsManForm"/> class.
        /// </summary>  
        public CTelDirOpsManForm(dsDevices dsData, Guid iFKMediaServer)
            : base( dsData, iFKMediaServer)
        {
        }

        #region ICFormMchine Members
        /// <summary>
        /// The functions reads the file in its 'current' state and sets the correct properties for this object. 
        /// You need to be careful not to lose track of the file so that you will not duplicate the data as you read
        /// it across many calls to the function
        /// </summary>
        public override dsDevices ParseForm(StringCollection scForm)
        {
            //validate our string collection
            if (scForm == null)
            {
                return null;
            }

            //variables used to examine the tels
            int iColCounter = 0;
            String strDialable = string.Empty;
            String strIsPrime =  string.Empty;
            String strFirstName = string.Empty;
            String strLastName = string.Empty;
            String strMediaServer = string.Empty;
            char cDelim ='\x09'; 
            String[] sTemp;


            //iterate through the strings
            foreach (string strLine in scForm)
            {
                if (strLine.Length > 0)
                {
                    //reset variables
                    strDialable = string.Empty;
                    strFirstName = string.Empty;
                    strLastName = string.Empty;
                    strMediaServer = string.Empty;
                    strIsPrime = string.Empty;

                    sTemp = strLine.Split(cDelim);
                    iColCounter = sTemp.Length;
                    // At least 4 columns are needed to reach the prime flag at index 3. Shorter
                    // lines are skipped.
                    if (iColCounter > 3)
                    {
                        //get the first name, last name and dialable
                        strFirstName =  sTemp[C_I_NAME1_POSITION];			
                        strLastName = sTemp[C_I_NAME2_POSITION];			
                        strDialable    = sTemp[C_I_DIALABLE_POSITION];	
                        strIsPrime    = sTemp[C_I_ISPRIME_POSITION];	
                        //find the media server name if there is one
                        if (iColCounter > C_I_SWITCH_POSITION)
                        {
                            strMediaServer = sTemp[C_I_SWITCH_POSITION];
                        }
                        //a tel doesn't exist in the array so add it to the array
                        AddItem( string.Format("{0} {1}", strFirstName,strLastName), strIsPrime, strDialable, strMediaServer );

                    }
                }
            }
            return m_dsData;
        }
        #endregion
    }
}
