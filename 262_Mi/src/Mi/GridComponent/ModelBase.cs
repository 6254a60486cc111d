/*
 * Base class whose helper raises PropertyChanged so bound views refresh after a setter runs.
 */
using System.ComponentModel;

namespace Mi.GridComponent
{
	public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChangedEvent(string propertyName)
        {
            // Copying the delegate first means the null check and the call use the same handler
            // list.
            PropertyChangedEventHandler handlers = PropertyChanged;
            if (handlers != null)
            {
                handlers(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
