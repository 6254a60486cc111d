using System.Windows.Forms;

namespace jaltaRen.CCS.Client.CustomControls.WizardControl
{
    /// <summary>
    /// Sender-plus-args event shape, with PageEventArgs as payload.
    /// </summary>
    public delegate void PageEventHandler(object sender, PageEventArgs e);
}
