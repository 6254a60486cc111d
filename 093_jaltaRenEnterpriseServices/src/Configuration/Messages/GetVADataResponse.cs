/*
 * Narrows the GetDataResponse payload to a DSVA data set.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.Tools;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class GetVADataResponse : GetDataResponse
    {
        /// <summary>
        /// Because this hides the base property with new, code holding a GetDataResponse reference
        /// sees the untyped base Data instead.
        /// </summary>
        public new DSVA Data
        {
            get { return base.Data as DSVA; }
            set { base.Data = value; }
        }

        /// <summary>
        /// Puts a new, empty DSVA into Data.
        /// </summary>
        public override void CreateDataSet()
        {
            DSVA ds = new DSVA();
            Data = ds;
        }
        #region Constructors
        public GetVADataResponse()
        {
        }
        #endregion
    }
}
