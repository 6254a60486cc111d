/*
 * Defines the memberless response to a call accounting update, plus a static Empty shortcut.
 */
using System;
using System.Xml.Serialization;


namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="UpdateCallAccountingDataResponse")]
    [Serializable]
    public class UpdateCallAccountingDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors
        public UpdateCallAccountingDataResponse()
        {
        }

        #endregion
        #region Public Properties
        /// <summary>
        /// Despite its name, Empty is not a shared instance. Each read returns a new object, so two
        /// reads never give the same reference.
        /// </summary>
        public static UpdateCallAccountingDataResponse Empty
        {
            get { return new UpdateCallAccountingDataResponse(); }
        }
        #endregion
    }
}
