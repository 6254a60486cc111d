/*
 * Exception that carries an ACDParserReturnCodes value, optionally with a message and inner
 * exception. OrandaACDParser throws it, catches it in PreParse and InternalParse, and copies
 * ParserReturnCode into m_LastError.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda
{
    public class OrandaAcdParserException : Exception
    {
        /// <summary>
        /// Set once by whichever constructor is used; the class has no setter.
        /// </summary>
        private ACDParserReturnCodes m_parserReturnCode;

        public ACDParserReturnCodes ParserReturnCode { get { return m_parserReturnCode; } }

        public OrandaAcdParserException(ACDParserReturnCodes parserReturnCode) { m_parserReturnCode = parserReturnCode; }
        public OrandaAcdParserException(string message, ACDParserReturnCodes parserReturnCode)
            : base(message) { m_parserReturnCode = parserReturnCode; }
        public OrandaAcdParserException(string message, Exception innerException, ACDParserReturnCodes parserReturnCode)
            : base(message, innerException) { m_parserReturnCode = parserReturnCode; }
    }
}
