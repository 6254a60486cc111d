/*
 * Shows the card security warning at most once until Reset is called. ShowWarningMessage shows the
 * message box only when a stored card id is set and differs from the current one, and then clears
 * a static flag that every caller in the process shares. Reset sets the flag again, so the next
 * mismatch is reported.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using jaltaRen.WinForm_Applications.ClientShell.Winforms;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Summary description for CardSecurityWarningHandler.
	/// </summary>
	public static class CardSecurityWarningHandler
	{
		private static bool mShouldShowWarning = true;
		private static readonly ResourceManager mResourceManager = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", System.Reflection.Assembly.GetExecutingAssembly());

		public static void ShowWarningMessage(IWin32Window aOwner, Guid aStoredCardId, Guid aCurrentCardId)
		{
			if (mShouldShowWarning == true)
			{
				if (aStoredCardId != Guid.Empty && aStoredCardId.Equals(aCurrentCardId) == false)
				{
					MessageBox.Show(aOwner, mResourceManager.GetString("CardSecurityMessage"), mResourceManager.GetString("CardSecurityCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					mShouldShowWarning = false;
				}
			}
		}

		public static void Reset()
		{
			mShouldShowWarning = true;
		}
	}
}
