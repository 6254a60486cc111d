namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	/// <summary>
	/// The rights an access check asks for, or that a security row grants: view, edit, create,
	/// delete and execute (AuthorizationProvider matches one against the other).
	/// </summary>
	public class RuleParameters
	{
		/// <summary>The device change-management operation (282's employee controller checks it as its controllers do).</summary>
		public const string CM_OPERATION = "uuid://OPERATION/devicechangemanagment";

		public RuleParameters() { }

		/// <summary>Asks for the view right alone.</summary>
		public RuleParameters(bool view)
		{
			View = view;
		}

		public RuleParameters(bool view, bool edit, bool create, bool delete)
		{
			View = view;
			Edit = edit;
			Create = create;
			Delete = delete;
		}

		public RuleParameters(bool view, bool edit, bool create, bool delete, bool execute)
			: this(view, edit, create, delete)
		{
			Execute = execute;
		}

		public bool View { get; set; }

		public bool Edit { get; set; }

		public bool Create { get; set; }

		public bool Delete { get; set; }

		public bool Execute { get; set; }
	}
}
