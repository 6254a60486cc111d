namespace jaltaRen.CustomControls
{
    /// <summary>
    /// A rule an IValidation object breaks for one of its fields: the text shown for the field
    /// (in the grid's invalid cell, among others) and how severe the break is.
    /// </summary>
    public class ValidationError
    {
        public enum RuleSeverity
        {
            Error,
            Warning,
            Critical = 2,
            Information = 3,
        }

        public ValidationError(string description) : this(description, RuleSeverity.Error) { }

        public ValidationError(string description, RuleSeverity severity)
        {
            Description = description;
            Severity = severity;
        }

        public string Description { get; private set; }

        public RuleSeverity Severity { get; private set; }
    }
}
