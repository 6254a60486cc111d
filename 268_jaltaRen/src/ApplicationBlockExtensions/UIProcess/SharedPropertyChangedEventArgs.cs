/*
 * Carries a property name and its value as event data; both are set in the constructor and
 * read-only outside the class.
 */
using System;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    public class SharedPropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Neither argument is checked, so a null name or value is stored as given.
        /// </summary>
        public SharedPropertyChangedEventArgs(string propertyName, object propertyValue)
        {
            this.Name = propertyName;
            this.Value = propertyValue;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
