/*
 * An exception that can carry a CSLA broken rules collection describing a failed validation.
 */
using System;
namespace Elderix.DralelioConfig.Models
{
    using Csla.Validation;

    public class ValidationException : Exception
    {
        public BrokenRulesCollection BrokenRules { get; set; }

        public ValidationException()
        { }
        public ValidationException(string message) : base(message) { }
        public ValidationException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// This constructor sets no message, so Message holds the default exception text; the other
        /// constructors leave BrokenRules null.
        /// </summary>
        public ValidationException(BrokenRulesCollection BrokenRules)
        { 
            this.BrokenRules = BrokenRules; 
        }
    }
}
