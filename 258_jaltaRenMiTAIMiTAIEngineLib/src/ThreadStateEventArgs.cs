/*
 * Tells subscribers of the pool's OnMitaiThreadStateChanged event whether a worker was started or
 * stopped.
 */
namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class ThreadStateEventArgs : System.EventArgs {

        public enum ThreadStateEventType {
           ThreadStarted,
		   ThreadStopped        
        }

        public ThreadStateEventArgs.ThreadStateEventType EventType 
        { get; set; }

        public ThreadStateEventArgs(ThreadStateEventArgs.ThreadStateEventType eventType) {
            this.EventType = eventType;
        }
    }
}
