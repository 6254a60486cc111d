/*
 * Passes inspector UI actions to a shared InspectorsState: exports, media-server lookup, ACD and
 * SMDR searches, and cancellation. The State property creates the state on first access, so every
 * method works on the same instance for the life of the controller. The export wizard opens
 * modally with this controller attached, which lets the dialog call ExportTo while it is open.
 */
using System;

namespace jaltaRen.WinForms.Controls
{
    using System.Windows.Forms;

    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.ContactCenterManagement;


    using jaltaRen.WinForms.Controls.Inspectors;

    using jaltaRen.Helpers.DevExpressGridView;
    using DevExpress.XtraGrid.Views.Grid;

    public class InspectorsController
    {
        private InspectorsState m_state;

        public InspectorsController()
        {
        }

        public InspectorsState State
        {
            get
            {
                if (m_state == null)
                {
                    m_state = new InspectorsState();
                }
                return m_state;
            }
        }

        public void LaunchExportWizard(GridView gv)
        {
            frmExportWizard dlg = new frmExportWizard(gv, Properties.Resources.InspectorSearchResultExport);
            // The exported flag is reset before the dialog opens, so each wizard session starts
            // with it cleared.
            State.ResetExportedFlag();
            dlg.Controller = this;
            // ShowDialog blocks until the wizard closes, and Dispose then frees it, because
            // WinForms does not dispose modal forms when they close.
            dlg.ShowDialog();
            dlg.Dispose();
        }

        public void ExportTo(ExportTypes.ExportType exportType, GridView gridview, string fileName)
        {
            State.StartExport(exportType, gridview, fileName);
        }

        public void OnShowSearchClicked()
        {
            Form_SearchHelp dlg = new Form_SearchHelp();
            dlg.ShowDialog();
            dlg.Dispose();
        }

        public void GetMediaServersToSearch()
        {
            State.StartGetMediaServers();
        }

        public void StartACDSearch(Guid[] mediaServerIDs, DateTime[] daysToSearch, int maxRecords,
            bool filteragent, string agentfilter, bool filterqueue, string queuefilter, bool filteragentgroup, string agentgroupfilter, bool filterdate, string datefilter)
        {            
            // The ACD inspector state is updated before the search starts, and the SMDR path keeps
            // the same order.
            State.UpdateACDInspectorState();
            State.StartACDRInspectorSearch(mediaServerIDs, daysToSearch, maxRecords,
             filteragent, agentfilter, filterqueue, queuefilter, filteragentgroup, agentgroupfilter, filterdate, datefilter);            
        }

        public void StartSMDRSearch(Guid[] mediaServerIDs, DateTime[] daysToSearch, int maxRecord, string filter, bool callTypeFiltered, string outPlusedDigits)
        {            
            State.UpdateSMDRInspectorState();            
            State.StartSMDRInspectorSearch(mediaServerIDs, daysToSearch, maxRecord, filter, callTypeFiltered, outPlusedDigits);
        }

        public void CancelSearch(string reason)
        {
            // The second argument is always false, so callers can supply only the reason.
            State.CancelSearch(reason, false);
        }


        #region NotYetImplemented
        public void SaveSearch()
        {
        }

        public void ShowHelp()
        {
        }

        public void ShowDateSelection()
        {            
        }
        #endregion
    }
}
