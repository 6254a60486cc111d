using System.ComponentModel;
using System.Runtime.Serialization;

namespace jaltaRen.Framework.Common.DataBindingUtilities
{
    /// <summary>
    /// Base of the IVR configuration data contracts (Callback, Login, PortGroup): raises
    /// PropertyChanged for the property name a setter passes to NotifyPropertyChanged.
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class ModifyAudit : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
