/*
 * Delegate shape for a service call that takes one Request subtype and returns one Response
 * subtype.
 */
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Client
{
    public delegate TResponse ServiceCall<TRequest, TResponse>(TRequest request)
        where TRequest : Request
        where TResponse : Response;
}
