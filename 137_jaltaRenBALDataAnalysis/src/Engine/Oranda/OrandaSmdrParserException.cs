/*
 * Exception that carries an SMDRParserErrors value, optionally with a message and inner exception.
 * OrandaSmdrParser throws it during validation, but its InternalParse catches every exception and
 * records BadDataField, so the carried code is not read there.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda
{
    public class OrandaSmdrParserException : Exception
    {
        private SMDRParserErrors m_parserReturnCode;

        public SMDRParserErrors ParserReturnCode { get { return m_parserReturnCode; } }

        public OrandaSmdrParserException(SMDRParserErrors parserReturnCode) { m_parserReturnCode = parserReturnCode; }
        public OrandaSmdrParserException(string message, SMDRParserErrors parserReturnCode)
            : base(message) { m_parserReturnCode = parserReturnCode; }
        public OrandaSmdrParserException(string message, Exception innerException, SMDRParserErrors parserReturnCode)
            : base(message, innerException) { m_parserReturnCode = parserReturnCode; }
    }
}
