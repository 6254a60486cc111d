// Stand-in for CSLA .NET: the WCF data portal host (Csla.Server.Hosts.WcfPortal/IWcfPortal) and its
// request/response messages. Objects and criteria travel with the NetDataContractSerializer, so the
// server gets the real business types; the server side runs Csla.Server.DataPortal.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using Csla.Server.Hosts.WcfChannel;

namespace Csla.Server.Hosts
{
    [ServiceContract(Namespace = "http://ws.lhotka.net/WcfDataPortal")]
    public interface IWcfPortal
    {
        [OperationContract] [UseNetDataContract] WcfResponse Create(CreateRequest request);
        [OperationContract] [UseNetDataContract] WcfResponse Fetch(FetchRequest request);
        [OperationContract] [UseNetDataContract] WcfResponse Update(UpdateRequest request);
        [OperationContract] [UseNetDataContract] WcfResponse Delete(DeleteRequest request);
    }

    /// <summary>The service: each call runs the server-side data portal; a failure goes back as the result.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class WcfPortal : IWcfPortal
    {
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public WcfResponse Create(CreateRequest request) => Run(() => new DataPortal().Create(request.ObjectType, request.Criteria, request.Context));

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public WcfResponse Fetch(FetchRequest request) => Run(() => new DataPortal().Fetch(request.ObjectType, request.Criteria, request.Context));

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public WcfResponse Update(UpdateRequest request) => Run(() => new DataPortal().Update(request.Object, request.Context));

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public WcfResponse Delete(DeleteRequest request) => Run(() => new DataPortal().Delete(request.ObjectType, request.Criteria, request.Context));

        private static WcfResponse Run(Func<DataPortalResult> call)
        {
            try
            {
                return new WcfResponse(call());
            }
            catch (Exception ex)
            {
                return new WcfResponse(ex);
            }
        }
    }

    /// <summary>Makes an operation serialize its messages with the NetDataContractSerializer.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UseNetDataContractAttribute : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters) { }
        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy) => Replace(description);
        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch) => Replace(description);
        public void Validate(OperationDescription description) { }

        private static void Replace(OperationDescription description)
        {
            var dcs = description.Behaviors.Find<DataContractSerializerOperationBehavior>();
            if (dcs == null || dcs is NetDataContractOperationBehavior) return;
            var index = description.Behaviors.IndexOf(dcs);
            description.Behaviors.Remove(dcs);
            description.Behaviors.Insert(index, new NetDataContractOperationBehavior(description) { MaxItemsInObjectGraph = dcs.MaxItemsInObjectGraph });
        }

        private sealed class NetDataContractOperationBehavior : DataContractSerializerOperationBehavior
        {
            public NetDataContractOperationBehavior(OperationDescription operation) : base(operation) { }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
                => new NetDataContractSerializer(name, ns);

            public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
                => new NetDataContractSerializer(name, ns);
        }
    }
}

namespace Csla.Server.Hosts.WcfChannel
{
    [DataContract]
    public class CreateRequest
    {
        public CreateRequest(Type objectType, object criteria, DataPortalContext context)
        {
            ObjectType = objectType; Criteria = criteria; Context = context;
        }
        [DataMember] public Type ObjectType { get; set; }
        [DataMember] public object Criteria { get; set; }
        [DataMember] public DataPortalContext Context { get; set; }
    }

    [DataContract]
    public class FetchRequest
    {
        public FetchRequest(Type objectType, object criteria, DataPortalContext context)
        {
            ObjectType = objectType; Criteria = criteria; Context = context;
        }
        [DataMember] public Type ObjectType { get; set; }
        [DataMember] public object Criteria { get; set; }
        [DataMember] public DataPortalContext Context { get; set; }
    }

    [DataContract]
    public class UpdateRequest
    {
        public UpdateRequest(object obj, DataPortalContext context)
        {
            Object = obj; Context = context;
        }
        [DataMember] public object Object { get; set; }
        [DataMember] public DataPortalContext Context { get; set; }
    }

    [DataContract]
    public class DeleteRequest
    {
        public DeleteRequest(Type objectType, object criteria, DataPortalContext context)
        {
            ObjectType = objectType; Criteria = criteria; Context = context;
        }
        [DataMember] public Type ObjectType { get; set; }
        [DataMember] public object Criteria { get; set; }
        [DataMember] public DataPortalContext Context { get; set; }
    }

    /// <summary>A DataPortalResult, or the exception the server ran into.</summary>
    [DataContract]
    public class WcfResponse
    {
        public WcfResponse(object result) { Result = result; }
        [DataMember] public object Result { get; set; }
    }
}
