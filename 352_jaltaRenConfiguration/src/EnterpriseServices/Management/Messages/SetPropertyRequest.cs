/*
 * Names a process, a property on it and a new value, all as strings. Any conversion of the value
 * to another type is left to whatever code handles the request.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "SetPropertyRequest" )]
    public class SetPropertyRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors

        public SetPropertyRequest()
        {
        }
        #endregion //Constructors

        #region Message Data

        /// <summary>
        /// All three fields are null until the sender sets them.
        /// </summary>
        private string m_processName;
        public string ProcessName
        {
            get
            {
                return m_processName;
            }
            set
            {
                m_processName = value;
            }
        }

        private string m_propertyName;
        public string PropertyName
        {
            get
            {
                return m_propertyName;
            }
            set
            {
                m_propertyName = value;
            }
        }

        private string m_propertyValue;
        public string PropertyValue
        {
            get
            {
                return m_propertyValue;
            }
            set
            {
                m_propertyValue = value;
            }
        }
		#endregion //Message Data
    }
}
