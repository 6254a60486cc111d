using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Communications.Messages;
using System.Data;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.EnterpriseServices.Configuration.Types;


namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// This class returns packed data from server to client
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SyncResponse<T> : Response where T: DataSet, new()
    {
        /// <summary>
        /// The parameterless constructor is needed by the new() constraint's counterparts and by
        /// XmlSerializer; Data stays null.
        /// </summary>
        public SyncResponse()
        {

        }

        /// <summary>
        /// The array is stored by reference, not copied.
        /// </summary>
        public SyncResponse(byte[] aData, DateTime aTimeStamp)
        {
            this.Data = aData;
            this.TimeStamp = aTimeStamp;
        }

        /// <summary>
        /// The Data as a packed byte array
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// The TimeStamp the data was sent as
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Unpack this sync response into a compatible dataset (XmlDataSet)
        /// </summary>
        public T ConvertToDataSet()
        {
            // Data must hold compressed serialized T; a null or foreign payload fails here.
            return Serializer.FromCompressedBytes<T>(this.Data);
        }

    }

    /// <summary>
    /// Defines <see cref="SyncYourSiteRequest"/>
    /// </summary>
   [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
   public class SyncYourSiteRequest : SyncRequest
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="SyncYourSiteRequest"/> class.
      /// </summary>
      public SyncYourSiteRequest()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="SyncYourSiteRequest"/> class.
      /// </summary>
      /// <param name="aSyncStamp">A sync stamp<see cref="Guid"/></param>
      public SyncYourSiteRequest(Guid aSyncStamp) : base(aSyncStamp)
      {
      }
   }

    /// <summary>
    /// Defines <see cref="SyncYourSiteResponse" />.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class SyncYourSiteResponse : SyncResponse<DSYourSite>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncYourSiteResponse"/> class.
        /// </summary>
        public SyncYourSiteResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncYourSiteResponse"/> class.
        /// </summary>
        /// <param name="aYourSite">A your site<see cref="Byte"/></param>
        /// <param name="aTimeStamp">A time stamp<see cref="DateTime"/></param>
        public SyncYourSiteResponse(byte[] aYourSite, DateTime aTimeStamp) : base(aYourSite, aTimeStamp)
        {
        }
    }
}
