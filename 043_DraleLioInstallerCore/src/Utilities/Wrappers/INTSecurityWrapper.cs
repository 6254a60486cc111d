namespace DraleLio.Installer.Core.Utilities.Wrappers
{
	/// <summary>
	/// Interface for wrapping access to the NTSecurity business object.
	/// Allows isolation of dependency and easier testing.
	/// </summary>
	public interface INTSecurityWrapper
	{
		/// <summary>
		/// Reports whether the account name exists.
		/// </summary>
		bool DoesUsernameExist(string aUsername);
		/// <summary>
		/// Grants the named account permissions on the folder.
		/// </summary>
		void SetPermissionsForFolder(string aDirectory, string aUsername);

		/// <summary>
		/// Grants permissions on the folder to the well-known account given by the SID type.
		/// </summary>
		void SetPermissionsForFolder(string aDirectory, System.Security.Principal.WellKnownSidType aSidType);
	}
}
