/*
 * Holds the call recorder for one node, which is found by its key in the site data set. Load reads
 * the recorder type and connection table and replaces the recorder when either has changed.
 * Connect then makes rate-limited connect attempts and waits up to five seconds for each one. A
 * slow or failed attempt stretches the wait before the next try from 15 to 600 seconds.
 */
using System;
using System.Data;
using System.Threading.Tasks;

using jaltaRen.CallRecording;
using jaltaRen.CallRecording.Requests;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Threading;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Services.EnterpriseServer
{
    class RecordedNode 
    {
        readonly Guid m_pkey;
        internal DateTime LastConnectionAttempt { get; set; }
        internal TimeSpan TimeBetweenConnectionAttempts { get; set; }

        protected string m_recorderType;
        protected DataTable mRecorderConnectionInfo;
        protected ICallRecorder m_recorder;

        /// <summary>
        /// These are the seconds between connect attempts: the normal wait, and the longer wait
        /// used after a timeout or error.
        /// </summary>
        const int MIN_WAIT_BETWEEN_CONNECT_ATTEMPTS = 15;
        const int MAX_WAIT_BETWEEN_CONNECT_ATTEMPTS = 600;

        internal RecordedNode()
            : this(Guid.Empty)
        {            
        }

        internal RecordedNode(Guid pkey)
        {
            m_pkey = pkey;

            TimeBetweenConnectionAttempts = TimeSpan.FromSeconds(MIN_WAIT_BETWEEN_CONNECT_ATTEMPTS);
            // The last attempt is backdated so the first Connect can run about five seconds after
            // construction. It lies 10 seconds in the past, and the wait is 15 seconds.
            LastConnectionAttempt = (DateTime.Now - TimeBetweenConnectionAttempts) + TimeSpan.FromSeconds(5);
        }

        internal Guid Pkey { get { return m_pkey; } }

        internal ICallRecorder Recorder { get { return m_recorder as ICallRecorder; } }
        internal string RecorderType { get { return m_recorderType; } }
        internal DataTable RecorderConnectionInfo { get { return mRecorderConnectionInfo; } }
       
        internal void Load(DSYourSite ds)
        {
            string sType=null;
            DataTable dt=null;

            DSYourSite.tblEnterpriseConfig_NodeRow nodeEntry = ds.tblEnterpriseConfig_Node.FindByPkey(m_pkey);
            // Type and connection info stay null unless the node row exists and both columns are
            // set; a null type then replaces the stored one.
            if (nodeEntry != null && !nodeEntry.IsCallRecorderTypeNull() && !nodeEntry.IsCallRecorderConnectionInfoNull())
            {
                sType = nodeEntry.CallRecorderType;
                dt = ConnectionUtil.Deserialize(nodeEntry.CallRecorderConnectionInfo);
            }

            // Call Recorder type has changed. We must reload.
            bool reload = (m_recorderType != sType) || ((dt != null) && !DataSetUtil.AreEqual(mRecorderConnectionInfo, dt));

            // A reload happens when the type differs, or when a new connection table differs from
            // the stored one. A null table alone never triggers a reload. The old recorder is
            // disposed before it is dropped.
            if (m_recorder != null && reload)
            {
                ((IDisposable)m_recorder).Dispose();
                m_recorder = null;
            }

            m_recorderType = sType;

            if (reload)
            {
                RecorderTypeCollection recorderTypes = RecorderTypeFactory.GetRecorderTypes();

                // If the type is not in the factory's list, no recorder is made and the stored
                // connection table keeps its old value.
                if (recorderTypes.ContainsKey(m_recorderType))
                {
                    ICallRecorder newRecorder = recorderTypes[m_recorderType].CreateInstance();
                    m_recorder = newRecorder;
                    mRecorderConnectionInfo = dt;
                }
            }
        }

        internal void Connect()
        {
            if (m_recorderType == null)
                return;

            // No new attempt is made until more than TimeBetweenConnectionAttempts has passed
            // since the last one.
            if ((DateTime.Now - LastConnectionAttempt) <= TimeBetweenConnectionAttempts)
                return;

            if (IsConnected)
                return;
            
            RecorderTypeCollection recorderTypes = RecorderTypeFactory.GetRecorderTypes();

            // A fresh recorder instance is made on every attempt, and it replaces the previous one
            // after disposing it.
            if (recorderTypes.ContainsKey(m_recorderType))
            {
                if (m_recorder != null)
                    ((IDisposable)m_recorder).Dispose();
                m_recorder = (ICallRecorder)recorderTypes[m_recorderType].CreateInstance();
            }

            // The wait is reset to the short value before each try. Only a timeout or exception
            // below raises it to 600 seconds.
            LastConnectionAttempt = DateTime.Now;
            TimeBetweenConnectionAttempts = TimeSpan.FromSeconds(MIN_WAIT_BETWEEN_CONNECT_ATTEMPTS);

            if (m_recorder != null)
            {
                // The connect runs on a background task, so this thread waits at most five
                // seconds. On a timeout the task itself keeps running.
                Task task = TaskParallelLibraryUtils.TraceErrors(Task.Factory.StartNew(() =>
                {
                    m_recorder.Connect(new ConnectRequest(mRecorderConnectionInfo));
                }));

                try
                {
                    // Wait 5 seconds for the Recorded Node to connect
                    if (!task.Wait(5 * 1000))
                    {
                        Logger.Log(this, Level.Warning, "CallRecorder :: Connect | The recorder took too long to connect. The Enterprise is no longer waiting.");
                        TimeBetweenConnectionAttempts = TimeSpan.FromSeconds(MAX_WAIT_BETWEEN_CONNECT_ATTEMPTS);
                    }
                }
                catch (Exception ex)
                {
                    TimeBetweenConnectionAttempts = TimeSpan.FromSeconds(MAX_WAIT_BETWEEN_CONNECT_ATTEMPTS);
                    Logger.Log(this, Level.Error, "Call recording error while connecting for media {0}. Time between connect attempts is {1} {2}", Pkey, 
                        TimeBetweenConnectionAttempts,
                        ex);
                }
            }
        }

        /// <summary>
        /// The node counts as connected only when a recorder exists and reports itself connected.
        /// </summary>
        internal bool IsConnected { get { return (m_recorder != null && m_recorder.IsConnected); } }
    }
}
