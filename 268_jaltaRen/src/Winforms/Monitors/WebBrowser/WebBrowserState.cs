/*
 * Serializable task state for the web browser monitor, adding a start URL, a refresh rate and an
 * address bar flag to DockingState. GetObjectData writes these three values after the base data
 * under fixed names. The deserialization constructor reads them back under the same names,
 * tolerating data that has no address bar entry.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForms.Monitors.WebBrowser
{
    [Serializable]
    public class WebBrowserState : DockingState
    //-------------------------------------------
    {
        //--------------------------------------------------------------------
        public WebBrowserState() { }
        public WebBrowserState(Guid aTaskId) : base(aTaskId) { }
        public WebBrowserState(Guid aTaskId, string aNavGraph) : base(aTaskId, aNavGraph) { }
        public WebBrowserState(Guid aTaskId, string aNavGraph, string aCurrentView) : base(aTaskId, aNavGraph, aCurrentView) { }
        public WebBrowserState(Guid aTaskId, string aNavigationGraph, string aCurrentView, string aNavigateValue, IStatePersistence aStatePersistence) : base(aTaskId, aNavigationGraph, aCurrentView, aNavigateValue, aStatePersistence) { }
        public WebBrowserState(IStatePersistence aStatePersistenceProvider) : base(aStatePersistenceProvider) { }

        public WebBrowserState(SerializationInfo aSi, StreamingContext aContext)
            : base(aSi, aContext)
        {
            // GetValue throws SerializationException if an entry is missing, so the start URL and
            // refresh rate must be present in the saved data.
            this.StartUrl = (Uri)aSi.GetValue(cStartUrl, typeof(Uri));
            this.RefreshRate = (TimeSpan)aSi.GetValue(cRefreshRate, typeof(TimeSpan));
            // The address bar flag is found by enumerating the entries, so data saved without it
            // still loads and the flag stays false.
            foreach (SerializationEntry entry in aSi)
            {
                if (entry.Name == cShowAddressBar)
                    this.ShowAddressBar = (bool)entry.Value;
            }
        }

        /// <summary>
        /// These names link GetObjectData to the deserialization constructor; changing one stops
        /// existing saved state from loading.
        /// </summary>
        private const string cStartUrl = "StartUrl";
        private const string cRefreshRate = "RefreshRate";
        private const string cShowAddressBar = "ShowAddressBar";

        private Uri mStartUrl;
        /// <summary>
        /// The 5-minute default matches the designer timer interval of 300000 ms and the dialog's
        /// default of 300 seconds.
        /// </summary>
        private TimeSpan mRefreshRate = TimeSpan.FromMinutes(5.0);

        public Uri StartUrl
        {
            get { return mStartUrl; }
            set { mStartUrl = value; }
        }

        public TimeSpan RefreshRate
        {
            get { return mRefreshRate; }
            set { mRefreshRate = value; }
        }

        public bool ShowAddressBar { get; set; }
        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            base.GetObjectData(aInfo, aContext);
            aInfo.AddValue(cStartUrl, this.StartUrl);
            aInfo.AddValue(cRefreshRate, this.RefreshRate);
            aInfo.AddValue(cShowAddressBar, this.ShowAddressBar);
        }
    }
}
