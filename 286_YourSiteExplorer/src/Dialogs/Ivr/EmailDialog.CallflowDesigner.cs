using Elderix.Routing.Workflow.Common;
using jaltaRen.Ivr.Workflow.Activities;

namespace YourSiteExplorer.Dialogs.Ivr
{
    /// <summary>
    /// The form the IVR call flow's e-mail designer (WF3) opens: no sender or template, the
    /// priority in the IVR's numbering (the same numbers), and the mail format handed back as it
    /// came (the dialog offers no format choice).
    /// </summary>
    public partial class EmailDialog
    {
        public EmailDialog(string aTo, string aCc, string aBcc, string aSubject, string aBody, eEmailFormatType aFormat, eEmailPriorityType aPriority, string aAttachements)
            : this(string.Empty, aTo, aCc, aBcc, aSubject, aBody, (EmailPriorityType)aPriority, aAttachements, false, string.Empty)
        {
            Format = aFormat;
        }

        public eEmailFormatType Format { get; private set; }
    }
}
