using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
	public class DigitTextBoxCellRenderer : GridTextBoxCellRenderer
	{
		public DigitTextBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel)
		{
		}

		/// <summary>
		/// Control characters pass so Backspace and clipboard shortcuts still work; every other
		/// non-digit is swallowed.
		/// </summary>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			// a paste (Ctrl+V) only passes when the clipboard text is all digits
			if (e.KeyChar == (char)22 && !IsDigitText(Clipboard.GetText()))
			{
				e.Handled = true;
				return;
			}

			// only allow control characters and numbers
			if (Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar))
			{
				base.OnKeyPress(e);
				return;
			}

			e.Handled = true;
		}

		private static bool IsDigitText(string text)
		{
			foreach (char c in text)
			{
				if (!Char.IsDigit(c))
					return false;
			}
			return true;
		}
	}
}
