/*
 * Exception for a CSV field that fails validation, with its text kept in ValidationMessage.
 * GetObjectData writes that text under the key "ValidationMessage", and the protected constructor
 * reads it back under the same key, so the two key strings must stay identical.
 */
using System;
using System.Data;
using System.Configuration;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Raised when a field fails validation during the csv file import.
    /// </summary>
    /// 
    [Serializable]
    public class ImportCSVValidationException : Exception
    {
        /// <summary>
        /// Starts as an empty string, so the parameterless constructor yields "" rather than null.
        /// </summary>
        public string m_validationMessage = string.Empty;

        public ImportCSVValidationException()
        {

        }

        public ImportCSVValidationException(string msg)
        {
            // The text is kept only here; Exception.Message is not set from msg.
            m_validationMessage = msg;
        }

        public string ValidationMessage
        {
            get { return m_validationMessage; }
            set { m_validationMessage = value; }
        }

        #region Serialization Constructor

        protected ImportCSVValidationException(SerializationInfo info,
                                           StreamingContext context) : base(info, context)
        {

            // The field initializer runs before this body, so ValidationMessage is "" here and
            // GetType() gives typeof(string).
            ValidationMessage = (string)
            info.GetValue("ValidationMessage", ValidationMessage.GetType());
        }

        #endregion

        #region ISerializable Overrides

        public override void GetObjectData(SerializationInfo info,
                                                StreamingContext aContext)
        {

            base.GetObjectData(info, aContext);

            info.AddValue("ValidationMessage", ValidationMessage,
                            typeof(string));
        }
        #endregion

    }
}
