/*
 * Adapts the object-typed handles that NtlmAuthenticator keeps to the SecHandle type used by
 * SystemNTLM, so the authenticator never names that type. Each method casts the incoming objects
 * and calls the matching SystemNTLM method. It then writes the resulting credential and context
 * handles back through the ref parameters, so the caller's fields always hold the current handles.
 */
using nsoftware.Sys.Internal.Public;

namespace SqlFunctions
{
	internal sealed class NtlmNativeBridge
	{
		public static void FreeHandles(ref object credentialsHandle, ref object contextHandle)
		{
			nsoftware.Sys.Internal.Public.SecHandle credentials = (nsoftware.Sys.Internal.Public.SecHandle)credentialsHandle;
			nsoftware.Sys.Internal.Public.SecHandle context = (nsoftware.Sys.Internal.Public.SecHandle)contextHandle;
			nsoftware.Sys.Internal.Public.SystemNTLM.FreeHandles(out credentials, out context);
			credentialsHandle = credentials;
			contextHandle = context;
		}

		public static byte[] GetAuthenticationToken(string mechanism, string target, string user, string domain, string password, byte[] token, bool isServer, ref object credentialsHandle, ref object contextHandle, object securityContext, bool flag, int options)
		{
			nsoftware.Sys.Internal.Public.SecHandle credentials = (nsoftware.Sys.Internal.Public.SecHandle)credentialsHandle;
			nsoftware.Sys.Internal.Public.SecHandle context = (nsoftware.Sys.Internal.Public.SecHandle)contextHandle;
			nsoftware.Sys.Internal.Public.SecHandle external = (nsoftware.Sys.Internal.Public.SecHandle)securityContext;
			// The handle produced in external is not passed back; only credentials and context
			// reach the caller.
			byte[] result = nsoftware.Sys.Internal.Public.SystemNTLM.GetAuthenticationToken(mechanism, target, user, domain, password, token, isServer, out credentials, out context, out external, flag, options);
			credentialsHandle = credentials;
			contextHandle = context;
			return result;
		}

		public static byte[] DecryptMessage(object contextHandle, byte[] data, int length, ref bool result)
		{
			nsoftware.Sys.Internal.Public.SecHandle context = (nsoftware.Sys.Internal.Public.SecHandle)contextHandle;
			// The native result flag goes straight into the caller's variable through out.
			byte[] decrypted = nsoftware.Sys.Internal.Public.SystemNTLM.DecryptMessage(context, data, length, out result);
			return decrypted;
		}
	}
}
