using System;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using jaltaRen.IQInterfaces;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Common;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// An activity of a telephony callflow: it works on the port of the root TelephonyWorkflowBase
    /// (Port, DeviceID). Its properties are set through Set, which marks it dirty and raises
    /// PropertyChanged for the designers.
    /// </summary>
    public class ActivityTelephony : Activity, IActivityBase
    {
        private Guid m_id = Guid.NewGuid();
        private string m_friendlyName;
        private bool m_isDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public Guid ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string FriendlyName
        {
            get { return m_friendlyName; }
            set { Set(ref m_friendlyName, value, "FriendlyName"); }
        }

        [Browsable(false)]
        public IPort Port
        {
            get
            {
                TelephonyWorkflowBase workflow = ActivityHelper.RootActivity(this) as TelephonyWorkflowBase;
                return workflow == null ? null : workflow.Port;
            }
        }

        [Browsable(false)]
        public IDeviceID DeviceID
        {
            get { return Port == null ? null : Port.DeviceID; }
        }

        /// <summary>
        /// The activity's property descriptors: a designer sets values through them so that the
        /// change reaches the designer host.
        /// </summary>
        [Browsable(false)]
        public PropertyDescriptorCollection PropertyDescriptorCollection
        {
            get { return TypeDescriptor.GetProperties(this); }
        }

        [Browsable(false)]
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        [Browsable(false)]
        public virtual bool IsWarnable
        {
            get { return false; }
        }

        public void MarkDirty()
        {
            m_isDirty = true;
        }

        public void MarkClean()
        {
            m_isDirty = false;
        }

        public void MarkNew()
        {
            m_isDirty = true;
        }

        /// <summary>
        /// Stores a changed value, marks the activity dirty and raises PropertyChanged; an equal
        /// value changes nothing.
        /// </summary>
        protected void Set<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            MarkDirty();
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
