using jaltaRen.WinForms.Monitors;
using jaltaRen.Application.Data.Configuration;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public abstract class AgentCommandMethodObject
    {
        // This is the holder for the error monitor data table as the delegates 
        // cannot be called from any place other than on the UI thread.
        public ApplicationData.ErrorMonitorDataTable ErrorTable { get; set; }

        public System.Guid AgentId { get; set; }
        public ISynchReceiver Receiver { get; set; }
        public ApplicationData CCC { get; set; }
        public bool ShowDialogBoxes { get; set; }

        protected AgentCommandMethodObject(bool testingCode)
        {
            // Test instances get a fresh ApplicationData and suppress dialog boxes so commands can
            // run without a UI.
            if (testingCode)
            {
                CCC = new ApplicationData();
                ShowDialogBoxes = false;
                return;
            }

            // Outside test mode the error table and application data both come from the shared
            // configuration; the test path leaves ErrorTable null, so posting an error would fail.
            ErrorTable = ClientShell.Configuration.App.Configuration.GetApplicationData().ErrorMonitor;
            CCC = ClientShell.Configuration.App.Configuration.GetApplicationData();
            ShowDialogBoxes = true;
        }
    }
}
