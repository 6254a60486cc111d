using jaltaRen.Common;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Elderix.Routing.Common.Reporting.Voice.Callbacks
{
    /// <summary>
    /// Carries a callback data response to event handlers.
    /// </summary>
    public class CallbackDataEventArgs : EventArgs
    {
        public CallbackDataResponse Response { get; set; }
    }// class CallbackDataEventArgs

    /// <summary>
    /// Intentionally a DataContract and not a ServiceContract. KnownType lets the listed entity
    /// type deserialize inside the list.
    /// </summary>
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), ServiceBehavior( IgnoreExtensionDataObject = false ), KnownType(typeof(tblAction_VWM_CallbackRequest)), Serializable]// NOT ServiceContract as it is identical to the InstanceStore ServiceContract - DO NOT DELETE. Necessary for Microsoft to write CallbackDataRequest to instance store. [DataMember] attribute necessary for proper serialization
    public class CallbackDataRequest
    {
        [DataMember]
        public List<tblAction_VWM_CallbackRequest> CallbackRequests { get; set; }
    }// class CallbackDataRequest

    /// <summary>
    /// Both KnownType entries let this type be read back where the base DataResponse is expected.
    /// </summary>
    [DataContract( Namespace = "http://www.jaltaren.com/ivr" ), Serializable, KnownType( typeof( Data.DataResponse ) ), KnownType( typeof( CallbackDataResponse ) )]// NOT ServiceContract as it is identical to the InstanceStore ServiceContract - DO NOT DELETE. Necessary for Microsoft to write CallbackDataResponse to instance store. [DataMember] attribute necessary for proper serialization
    public class CallbackDataResponse : Data.DataResponse
    {
        [DataMember]
        public List<tblAction_VWM_CallbackRequest> CallbackRequests { get; set; }

        /// <summary>
        /// Tells receivers what kind of change the listed requests represent.
        /// </summary>
        [DataMember]// necessary for proper serialization
        public ChangeType ChangeType { get; set; }
    }// class CallbackDataResponse
}// namespace global::Elderix.Routing.Common.Reporting.Voice.Callbacks
