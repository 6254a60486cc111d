namespace jaltaRen.WinForms.Controls
{
    using System;
    using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;

    /// <summary>
    /// Raised by InspectorsState when a search or the media-server list finishes; HasErrors and
    /// Errors carry a failure to the inspector that shows it.
    /// </summary>
    public class TaskCompleteEventArgs : EventArgs
    {
        public bool HasErrors;
        public string Errors;
    }

    /// <summary>
    /// StartUpdate and EndUpdate bracket InspectorsState's replacement of the search result rows.
    /// </summary>
    public class DataUpdateEventArgs : EventArgs
    {
        public bool StartUpdate;
        public bool EndUpdate;
    }

    /// <summary>
    /// The last status of a running ACD inspector search.
    /// </summary>
    public class ACDStatusUpdateEventArgs : EventArgs
    {
        public CheckACDInspectorSearchStatusResponse CheckStatusResponse;
    }

    /// <summary>
    /// The last status of a running SMDR inspector search.
    /// </summary>
    public class SMDRStatusUpdateEventArgs : EventArgs
    {
        public CheckSMDRInspectorSearchStatusResponse CheckStatusResponse;
    }
}

namespace jaltaRen.Helpers.DevExpressGridView
{
    using System;

    /// <summary>
    /// Raised once an inspector's grid export ends; FileName is set even when it failed.
    /// </summary>
    public class ExportCompleteEventArgs : EventArgs
    {
        public bool HasErrors;
        public string Errors;
        public string FileName;
    }
}
