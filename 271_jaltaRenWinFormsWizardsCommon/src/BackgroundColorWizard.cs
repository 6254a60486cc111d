namespace jaltaRen.WinForms.Wizards.Common
{
	/// <summary>
	/// The kind of wizard whose background gradient Helper.BackgroundColors gives.
	/// </summary>
	public enum BackgroundColorWizard
	{
		Upgrade,
		Config
	}
}
