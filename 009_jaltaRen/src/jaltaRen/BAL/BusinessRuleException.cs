using System;

namespace jaltaRen.BAL
{
    /// <summary>
    /// A request that breaks a business rule; the reporting services client's exceptions derive from it.
    /// </summary>
    public class BusinessRuleException : ApplicationException
    {
        public BusinessRuleException() { }
        public BusinessRuleException(string message) : base(message) { }
        public BusinessRuleException(string message, Exception inner) : base(message, inner) { }
    }
}
