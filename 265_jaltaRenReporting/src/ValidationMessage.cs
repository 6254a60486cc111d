using System;
using System.Drawing;
namespace jaltaRen.Reporting
{
    /// <summary>
    /// Validation message.
    /// </summary>
    public class ValidationMessage
    {
        private ValidationType m_messageType;

        /// <summary>
        /// Type of the validation message.
        /// </summary>
        public ValidationType MessageType
        {
            get { return m_messageType; }
            set { m_messageType = value; }
        }

        /// <summary>
        /// Starts empty rather than null, but the three-argument constructor can still store null.
        /// </summary>
        private string m_description = string.Empty;
        /// <summary>
        /// Description of the validation message.
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        private string m_entityName = string.Empty;
        /// <summary>
        /// EntityName the validation message.
        /// </summary>
        public string EntityName
        {
            get { return m_entityName; }
            set { m_entityName = value; }
        }

        /// <summary>
        /// Image for the type of the validation message.
        /// </summary>
        public Bitmap StatusImage
        {
            get
            {
                Bitmap bit = null;
                // Only Information and Warning have an image; any other ValidationType returns
                // null, so callers must handle a missing image.
                switch (m_messageType)
                {
                    case ValidationType.Information:
                        bit = Properties.Resources.information;
                        break;
                    case ValidationType.Warning:
                        bit = Properties.Resources.warning;
                        break;
                }

                return bit;
            }
        }

        /// <summary>
        /// Constuctor.
        /// </summary>
        public ValidationMessage()
        {

        }

        /// <summary>
        /// Constructor with 3 parameters
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public ValidationMessage(ValidationType type, string name, string description)
        {
            // The name parameter is stored as EntityName.
            this.m_messageType = type;
            this.m_description = description;
            this.m_entityName = name;
        }

    }
}
