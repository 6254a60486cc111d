/*
 * Exposes a device-dropped event from the client layer. Unlike the call event classes, it derives
 * straight from EventArgs and reports Cause and EventState as strings via ToString. It guards
 * EventTime itself, returning DateTime.MinValue when CallEventData is missing. The dropped device
 * is wrapped once at construction.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    using jaltaRen.Client.CallControl;
    using jaltaRen.CallControl.Events;

    public class DeviceDroppedEventArgs : EventArgs
    {
        /// <summary>
        /// This field is protected so that derived classes can read client fields that have no
        /// property here.
        /// </summary>
        protected readonly global::jaltaRen.Client.CallControl.DeviceDroppedEventArgs e;
        private BaseDevice _DroppedDevice;

        public DeviceDroppedEventArgs(global::jaltaRen.Client.CallControl.DeviceDroppedEventArgs e)
        {
            this.e = e;
            // BaseDevice replaces a null DroppedDevice with a default record, so the DroppedDevice
            // property is never null.
            this._DroppedDevice = new BaseDevice(e.DroppedDevice);
        }

        public string CallID
        {
            get
            {
                return e.CallID.ID;
            }
        }

        public string Cause
        {
            get
            {
                return e.Cause.ToString();
            }
        }

        public string EventState
        {
            get
            {
                return e.EventState.ToString();
            }
        }

        public DateTime EventTime
        {
            get
            {
                if (e.CallEventData == null)
                {
                    return DateTime.MinValue;
                }

                return e.CallEventData.EventTime;
            }
        }

        public bool IsWorkTimerActive
        {
            get
            {
                return e.IsWorkTimerActive;
            }
        }

        public string Line
        {
            get
            {
                return e.Line;
            }
        }

        public BaseDevice DroppedDevice
        {
            get
            {
                return this._DroppedDevice;
            }
        }
    }
}
