/*
 * Call-accounting call type identified by a Guid key and carrying a name. The two-argument
 * constructor marks the type valid at once. The key-only constructor leaves it invalid until Load
 * finds the matching row in the shared configuration dataset, copies the row's name and sets
 * IsValid.
 */
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    public class CallType : CAEntityBase
    {
        #region CallType Public Properties

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        #endregion


        #region Fields

        private string m_Name;
        #endregion

        #region CallType Constructors

        public CallType(System.Guid pkey)
        {
            m_PKey = pkey;
        }

        public CallType(System.Guid pkey, string name) : this(pkey)
        {
            m_Name = name;
            m_IsValid = true;
        }



        #endregion

        #region CallType Methods(Public)
        /// <summary>
        /// Returns false when no row has the key or when the lookup throws. Exceptions are logged
        /// at detail level and swallowed, which leaves the name and validity unchanged.
        /// </summary>
        public bool Load()
        {
            bool success = false;
            try
            {
                
                jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_CA_CallTypeRow row;
                row = BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_CA_CallType.FindByPkey(this.PKey);
                if (row != null)
                {
                    m_Name = row.Name;
                    m_IsValid = true;
                    success = true;
                }
            }
            catch (System.Exception oEx)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.DETAIL, "{0} {1}", oEx.Message, oEx.StackTrace);
            }

            return success;
            
        }

        #endregion
    }
}
