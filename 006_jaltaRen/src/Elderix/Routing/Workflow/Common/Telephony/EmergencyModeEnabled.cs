namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: Contact Center Management user when a telephony event triggers emergency mode    
    public enum EmergencyModeEnabled
    {
        /// <summary>
        /// Implicit values start at 0, so Yes is 0 and No is 1; the opposite of what a bool cast
        /// would suggest.
        /// </summary>
        Yes,
        No,        
    }
}
