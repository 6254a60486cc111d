namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Defines an interface for a Prompt object.
    /// </summary>
    public interface IPrompt
    {
        /// <summary>
        /// Specifies the media's PromptID as defined in the users prompts
        /// database for this application spawn instance.
        /// </summary>
        int ID
        {
            // Media prompt ID, readable and settable.
            get;
            set;
        }
    }

}
