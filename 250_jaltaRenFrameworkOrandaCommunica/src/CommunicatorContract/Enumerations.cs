/*
 * Nests two enumerations, agent states and event header levels, inside one class with three string
 * constants: a contract name and two URI path segments that each begin with a slash.
 */
namespace jaltaRen.Framework.Oranda.Communications.CommunicatorContract
{
    public class Enumerations
    {
        public enum AgentStates
        {
            ACD,
            MakeBusy,
            DoNotDisturb,
            WorkTimer
        }

        public enum EventHeader
        {
            Verbose,
            Info,
            Warning,
            Error
        }

        public const string COMMUNICATOR_WCF_CONTRACT = "Ignite";
        public const string COMMUNICATOR_URI = "/Communicator";
        public const string AGENT_URI = "/Agent";
    }
}
