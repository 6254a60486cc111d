namespace jaltaRen.WinForms.Wizards.Common
{
	/// <summary>
	/// The state of one wizard action, as Action shows it with its status image.
	/// </summary>
	public enum StatusType
	{
		Pending,
		Processing,
		Success,
		Error,
		Warning
	}
}
