/*
 * Factory returning an IComSoapPublisher from System.EnterpriseServices.Internal.
 */
using System.EnterpriseServices.Internal;

namespace jaltaRen.Framework.Common.Installation.GAC
{
    public interface IComSoapPublisherFactory
    {
        IComSoapPublisher Create();
    }
}
