/*
 * A serializable copy of an exception's type name, message, source, stack trace and
 * inner-exception text, so errors can travel inside service responses. FromException flattens an
 * Exception into this form. FromESException builds a plain System.Exception back from it, without
 * restoring the original exception type.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Types
{
    [Serializable]
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/types/", TypeName = "esException")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Types")]
    public class ESException
    {
        string m_message;
        string m_source;
        string m_stack;
        string m_innerExceptionMessage;

        
        public ESException()
        {
        }

        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public string Message
        {
            get { return m_message; }
            set { m_message = value; }
        }

        [DataMember]
        public string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }

        [DataMember]
        public string Stack
        {
            get { return m_stack; }
            set { m_stack = value; }
        }

        [DataMember]
        public string InnerExceptionMessage
        {
            get { return m_innerExceptionMessage; }
            set { m_innerExceptionMessage = value; }
        }

        /// <summary>
        /// Writes each field on its own labelled line; a null field produces the label followed by
        /// an empty line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Type: ");
            sb.AppendLine(ExceptionType);
            sb.Append("Message: ");
            sb.AppendLine(m_message);
            sb.Append("Source: ");
            sb.AppendLine(m_source);
            sb.Append("Stack: ");
            sb.AppendLine(m_stack);
            sb.Append("InnerException: ");
            sb.AppendLine(m_innerExceptionMessage);
            return sb.ToString();
        }

        /// <summary>
        /// A null argument throws NullReferenceException. Only the outermost exception keeps
        /// separate fields.
        /// </summary>
        public static ESException FromException(Exception ex)
        {
            ESException esx = new ESException
                                  {
                                      ExceptionType = ex.GetType().ToString(),
                                      Message = ex.Message,
                                      Source = ex.Source,
                                      Stack = ex.StackTrace
                                  };
            if (ex.InnerException != null)
            {
                // The inner exception is stored through ToString, so its type, message, stack and
                // any deeper inner exceptions end up in one string.
                esx.InnerExceptionMessage = ex.InnerException.ToString();
            }
            return esx; 
        }

        /// <summary>
        /// Concatenates type, message and stack with no separators into the new message. For
        /// example, type System.TimeoutException and message boom give System.TimeoutExceptionboom
        /// followed by the stack text.
        /// </summary>
        public static Exception FromESException(ESException esx)
        {
            Exception ex;
            if (!string.IsNullOrEmpty(esx.InnerExceptionMessage))
            {
                // When inner text is present, it becomes the message of a new generic inner
                // Exception.
                Exception innerException = new Exception(esx.InnerExceptionMessage);
                ex = new Exception(esx.ExceptionType + esx.Message + esx.Stack, innerException);
            }
            else
            {
                ex = new Exception(esx.ExceptionType + esx.Message + esx.Stack);
            }
            // Source is restored, but StackTrace stays empty because the rebuilt exception has not
            // been thrown.
            ex.Source = esx.Source;
            return ex;
        }
    }
}
