/*
 * Hands out remote recorder proxies through a process-wide singleton. The shared ProxyHelper
 * creates or reuses them from a static dictionary keyed by string.
 */
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.CallRecording;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Client.CallRecording
{    
    public class CallRecordingServiceFactory
    {
        /// <summary>
        /// Passed by reference to ProxyHelper, so the helper may fill or replace this dictionary,
        /// which all callers in the process share.
        /// </summary>
        private static Dictionary<string, RemoteRecorderController> mCallRecordingServiceCache = new Dictionary<string, RemoteRecorderController>();

        private static volatile CallRecordingServiceFactory instance;
        private static object syncObject = new object();
        internal static CallRecordingServiceFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        // Checked again under the lock so that two threads that both saw null do
                        // not each build an instance.
                        if (instance == null)
                        {
                            instance = new CallRecordingServiceFactory();
                        }
                    }
                }
                return instance;
            }
        }

        public RemoteRecorderController CreateCallRecordingService()
        {
            return CreateCallRecordingService(ProxyHelper.GetCurrentTransport());
        }

        public RemoteRecorderController CreateCallRecordingService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<IRemoteRecorderController, RemoteRecorderController>(transport, ref mCallRecordingServiceCache);
        }
    }        
}
