using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Marked for binary, XML and data contract serialization. Of the members declared here, only
    /// Warnings is a DataMember.
    /// </summary>
    [Serializable]
    [XmlType("RestoreResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [DataContractAttribute]
    public class RestoreResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region class constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public RestoreResponse()
        {

        }

        #endregion

        #region Properties

        private string[] m_warnings;

        /// <summary>
        /// Property for retrieving list of warning that happened in restoration.
        /// </summary>
        [DataMember]
        public string[] Warnings
        {
            get { return m_warnings; }
            set { m_warnings = value; }
        }

        #endregion

        #region Class methods

        /// <summary>
        /// Method retrieves warnings as new line delimited string, prorietary to restore..
        /// </summary>
        /// <returns>String of warning seperated by new line.</returns>
        public string RetreiveWarnings()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Null or empty Warnings gives an empty string and does not throw.
            if (Warnings != null && Warnings.Length > 0)
            {
                foreach (string s in Warnings)
                {
                    // AppendLine adds Environment.NewLine after every warning, including the last,
                    // so warnings "a" and "b" give "a\r\nb\r\n".
                    sb.AppendLine(s);
                }
            }

            return sb.ToString();
        }

        #endregion

    }

}
