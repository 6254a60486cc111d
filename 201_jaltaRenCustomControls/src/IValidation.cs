using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// Objects report validity overall through IsValid, per field through Validate, and as a keyed
    /// set through BrokenRules.
    /// </summary>
    public interface IValidation
    {
        /// <summary>
        /// Returns true if the object is valid
        /// </summary>
        bool IsValid { get; }
        /// <summary>
        /// Returns the validation error for a field
        /// </summary>
        ValidationError Validate(string fieldName);
        /// <summary>
        /// Returns the list of broken validation rules
        /// </summary>
        Dictionary<string, ValidationError> BrokenRules { get; }
    }
}
