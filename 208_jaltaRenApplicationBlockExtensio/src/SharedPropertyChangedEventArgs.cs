/*
 * Carries the name and new value of a changed shared property; both are fixed at construction and
 * exposed only through read-only properties.
 */
using Microsoft.ApplicationBlocks.UIProcess.Interfaces;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	/// <summary>
	/// Summary description for SharedPropertyChangedEventArgs.
	/// </summary>
	public class SharedPropertyChangedEventArgs : SharedPropertyNotificationEventArgs
	{
		private string m_propertyName;
		private object m_propertyValue;
		/// <summary>
		/// The value may be null, as when a global shared property is removed.
		/// </summary>
		public SharedPropertyChangedEventArgs(string propertyName, object propertyValue)
		{
			//Store property information for later use
			m_propertyName  = propertyName;
			m_propertyValue = propertyValue;
		}

		public string PropertyName 
		{
			get { return m_propertyName; }
		}

		public object PropertyValue
		{
			get { return m_propertyValue; }
		}
	}
}
