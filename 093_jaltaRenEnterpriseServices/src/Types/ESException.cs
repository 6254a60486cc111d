/*
 * Carries an exception's type name, message, source, stack trace and inner exception text as plain
 * strings, so both the data contract and XML serializers can handle it. FromException captures
 * those strings from a live exception, and FromESException turns them back into a plain Exception
 * on the receiving side.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Types
{
    /// <summary>
    /// Enterprise Services Exception Serializer
    /// We need to create this serializer since we need to configure the WSE proxy to
    /// transmit exceptions to and from the server host so that we get useful stack traces
    /// in the debugger.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract]
    [XmlType(Namespace="http://www.vendor.example/es/2005/07/types/", TypeName="esException")]    
    public class ESException     
    {
        private string m_message;
        private string m_source;
        private string m_stack;
        private string m_innerExceptionMessage;

        public ESException()
        {
        }

        [System.Runtime.Serialization.DataMember]
        public string ExceptionType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Message
        {
            get{ return m_message; }
            set { m_message = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string Stack
        {
            get { return m_stack; }
            set { m_stack = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string InnerExceptionMessage
        {
            get { return m_innerExceptionMessage; }
            set { m_innerExceptionMessage = value; }
        }

        /// <summary>
        /// Writes one labelled line per field, in the order type, message, source, stack, inner
        /// exception. A null field leaves just its label on that line.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("Type: ");
            builder.AppendLine(ExceptionType);

            builder.Append("Message: ");
            builder.AppendLine(m_message);

            builder.Append("Source: ");
            builder.AppendLine(m_source);

            builder.Append("Stack: ");
            builder.AppendLine(m_stack);

            builder.Append("InnerException: ");
            builder.AppendLine(m_innerExceptionMessage);

            return builder.ToString();
        }

        /// <summary>
        /// Keeps the inner exception as its full ToString text, which includes its type and stack.
        /// The field stays null when there is no inner exception.
        /// </summary>
        public static ESException FromException(Exception ex)
        {
            var esx = new ESException
                {
                    ExceptionType = ex.GetType().ToString(),
                    Message = ex.Message,
                    Source = ex.Source,
                    Stack = ex.StackTrace,
                };

            if (ex.InnerException != null)
            {
                esx.InnerExceptionMessage = ex.InnerException.ToString();
            }
            return esx;
        }

        /// <summary>
        /// Rebuilds a plain Exception, not the original type. Its message is the type name, message
        /// and stack joined directly. An inner Exception holding the saved inner text is added only
        /// when that text is non-empty. Source is copied back afterwards.
        /// </summary>
        public static Exception FromESException(ESException esx)
        {
            Exception ex;
            if (!string.IsNullOrEmpty(esx.InnerExceptionMessage))
            {
                Exception inner = new Exception(esx.InnerExceptionMessage);
                ex = new Exception(esx.ExceptionType + esx.Message + esx.Stack, inner);
            }
            else
            {
                ex = new Exception(esx.ExceptionType + esx.Message + esx.Stack);
            }
            ex.Source = esx.Source;
            return ex;
        }
    }
}
