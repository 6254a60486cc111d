/*
 * Wraps MiTAI operations and their results as small command objects. Each MitaiRequest subclass
 * keeps the argument it was issued with. Its OnCompleted passes that argument and the engine's
 * return to the matching handler on MitaiCollectorStream, except RemoveDNMonitorRequest, which
 * calls the device itself. MitaiCallback subclasses package work that runs later through Process:
 * a completed request, a raw event string, or a feature event's args. Each Process call forwards
 * to the stream and returns a MITAI_RETURN_CODE, which is the request's own code for completions
 * and SX_OK for events.
 */
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;
using System;

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Base class that represent a MITAI request, like setting up or removing a queue monitor, control a device,
    /// or query queue features. Also included in this class is a timeout for the request.
    /// Specialized mitai requests will implement the OnCompleted method.
    /// </summary>
    public abstract class MitaiRequest
    {
        /// <summary>
        /// Protected so subclasses could change it; the base constructor sets 360 seconds (six
        /// minutes), and no subclass here overrides that.
        /// </summary>
        protected TimeSpan m_timeout;

        protected MitaiRequest()
        {
            m_timeout = TimeSpan.FromSeconds(360);
        }

        public TimeSpan Timeout
        {
            get { return m_timeout; }
        }

        /// <summary>
        /// Called once the engine has returned for this request; each implementation routes its
        /// stored argument and rc to a handler.
        /// </summary>
        public abstract void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn MitaiRC);
    }

    /// <summary>
    /// A specialized request to issue device controls (answer, drop, make call).
    /// </summary>
    public class DeviceControlMitaiRequest : MitaiRequest
    {
        protected DeviceControlMsg m_deviceCtrlMsg;

        public DeviceControlMitaiRequest(DeviceControlMsg ctrlMsg)
        {
            m_deviceCtrlMsg = ctrlMsg;
        }

        public override void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn rc)
        {
            // Hands back the original control message together with rc, so the handler sees both
            // the command and its outcome.
            stream.OnDeviceControlProcessed(m_deviceCtrlMsg, rc);
        }
    }

    /// <summary>
    /// A specialized request to handle queue ACD controls.
    /// </summary>
    public class QueueControlMitaiRequest : MitaiRequest
    {
        protected QueueControlMsg m_msg;

        public QueueControlMitaiRequest(QueueControlMsg msg)
        {
            m_msg = msg;
        }

        public override void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn rc)
        {
            stream.OnQueueControlProcessed(m_msg, rc);
        }
    }

    /// <summary>
    /// A specialized request to query queue features.
    /// </summary>
    public class QueryQueueFeaturesMitaiRequest : MitaiRequest
    {
        protected string m_queueID;
        protected string m_dialable;

        public QueryQueueFeaturesMitaiRequest(string queueID, string dialable)
        {
            m_queueID = queueID;
            m_dialable = dialable;
        }

        public override void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn rc)
        {
            // rc is cast with as, so a return that is not an IMiTAIReturn_DeviceFeatureState
            // reaches the handler as null instead of throwing.
            stream.OnQueryQueueFeaturesProcessed(m_queueID, m_dialable, rc as IMiTAIReturn_DeviceFeatureState);
        }
    }

    /// <summary>
    /// A specialized request to set up a queue monitor.
    /// </summary>
    public class SetQueueMonitorRequest : MitaiRequest
    {
        protected MitaiCollectorQueue m_queue;

        public SetQueueMonitorRequest(MitaiCollectorQueue queue)
        {
            m_queue = queue;
        }

        public override void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn rc)
        {
            stream.OnSetQueueMonitorProcessed(m_queue, rc);
        }
    }

    /// <summary>
    /// A specialized request to remove a queue monitor.
    /// </summary>
    public class RemoveQueueMonitorRequest : MitaiRequest
    {
        protected MitaiCollectorQueue m_queue;

        public RemoveQueueMonitorRequest(MitaiCollectorQueue queue)
        {
            m_queue = queue;
        }

        public override void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn rc)
        {
            stream.OnRemoveQueueMonitorProcessed(m_queue, rc);
        }
    }

    public class SetDNMonitorRequest : MitaiRequest
    {
        protected CollectorDevice m_Device;

        public SetDNMonitorRequest(CollectorDevice device)
        {
            m_Device = device;
        }

        public override void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn rc)
        {
            stream.OnSetDNMonitorProcessed(m_Device, rc);
        }
    }

    public class RemoveDNMonitorRequest : MitaiRequest
    {
        protected CollectorDevice m_Device;

        public RemoveDNMonitorRequest(CollectorDevice device)
        {
            m_Device = device;
        }

        public override void OnCompleted(MitaiCollectorStream stream, IMiTAIReturn rc)
        {
            // Unlike the other requests, completion goes to the device rather than the stream, and
            // the stream argument is not used.
            m_Device.OnRemoveDNMonitorProcessed(rc);
        }
    }

    public abstract class MitaiCallback
    {
        protected MitaiCollectorStream m_stream;

        protected MitaiCallback(MitaiCollectorStream stream)
        {
            m_stream = stream;
        }

        /// <summary>
        /// Runs the packaged work and reports a MiTAI return code to the caller.
        /// </summary>
        public abstract MITAI_RETURN_CODE Process();
    }

    public class MitaiRequestCompletedCallback : MitaiCallback
    {
        protected MitaiRequest m_request;
        protected IMiTAIReturn m_rc;

        public MitaiRequestCompletedCallback(MitaiCollectorStream stream, MitaiRequest request, IMiTAIReturn rc)
            : base(stream)
        {
            m_request = request;
            m_rc = rc;
        }

        public override MITAI_RETURN_CODE Process()
        {
            // A null request is tolerated: the handler step is skipped, but the code from m_rc is
            // still returned. m_rc itself must be non-null, or the return line throws.
            if (m_request != null)
            {
                m_request.OnCompleted(m_stream, m_rc);
            }

            // The cast does no range check, so whatever ReturnCode holds becomes the result even
            // if no named member matches it.
            return (MITAI_RETURN_CODE)m_rc.ReturnCode;
        }
    }

    public class MiTAIEventCallback : MitaiCallback
    {
        protected string m_rawData;

        public MiTAIEventCallback(MitaiCollectorStream stream, string rawData)
            : base(stream)
        {
            m_rawData = rawData;
        }

        public override MITAI_RETURN_CODE Process()
        {
            // With a null stream the event is silently dropped, yet SX_OK is still returned.
            if (m_stream != null)
            {
                m_stream.OnMiTAIEventProcessed(m_rawData);
            }

            return MITAI_RETURN_CODE.SX_OK;
        }
    }

    /// <summary>
    /// Feature events carry the engine's event args object rather than a raw string.
    /// </summary>
    public class MitaiFeatureEventCallback : MitaiCallback
    {
        protected MiTAIEngine.MiTAIEventArgs m_eventArgs;

        public MitaiFeatureEventCallback(MitaiCollectorStream stream, MiTAIEngine.MiTAIEventArgs args)
            : base(stream)
        {
            m_eventArgs = args;
        }

        public override MITAI_RETURN_CODE Process()
        {
            if (m_stream != null)
            {
                m_stream.OnMiTAIFeatureEventProcessed(m_eventArgs);
            }

            // Always SX_OK, whether or not the stream was present to handle the event.
            return MITAI_RETURN_CODE.SX_OK;
        }
    }
}
