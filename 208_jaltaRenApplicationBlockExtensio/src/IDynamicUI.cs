namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	/// <summary>
	/// Summary description for IDynamicUI.
	/// </summary>
	public interface IDynamicUI
	{
		/// <summary>
		/// Indicates whether or not the view has already been configured
		/// </summary>
		bool IsConfigured{get;}

		/// <summary>
		/// Used to configure the user interface as needed
		/// </summary>
		void ConfigureUI();
	}
}
