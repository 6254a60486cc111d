/*
 * Exception type that only passes a message to the base Exception.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Engine.Oranda.DataStream.Acd
{
    public class OrandaAcdGeneratorException : Exception
    {
        public OrandaAcdGeneratorException(string message) : base(message)
        { }
    }
}
