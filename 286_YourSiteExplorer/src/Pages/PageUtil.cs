/*
 * Shared helpers for pages. One fills a combo box with the media recorders a server offers,
 * filtered by license and by SIP mode. Two build cancellable BackgroundWorkers with the caller's
 * handlers attached. One picks the default class of service for a 3300 media server.
 */
using Csla;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using System.ComponentModel;
using jaltaRen.CallRecording;
using System.Collections.Generic;
using YourSiteExplorer.ObjectModel;
using System.Linq;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Plain value bundle of a status text, a progress maximum and a bar style, passed together to
    /// whatever shows progress.
    /// </summary>
    public struct ProgressInfo
    {
        public string StatusMessage;
        public int ProgressMaxValue;
        public ProgressBarStyle ProgressStyle;

        public ProgressInfo(string aStatusMessage, int aProgressMaxValue, ProgressBarStyle aProgressStyle)
        {
            StatusMessage = aStatusMessage;
            ProgressMaxValue = aProgressMaxValue;
            ProgressStyle = aProgressStyle;
        }
    }

    internal static class PageUtil
    {
        /// <summary>
        /// Filters the server's recorder list in place and binds it to the combo box. The first
        /// entry is never examined, so it always survives filtering. If it is the only entry left,
        /// the combo box's parent container is disabled.
        /// </summary>
        public static void LoadMediaRecorderTypesInto(ComboBox aComboBox, MediaServerBase aMediaServer, bool isSIP = false)
        {
            IList<RecorderName> lAvailableRecorders = aMediaServer.AvailableRecorders();
            // The Skip(1) results are copied into a new list before the loop, so removing from
            // lAvailableRecorders during iteration does not disturb the enumeration.
            foreach (var recorderInfo in new List<RecorderName>(lAvailableRecorders.Skip(1)))
            {                
                if (!isSIP)
                {
                    // Outside SIP mode, the Calvonia wrapper stays only with its own license. The
                    // MIR recorder always stays. Any other recorder needs the third-party
                    // connector license.
                    if (recorderInfo.FullName == "jaltaRen.CallRecording.Calvonia.CalvoniaWrapper")
                    {
                        if (!App.LicenseInfo.IsLicensedForCalvoniaCallRecording)
                        {
                            lAvailableRecorders.Remove(recorderInfo);
                        } 

                    }
                    else if (recorderInfo.FullName != "jaltaRen.CallRecording.MIR.MIRRecorder" && (!App.LicenseInfo.IsLicensedForThirdPartyConnector))
                    {
                        lAvailableRecorders.Remove(recorderInfo);
                    }
                }
                else
                {
                    // In SIP mode only the MIR recorder is kept after the first entry. Example:
                    // [first, MIR, Calvonia, X] becomes [first, MIR], so Count is 2 and the combo
                    // box stays enabled.
                    if (recorderInfo.FullName != "jaltaRen.CallRecording.MIR.MIRRecorder")
                    {
                        lAvailableRecorders.Remove(recorderInfo);
                    }
                }
            }
            aComboBox.DataSource = lAvailableRecorders;

            // Count is 1 when nothing beyond the first entry passed the filter, for example SIP
            // mode on a server without MIR.
            if (lAvailableRecorders.Count == 1)
            {
                aComboBox.Parent.Enabled = false;
            }
        }

        /// <summary>
        /// Variant for callers that attach DoWork themselves. Only the completion handler is wired
        /// here.
        /// </summary>
        public static BackgroundWorker CreateBackgroundWorker(RunWorkerCompletedEventHandler runWorkerComplete)
        {
            var worker = new BackgroundWorker();
            worker.RunWorkerCompleted += runWorkerComplete;
            worker.WorkerSupportsCancellation = true;
            return worker;
        }

        /// <summary>
        /// Both handlers are wired and cancellation is enabled. The caller still has to start the
        /// worker.
        /// </summary>
        public static BackgroundWorker CreateBackgroundWorker(DoWorkEventHandler doWork, RunWorkerCompletedEventHandler runWorkerComplete)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += doWork;
            worker.RunWorkerCompleted += runWorkerComplete;
            worker.WorkerSupportsCancellation = true;
            return worker;
        }

        /// <summary>
        /// Returns null for any server that is not an ICP3300MediaServer.
        /// </summary>
        public static COS GetDefaultCOS(IMediaServer mediaServer, bool isExternalHotDeskUserEnabled)
        {
            var iCP3300MediaServer = mediaServer as ICP3300MediaServer;
            if (iCP3300MediaServer != null)
            {
                //cosDefaultType is what the micollab switch is going to set cos ;  as drop down changes in micollab,cosDefault type value should get's changed
               CosDefaultType lDefaultType = isExternalHotDeskUserEnabled == true ? CosDefaultType.MiCollabExternalHotDeskingUser : CosDefaultType.Default;
                // The MiCollab external hot-desk default is looked up only when that option is on.
                // FirstOrDefault yields null if no COS carries the wanted DefaultType.
                return iCP3300MediaServer.GetCosOptionsCollection().FirstOrDefault(cos => cos.DefaultType == lDefaultType);
            }
            return null;
        }


    }
}
