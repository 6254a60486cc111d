/*
 * Exposes the component that serves as a popup menu.
 */
using System.ComponentModel;

namespace jaltaRen.WinForms.CustomControls.SyncFusion
{
	public interface IPopupMenu
	{
		Component PopupMenu { get; }
	}
}
