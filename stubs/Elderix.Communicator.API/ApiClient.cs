// Stand-in for the client API of the desktop communicator (the MiCollab client's ApiClient, which
// drives that desktop program and which no registry serves). It holds only the members that
// Ignite's MiCollabClientController calls. Its data types are the service contracts of part 147,
// so it is compiled into the library (243's props) rather than into an assembly of its own.
// No communicator runs on this machine: the client never reports ready, logged on or licensed,
// and each request throws the API's own ApiNotReadyException, which the controller logs.
using System;
using System.Collections.Generic;

namespace Elderix.Communicator.API
{
    public class ApiClient
    {
        public event EventHandler ApiReady { add { } remove { } }

        public event EventHandler ApiNotLicensed { add { } remove { } }

        public event EventHandler LogonFailed { add { } remove { } }

        public event EventHandler UCATerminating { add { } remove { } }

        public event EventHandler<LogonEventArgs> LoggedOn { add { } remove { } }

        public IList<DeviceEndpoint> GetEndpoints()
        {
            throw new ApiNotReadyException();
        }

        public DeviceEndpoint GetActiveDevice()
        {
            throw new ApiNotReadyException();
        }

        public void SetNotification(DeviceEndpoint device, NotificationType type, bool set)
        {
            throw new ApiNotReadyException();
        }

        public void SetPresenceStatusData(string presenceStatus)
        {
            throw new ApiNotReadyException();
        }

        public void StartChatById(string id)
        {
            throw new ApiNotReadyException();
        }

        public DeviceCall Call(string dialable)
        {
            throw new ApiNotReadyException();
        }

        public void Answer(DeviceEndpoint endPoint)
        {
            throw new ApiNotReadyException();
        }

        public List<string> GetCorporateIds()
        {
            throw new ApiNotReadyException();
        }

        public List<ContactInfo> GetContactInfos(List<string> corporateIds)
        {
            throw new ApiNotReadyException();
        }

        public void Shutdown()
        {
        }
    }
}
