/*
 * Base for property objects that raise PropertyChanged and set a dirty flag whenever a setter
 * changes a value through Set.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties
{
    [Serializable]
    public class Entity : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        private bool m_isDirty;

        public bool IsDirty
        {
            get {
                return m_isDirty;
            }
        }

        /// <summary>
        /// Compares with object.Equals, so assigning an equal value leaves IsDirty and listeners
        /// untouched. Nothing here ever clears the flag.
        /// </summary>
        protected void Set<T>(ref T field, T value, string propertyName)
        {
            if (!Equals(field, value))
            {
                m_isDirty = true;
                field = value;
                OnPropertyChanged(propertyName);
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
