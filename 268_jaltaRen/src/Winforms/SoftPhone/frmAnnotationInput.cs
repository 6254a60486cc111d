using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The call notes (annotation) input window of the softphone. MiniPhoneView sets from the
    /// softphone settings whether the window may bring itself to the front.
    /// </summary>
    public class frmAnnotationInput : Form
    {
        // Whether the call notes window may be brought to the front (SoftPhoneState.BringToFrontCallNotes).
        public static bool canBringToFront;
    }
}
