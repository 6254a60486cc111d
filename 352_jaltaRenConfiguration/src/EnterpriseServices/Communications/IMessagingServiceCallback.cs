/*
 * Declares one-way callbacks that a duplex service invokes to push messages, pings and events to a
 * client; IsOneWay means the sender never waits for the handler.
 */
using System.ServiceModel;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{
  [ServiceContract]
  public interface IMessagingServiceCallback
  {
    [OperationContract(IsOneWay=true)]
    void OnMessageReceived(object sender, ReceivedEventArgs e);
    
    [OperationContract(IsOneWay = true)]
    void OnPingReceived(object sender, ReceivedEventArgs e);

    [OperationContract(IsOneWay=true)]
    void OnEventReceived(object sender, ReceivedEventArgs e);
  }
}
