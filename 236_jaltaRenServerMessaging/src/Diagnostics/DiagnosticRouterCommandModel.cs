/*
 * Pairs a command name with a value; ToString joins them with one space, and a null part prints as
 * empty.
 */
namespace jaltaRen.Server.Messaging.Diagnostics
{
    public class DiagnosticRouterCommandModel
    {
        public string CommandName { get; set; }
        public string Value { get; set; }
        
        public override string ToString()
        {
            return CommandName + " " + Value;
        }

    }
}
