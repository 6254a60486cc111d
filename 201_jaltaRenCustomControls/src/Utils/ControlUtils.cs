namespace jaltaRen.CustomControls.Utils {

  using System;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;


  /// <summary>
  /// A set of utility methods for manipulating controls on windows forms. To be used instead of low-level Win32 invocations.
  /// </summary>
  public static class ControlUtils {

    #region DLLImports ...

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);    

    #endregion Dllimports...


    #region Constants ...

    /// <summary>
    /// Constant value for DLLImports to allow drawing.
    /// </summary>
    private const int cWmSetRedraw = 11;

    #endregion Constants ...


    /// <summary>
    /// Prevents drawing to the window handle.
    /// </summary>
    /// <param name="aControl">The control to suspend drawing on.</param>
    public static void SuspendDrawing(this Control aControl) {
      // Reading Handle creates the window handle if it does not exist yet. Each call must be
      // paired with ResumeDrawing, or the control stays unpainted.
      SendMessage(aControl.Handle, cWmSetRedraw, false, 0);
    }

    /// <summary>
    /// Allows drawing to the window handle.
    /// </summary>
    /// <param name="aControl">The control to resume drawing on.</param>
    public static void ResumeDrawing(this Control aControl) {
      SendMessage(aControl.Handle, cWmSetRedraw, true, 0);
      // Changes made while drawing was suspended were never painted, so a full repaint is forced.
      aControl.Refresh();
    }

  }
}
