/*
 * Defines the duplex messaging contract a client calls, while IMessagingServiceCallback carries
 * deliveries back on the same channel. Subscriptions are opened with Subscribe and closed with
 * UnSubscribe or CancelSubscriptions. Services announce themselves with RegisterService, leave
 * with UnRegisterService and are listed by GetRegisteredServices. Every operation takes one
 * request object and returns one response object, so fields can be added to a message without
 * changing the operation's signature.
 */
using System;
using System.ServiceModel;
using System.Messaging;
using System.Configuration;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{
  /// <summary>
  /// Because a CallbackContract is set, only bindings that support duplex sessions can host this
  /// contract. Name and Namespace fix the contract's published identity, so renaming the interface
  /// leaves the wire contract unchanged.
  /// </summary>
  [ServiceContract(Namespace="http://www.jaltaren.com/es/2005/07/communications/",
    Name = "MessagingService",
    CallbackContract = typeof(IMessagingServiceCallback))]
  public interface IMessagingService
  {
    /// <summary>
    /// Each Action is a fixed string, so the operation's wire identity stays the same if the method
    /// is renamed. XmlSerializerFormat makes the request and response types serialize through
    /// XmlSerializer, so their public members and XML attributes, not data-contract attributes,
    /// define the message shape.
    /// </summary>
    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/Subscribe")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(SubscribeResponse)),
     ServiceKnownType(typeof(SubscribeRequest))]
    SubscribeResponse Subscribe(SubscribeRequest request);

    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/UnSubscribe")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(UnSubscribeResponse)),
     ServiceKnownType(typeof(UnSubscribeRequest))]
    UnSubscribeResponse UnSubscribe(UnSubscribeRequest request);
    
    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/FireEvent")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(FireEventResponse)),
     ServiceKnownType(typeof(FireEventRequest))]
    FireEventResponse FireEvent(FireEventRequest request);

    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/SendMessage")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(SendMessageResponse)),
     ServiceKnownType(typeof(SendMessageRequest))]
    SendMessageResponse SendMessage(SendMessageRequest request);
    
    /// <summary>
    /// Ping has the same request/response shape; the callback contract separately declares a
    /// one-way OnPingReceived operation.
    /// </summary>
    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/Ping")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(PingResponse)),
     ServiceKnownType(typeof(PingRequest))]
    PingResponse Ping(PingRequest request);
    
    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/RegisterService")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(RegisterServiceResponse)),
     ServiceKnownType(typeof(RegisterServiceRequest))]
    RegisterServiceResponse RegisterService(RegisterServiceRequest request);

    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/UnRegisterService")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(UnRegisterServiceResponse)),
     ServiceKnownType(typeof(UnRegisterServiceRequest))]
    UnRegisterServiceResponse UnRegisterService(UnRegisterServiceRequest request);

    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/BroadcastMessage")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(BroadcastMessageResponse)),
     ServiceKnownType(typeof(BroadcastMessageRequest))]
    BroadcastMessageResponse BroadcastMessage(BroadcastMessageRequest request);

    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/GetRegisteredServices")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(GetRegisteredServicesResponse)),
     ServiceKnownType(typeof(GetRegisteredServicesRequest))]
    GetRegisteredServicesResponse GetRegisteredServices(GetRegisteredServicesRequest request);

    [OperationContract(ReplyAction = "*", Action = "http://www.jaltaren.com/es/2005/07/communications/CancelSubscriptions")]
    [XmlSerializerFormat]
    [ServiceKnownType(typeof(CancelSubscriptionsResponse)),
     ServiceKnownType(typeof(CancelSubscriptionsRequest))]
    CancelSubscriptionsResponse CancelSubscriptions(CancelSubscriptionsRequest request);
  }
}
