namespace jaltaRen.Application.Data
{
	using jaltaRen.Framework.Common.Threading;
	using jaltaRen.RTClient;
	using System;
	using System.Threading.Tasks;

	/// <summary>
	/// Returned when authentication and initialization is complete. The method provides the
	/// logout callback.
	/// </summary>
	public class AuthenticationToken
	{
		public AuthenticationToken(SrvrLoginAckEventArgs loginResult, Func<Task> logout)
		{
			// Both values are fixed at construction; the private setters keep callers from
			// swapping the logout callback after login.
			LoginResult = loginResult;
			Logout = logout;
		}

		public SrvrLoginAckEventArgs LoginResult { get; private set; }

		/// <summary>
		/// Awaiting this runs the logout away from the calling thread.
		/// </summary>
		public Func<Task> Logout { get; private set; }
	}
}
