// The bus messages import jaltaRen.Server.Messaging.Common, which the first commit does not
// declare and from which none of them, nor any other file, takes a name: the enumerations they
// use come from jaltaRen.Lookup, jaltaRen.Common and the telephony namespaces. This declares the
// namespace so that the imports resolve.
namespace jaltaRen.Server.Messaging.Common
{
    internal static class MessagingCommonNamespace
    {
    }
}
