using System.ComponentModel;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace jaltaRen.WinForms.CustomControls.SyncFusion
{
	/// <summary>
	/// The popup menu that a monitor form (the marquee) hands to its popup menus manager: a
	/// Syncfusion popup menu over the form's parent bar item, made with the form's components.
	/// </summary>
	public class AutoMergePopup : PopupMenu
	{
		public AutoMergePopup(IContainer aContainer) : base(aContainer)
		{
		}
	}
}
