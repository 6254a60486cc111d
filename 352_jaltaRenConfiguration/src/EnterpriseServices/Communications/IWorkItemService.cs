/*
 * Defines a two-way contract for work items in queues. Its operations add, acquire, release,
 * complete, cancel, get, update and clean up items, purge a queue, or list all of a queue's items.
 * Without XmlSerializerFormat, messages use WCF's default data contract serialization.
 */
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{ 
  [ServiceContract]
  public interface IWorkItemService
  {
    [OperationContract]
    AddResponse Add(AddRequest request);

    [OperationContract]
    AcquireResponse Acquire(AcquireRequest request);

    [OperationContract]
    ReleaseResponse Release(ReleaseRequest request);

    [OperationContract]
    CompleteResponse Complete(CompleteRequest request);

    [OperationContract]
    CancelResponse Cancel(CancelRequest request);

    [OperationContract]
    GetResponse Get(GetRequest request);

    [OperationContract]
    UpdateResponse Update(UpdateRequest request);

    [OperationContract]
    CleanupResponse Cleanup(CleanupRequest request);

    [OperationContract]
    PurgeQueueResponse PurgeQueue(PurgeQueueRequest request);

    [OperationContract]
    GetAllForQueueResponse GetAllForQueue(GetAllForQueueRequest request);
  }
}
