/*
 * A service over polling connections carrying TMsg: Start runs asynchronously, Stop ends it,
 * OnFinished signals completion.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace jaltaRen.Framework.Common.BaseServices
{
    public interface IPollingService<TMsg, TConnectionInfo>    
    {
        IObservable<object> OnFinished { get; }
        IEnumerable<IPollingConnection<TMsg>> Connections { get; }
            
        Task Start();
        void Stop(bool stopLoop = true);
    }    
}
