/*
 * Starts the shared AppStartState's update sequence without blocking the caller, who gets progress
 * only through that state's ProgressStatus event.
 */
using System.Windows.Forms;

using AppStart.States;

namespace AppStart.Controllers
{
    public class AppStartController
    {
        protected AppStartState State
        {
            get
            {
                return AppStartState.Instance;
            }
        }

        public void Start()
        {
            voidControllerDelegate oControllerDelegate = new voidControllerDelegate(State.Start);
            // BeginInvoke queues State.Start on the thread pool.
            oControllerDelegate.BeginInvoke(null, null);
        }

        private delegate void voidControllerDelegate();
    }
}
