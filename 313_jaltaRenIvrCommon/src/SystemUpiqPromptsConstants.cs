namespace jaltaRen.Ivr.Common
{
	/// <summary>
    /// A POCO type that exposes the names, descriptions and files related to any built-in category 
	/// system prompts defined in this application.
    /// 
	/// The following are the exposed elements:
    /// 1) ID
    /// 2) Name
    /// 3) Description
    /// 4) Filename
    /// 5) Category
    /// 
    /// Modifications to this method allows you to dynamically change the logical configuration of the static prompts,
    /// A prompt configuration change from within the static class, will reflect in any call flow that references 
    /// the changed prompt definition element.  
    /// 
    /// Reference the system prompt definition elements by it's exposed name from the Call Flow's graphical editor
    /// from any of the call activities that allow prompt recordings as a parameter.
    /// </summary>
	public class SystemUpiqPromptsConstants
    {
		#region Public constants
		/// <summary>
		/// Defines the category of the prompts
		/// </summary>
		public const string cCategorySystem = "UPiQ"; 
		#endregion

		#region Public static fields
		/// <summary>
		/// Definition of the Upiq system "Your position in queue is" prompt
		/// </summary>
		public static SystemPromptsDefinition UpiqYourPositionPrompt; 
		#endregion 

		#region Constructors
		/// <summary>
		/// Initializes static fields with the built-in system prompts, 
		/// </summary>
		static SystemUpiqPromptsConstants()
		{
			// The field is null until this static constructor runs on first access. Reading
			// cCategorySystem alone does not run it, because that value is a const.
			UpiqYourPositionPrompt = new SystemPromptsDefinition(
                    id          : new System.Guid("1B74F897-839E-4735-A2CF-6967773F7ADE"),
					name		: "PromptName_UpiqPosition",
					description	: "PromptDescription_UpiqPosition",
					filename	: "UPIQ012 - Your position in queue is.{0}",
                    category    : cCategorySystem,
                    isSystem    : false);
		} 
		#endregion
    }
}
