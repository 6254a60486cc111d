namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
	/// <summary>
	/// The rights an access check asks for, or that a security row grants: view, edit, create and
	/// delete (AuthorizationProvider matches one against the other).
	/// </summary>
	public class RuleParameters
	{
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

		public bool View { get; set; }

		public bool Edit { get; set; }

		public bool Create { get; set; }

		public bool Delete { get; set; }
	}
}
