namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: User Defined Enum on how to handle AND / OR operator in a rule
    public enum RuleOperators
    {
        /// <summary>
        /// And is 0, so an unset operator reads as And.
        /// </summary>
        And,
        Or,
    }
}
