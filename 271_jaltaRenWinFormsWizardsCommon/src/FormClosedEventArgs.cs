namespace jaltaRen.WinForms.Wizards.Common {
	using System;

	/// <summary>
	/// Event data carrying whether a dialog was cancelled and which common path was chosen.
	/// </summary>
	public class FormClosedEventArgs : EventArgs {
		public bool CommonPaths { get; set; }
		public string CommonPath { get; set; }
		public bool IsCancelled { get; set; }
	}
}
