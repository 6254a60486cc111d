/*
 * WCF contract whose single IsOnline call is one-way, so callers get no reply.
 */
using System.ServiceModel;

namespace jaltaRen.Framework.Common.WCF
{
    [ServiceContract(Namespace="http://www.jaltaren.com")]
    public interface IClusteredService 
    {        
        [OperationContract(IsOneWay=true)]
        void IsOnline();
    }    
}
