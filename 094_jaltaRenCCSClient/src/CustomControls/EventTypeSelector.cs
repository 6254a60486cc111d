using System.Windows.Forms;
using System.Collections;

namespace jaltaRen.CCS.Client.CustomControls
{
    // Event type selector handler
    public delegate void EventTypeSelectorHandler(IList list);
}
