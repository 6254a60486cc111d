/*
 * Adds to the partial form a shared resource manager, a static selected-key field, and four
 * private ribbon event kinds.
 */
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using System;
using System.Resources;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
	{
		private static readonly ResourceManager mResources = jaltaRen.Configuration.Properties.Resources.ResourceManager;

		/// <summary>
		/// Static, so every form instance shares one value; starts as Guid.Empty.
		/// </summary>
		private static Guid mSelectedAgentStateCellPkey = Guid.Empty;

		private enum RibbonEventType
		{
			Agent,
			Employee,
			Extension,
			Queue
		}
	}
}
