namespace jaltaRen.Ivr.Common
{
	/// <summary>
    /// A POCO type, with elements that define a system or built-in system prompt.
    /// This type can instantiated and exposed by static variables, each variable representing a
    /// system or built-in system prompt.  A sytem or built-in system prompt is a prompt
    /// that is not created directly by the application user, and cannot easily be deleted
    /// by the application user.
    /// </summary>
	public class SystemPromptsDefinition
    {

		#region Public properties
		/// <summary>
		/// Gets or sets the category the prompt belongs to.  A category is a subset of
        /// system prompts where one element of each category is played at a time based
        /// on call flow.
		/// </summary>
		public string Category								
        { get; set; }

		/// <summary>
		/// Filename of the prompt dictates where the prompt is stored.  When references
        /// by call flows, the prompts are found by their filename.  To play a front 
        /// end prompt it is only required that it properties be set correctly, 
        /// since it will always be located in the MapPath("/") of the IVR IIS application.
		/// </summary>
		public string FileName								
        { get; set; }

		/// <summary>
		/// Description of the prompt.  A friendly description used by the administration 
        /// user interface.
		/// </summary>
		public string Description							
        { get; set; }

		/// <summary>
		/// Guid identifier of the prompt.  An identifying number by which the prompt may be 
        /// be referenced in call flows.
		/// </summary>
		public System.Guid ID								
        { get; set; }

		/// <summary>
		/// Name of the prompt.  A friendly name by which the prompt may be referenced
        /// in call flow and administration user interface.
		/// </summary>
		public string Name									
        { get; set; }

		/// <summary>
		/// Indicates whether the prompt is a sytem prompt.
		/// </summary>
		public bool IsSytem									
        { get; set; }
		#endregion

		#region Constructors
        /// <summary>
        /// This overload always sets IsSytem to true. Use the six-argument constructor to create a
        /// non-system prompt.
        /// </summary>
        public SystemPromptsDefinition(System.Guid id, string name, string description, string filename, string category)
            : this(id,name,description,filename,category,true) //not natural order to match other functionality
		{ 
        } //base constructor

		/// <summary>
		/// Each argument is copied straight into its property with no null or empty checks. Null
		/// names or file names are stored as given, and the GUID is not checked for uniqueness.
		/// </summary>
		public SystemPromptsDefinition(System.Guid id, string name, string description, string filename, string category, bool isSystem)
		{ 
            ID              = id;
            FileName        = filename;
            Description     = description;
            Name            = name;
            Category        = category;
            IsSytem         = isSystem;
        } //full constructor

        /// <summary>
        /// The parameterless constructor leaves ID as Guid.Empty, the strings null and IsSytem
        /// false. Set the properties before using the instance, since nothing here validates them.
        /// </summary>
        public SystemPromptsDefinition() { } //POCO constructor
		#endregion
    }
}
