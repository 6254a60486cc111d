// Written for GroupingFilteredList and 286 CarrierPlanTreeViewPage, which call it on their search strips
// (the class stands nowhere in the tree): when the strip is disposed, its text boxes are disposed with it.
using System;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.CustomControls
{
	public static class ToolStripTextBoxDisposeHelper
	{
		/// <summary>Disposes every ToolStripTextBox of the strip (and the TextBox it hosts) when the strip is disposed.</summary>
		public static void CreateToolStripDisposeHelpers(ToolStrip toolStrip)
		{
			if (toolStrip == null) return;
			toolStrip.Disposed += (sender, e) =>
			{
				foreach (var textBox in toolStrip.Items.OfType<ToolStripTextBox>().ToList())
				{
					textBox.Control.Dispose();
					textBox.Dispose();
				}
			};
		}
	}
}
