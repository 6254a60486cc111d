using System;
using System.ServiceModel;

/*
 * The ECAPI message contracts, written from their callers (ECAPIServiceClient): only the members
 * the program reads or sets. Names stand in the contract's namespace; the service's own wrapper
 * element names and its addressing headers are not known here.
*/

namespace brarenia.ECAPIService
{
    [MessageContract(WrapperNamespace = Response.Ns)]
    public class Response
    {
        internal const string Ns = "http://www.brareniaAnalytics.com/Encore/ECAPI";

        [MessageBodyMember(Namespace = Ns, Order = 0)]
        public int responseCode;

        [MessageBodyMember(Namespace = Ns, Order = 1)]
        public string responseMessage;
    }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class InitStationRequest
    {
        [MessageBodyMember(Namespace = Response.Ns)]
        public string extension;
    }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class InitStationResponse : Response
    {
        [MessageBodyMember(Namespace = Ns, Order = 2)]
        public string unit;

        [MessageBodyMember(Namespace = Ns, Order = 3)]
        public string port;
    }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class AssignRequest
    {
        [MessageBodyMember(Namespace = Response.Ns, Order = 0)]
        public string unit;

        [MessageBodyMember(Namespace = Response.Ns, Order = 1)]
        public string port;

        [MessageBodyMember(Namespace = Response.Ns, Order = 2)]
        public string fieldName;

        [MessageBodyMember(Namespace = Response.Ns, Order = 3)]
        public string fieldValue;
    }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class GetURLRequest
    {
        [MessageBodyMember(Namespace = Response.Ns, Order = 0)]
        public string unit;

        [MessageBodyMember(Namespace = Response.Ns, Order = 1)]
        public string port;
    }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class GetURLResponse : Response
    {
        [MessageBodyMember(Namespace = Ns, Order = 2)]
        public string URL;
    }

    // Operations of the contract the program does not call: no member of theirs is used.
    [MessageContract(WrapperNamespace = Response.Ns)]
    public class InitUserRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class InitUserResponse : Response { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class StartRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class StopRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class CancelRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class PauseRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class LogEventRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class StartEncryptionRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class StopEncryptionRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class StartScrubbingRequest { }

    [MessageContract(WrapperNamespace = Response.Ns)]
    public class StopScrubbingRequest { }
}
