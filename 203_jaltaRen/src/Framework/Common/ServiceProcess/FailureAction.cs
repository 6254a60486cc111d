/*
 * Holds one service recovery step, a RecoverAction and a delay. SetServiceRecoveryOptions packs it
 * as a pair of integers into the unmanaged failure-actions array.
 */
namespace jaltaRen.Framework.Common.ServiceProcess
{
    public class FailureAction
    {
        private RecoverAction type;
        private int delay;

        public FailureAction() { }

        public FailureAction(RecoverAction actionType, int actionDelay)
        {
            type = actionType;
            delay = actionDelay;
        }

        public RecoverAction Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }
    }
}
