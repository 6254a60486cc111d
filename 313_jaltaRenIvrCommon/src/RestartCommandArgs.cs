/*
 * Carries an integer command code and a service name; the constructor sets both, and both stay
 * writable.
 */
namespace jaltaRen.Ivr.Common
{
    public class RestartCommandArgs
    {
        public int Command { get; set; }
        public string ServiceName { get; set; }

        public RestartCommandArgs(int command, string serviceName )
        {
            this.Command = command;
            this.ServiceName = serviceName;
        }       
    }
}
