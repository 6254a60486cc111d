/*
 * Narrows the generic GetDataResponse payload to a DSCallAccounting data set.
 */
using System;
using System.Xml.Serialization;


using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName="GetCallAccountingDataResponse")]
    [Serializable]
    public class GetCallAccountingDataResponse : GetDataResponse
    {
        #region Constructors
        public GetCallAccountingDataResponse()
        {
        }
        #endregion
        /// <summary>
        /// Hides the base Data behind a typed view. The getter uses as, so a base Data of another
        /// type reads as null.
        /// </summary>
        public new DSCallAccounting Data 
        { 
            get { return base.Data as DSCallAccounting; }
            set { base.Data = value; }
        }

        /// <summary>
        /// Replaces Data with a new, empty DSCallAccounting.
        /// </summary>
        public override void CreateDataSet()
        {
            DSCallAccounting ds = new DSCallAccounting();
            Data = ds;
        }
    }
}
