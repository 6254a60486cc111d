/*
 * Carries either a snapshot of a phone device or a queue event as serializable event data. The
 * snapshot holds the line state, display text, node and UTC time, plus call details read from a
 * media record. The KnownType attributes let the data contract serializer accept the listed queue
 * event subtypes in the QueueEvent member. The full constructor fills the call details only when
 * it gets a media record and a state other than UNKNOWN or IDLE. The queue constructor sets only
 * QueueEvent.
 */
using System;

namespace Elderix.Routing.Common.Reporting.Data
{
    using System;
    using System.Runtime.Serialization;
    using Workflow.Common.Telephony;
    
    using jaltaRen.CallControl.Events;

    [Serializable]
    [DataContract(Namespace= "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(jaltaRen.CallControl.Events.InQueueEventArgs))]
    [KnownType(typeof(jaltaRen.CallControl.Events.OutQueueEventArgs))]
    [KnownType(typeof(jaltaRen.CallControl.Events.QueueStateEventArgs))]
    public class DeviceDataEventArgs : EventArgs
    {
        [DataMember]
        public string DN { get; set; }

        [DataMember]
        public ePrimeLineState PhoneState { get; set; }

        [DataMember]
        public string PhoneDisplay { get; set; }

        [DataMember]
        public int NodeID { get; set; }

        [DataMember]
        public string Dtmf { get; set; }

        [DataMember]
        public DateTime DateTimeUTC { get; set; }

        [DataMember]
        public string WorkFlowName { get; set; }

        [DataMember]
        public string HuntGroupDialable { get; set; }
        
        [DataMember]
        public string Ani { get; set; }

        [DataMember]
        public string Dnis { get; set; }

        [DataMember]
        public string Redirection { get; set; }

        [DataMember]
        public string MyTest { get; set; }

        [DataMember]
        public QueueEventArgs QueueEvent { get; set; }

        /// <summary>
        /// Default snapshot: empty DN and display, a state cast from -1 and no media record, so the
        /// call details become empty strings. The node ID is -1 and the time is the current UTC
        /// time.
        /// </summary>
        public DeviceDataEventArgs() : this(string.Empty, string.Empty, (ePrimeLineState)(-1), null, -1, DateTime.UtcNow) { }

        public DeviceDataEventArgs(string dn, string phoneDisplay, ePrimeLineState phoneState, Workflow.Common.Media.MediaRecord mediaRecord, int nodeID, DateTime datetimeUTC)
        {
            this.DN = dn;
            this.PhoneDisplay = phoneDisplay;
            this.PhoneState = phoneState;
            this.NodeID = nodeID;
            this.DateTimeUTC = datetimeUTC;

            if (mediaRecord != null && phoneState != ePrimeLineState.UNKNOWN && phoneState != ePrimeLineState.IDLE) //Hides Alerting and Connected notification if IDLE
            {
                // Each call detail is read from the media record's variables by its placeholder
                // key, as a string.
                this.WorkFlowName = mediaRecord.GetVariableData<string>("<<WorkflowName>>");
                this.HuntGroupDialable = mediaRecord.GetVariableData<string>("<<HuntGroup>>");
                this.Ani = mediaRecord.GetVariableData<string>("<<ANI>>");
                this.Dnis = mediaRecord.GetVariableData<string>("<<DNIS>>");
                this.Redirection = mediaRecord.GetVariableData<string>("<<Redirect>>");
            }
            else
            {
                // A null record, UNKNOWN or IDLE gives empty strings rather than nulls, so
                // ToString and serialized output show empty fields.
                this.Dnis = this.Redirection = this.Ani = this.HuntGroupDialable = this.WorkFlowName = string.Empty;
            }
        }

        /// <summary>
        /// Only QueueEvent is set. DN and the other strings stay null, NodeID and PhoneState stay 0
        /// and DateTimeUTC stays default(DateTime), unlike the snapshot constructors.
        /// </summary>
        public DeviceDataEventArgs(QueueEventArgs queueEvent)
        {
            QueueEvent = queueEvent;
        }

        public override string ToString()
        {
            // Dtmf, MyTest and QueueEvent are left out of the text. Null strings format as empty
            // between the brackets.
            return string.Format("DN:[{0}] - NodeID:[{1}] - PhoneDisplay:[{2}] - PhoneState:[{3}] - WorkFlowName:[{4}] - HuntGroupDialable:[{5}] - Ani:[{6}] - Dnis:[{7}] - Redirection:[{8}] - DateTime:[{9}]", DN, NodeID, PhoneDisplay, PhoneState.ToString(), WorkFlowName, HuntGroupDialable, Ani, Dnis, Redirection, DateTimeUTC);
        }
    }
}
