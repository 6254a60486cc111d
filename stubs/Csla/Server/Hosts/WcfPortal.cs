// Stand-in for CSLA .NET: the WCF data portal host (Csla.Server.Hosts.WcfPortal/IWcfPortal) and its
// request/response messages. Objects, criteria and context travel as one binary-serialized payload
// inside each message, so the server gets the real business types whatever the binding's data
// contract serializer; the server side runs Csla.Server.DataPortal.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Csla.Server.Hosts.WcfChannel;

namespace Csla.Server.Hosts
{
    [ServiceContract(Namespace = "http://ws.lhotka.net/WcfDataPortal")]
    public interface IWcfPortal
    {
        [OperationContract] WcfResponse Create(CreateRequest request);
        [OperationContract] WcfResponse Fetch(FetchRequest request);
        [OperationContract] WcfResponse Update(UpdateRequest request);
        [OperationContract] WcfResponse Delete(DeleteRequest request);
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
}

namespace Csla.Server.Hosts.WcfChannel
{
    /// <summary>Packs the message's values into bytes and back.</summary>
    internal static class Payload
    {
        public static byte[] Pack(params object[] values)
        {
            using (var buffer = new MemoryStream())
            {
                new BinaryFormatter().Serialize(buffer, values);
                return buffer.ToArray();
            }
        }

        public static object[] Unpack(byte[] data)
        {
            using (var buffer = new MemoryStream(data))
                return (object[])new BinaryFormatter().Deserialize(buffer);
        }
    }

    [DataContract]
    public class CreateRequest
    {
        public CreateRequest(Type objectType, object criteria, DataPortalContext context) { Data = Payload.Pack(objectType, criteria, context); }
        [DataMember] public byte[] Data { get; set; }
        public Type ObjectType => (Type)Payload.Unpack(Data)[0];
        public object Criteria => Payload.Unpack(Data)[1];
        public DataPortalContext Context => (DataPortalContext)Payload.Unpack(Data)[2];
    }

    [DataContract]
    public class FetchRequest
    {
        public FetchRequest(Type objectType, object criteria, DataPortalContext context) { Data = Payload.Pack(objectType, criteria, context); }
        [DataMember] public byte[] Data { get; set; }
        public Type ObjectType => (Type)Payload.Unpack(Data)[0];
        public object Criteria => Payload.Unpack(Data)[1];
        public DataPortalContext Context => (DataPortalContext)Payload.Unpack(Data)[2];
    }

    [DataContract]
    public class UpdateRequest
    {
        public UpdateRequest(object obj, DataPortalContext context) { Data = Payload.Pack(obj, context); }
        [DataMember] public byte[] Data { get; set; }
        public object Object => Payload.Unpack(Data)[0];
        public DataPortalContext Context => (DataPortalContext)Payload.Unpack(Data)[1];
    }

    [DataContract]
    public class DeleteRequest
    {
        public DeleteRequest(Type objectType, object criteria, DataPortalContext context) { Data = Payload.Pack(objectType, criteria, context); }
        [DataMember] public byte[] Data { get; set; }
        public Type ObjectType => (Type)Payload.Unpack(Data)[0];
        public object Criteria => Payload.Unpack(Data)[1];
        public DataPortalContext Context => (DataPortalContext)Payload.Unpack(Data)[2];
    }

    /// <summary>A DataPortalResult, or the exception the server ran into.</summary>
    [DataContract]
    public class WcfResponse
    {
        public WcfResponse(object result) { Data = Payload.Pack(result); }
        [DataMember] public byte[] Data { get; set; }
        public object Result => Payload.Unpack(Data)[0];
    }
}
