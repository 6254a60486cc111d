/*
 * Exposes one two-way operation that returns client history for a GetClientHistoryRequest.
 */
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
  [ServiceContract]
  public interface IMultiMediaService
  {
    [OperationContract]
    GetClientHistoryResponse GetClientHistory(GetClientHistoryRequest request);
  }
}
