/*
 * Carries connection settings from the language service's "_connection" object to the target one
 * name at a time, then hands both objects to Ps.TG. Each setting is read with conn.xB and passed
 * to target.xv only when Ps.lP returns false for it. When Ps.lP returns true, target gets no call
 * for that name. Resource, RepeatElement, ConnectionObject and UseManagedSecurityAPI are passed
 * under all-lowercase keys, while the other names keep their casing.
 */
using rsbUtils150S;

namespace Xero.Scripts
{
	internal class ConnectionSettingsCopier
    {
		public static void CopyConnectionSettings(qb src, @is target)
		{
			// A "language.service" entry of another type throws InvalidCastException at the cast.
			// A null entry throws NullReferenceException at BI.
			@is conn = ((XP)(src.Bg("language.service"))).BI("_connection");

			if (!Ps.lP(conn.xB("Resource")))
			{
				target.xv("resource", conn.xB("Resource"));
			}
			
			if (!Ps.lP(conn.xB("RepeatElement")))
			{
				target.xv("repeatelement", conn.xB("RepeatElement"));
			}
			
			if (!Ps.lP(conn.xB("XeroAppAuthentication")))
			{
				target.xv("XeroAppAuthentication", conn.xB("XeroAppAuthentication"));
			}
			
			if (!Ps.lP(conn.xB("ConnectionObject")))
			{
				target.xv("connectionobject", conn.xB("ConnectionObject"));
			}

			//OAuth Parameters
			if (!Ps.lP(conn.xB("OAuthAccessToken")))
			{
				target.xv("OAuthAccessToken", conn.xB("OAuthAccessToken"));
			}
			if (!Ps.lP(conn.xB("OAuthAccessTokenSecret")))
			{
				target.xv("OAuthAccessTokenSecret", conn.xB("OAuthAccessTokenSecret"));
			}
			if (!Ps.lP(conn.xB("OAuthClientId")))
			{
				target.xv("OAuthClientId", conn.xB("OAuthClientId"));
			}
			if (!Ps.lP(conn.xB("OAuthClientSecret")))
			{
				target.xv("OAuthClientSecret", conn.xB("OAuthClientSecret"));
			}
			if (!Ps.lP(conn.xB("OAuthRefreshToken")))
			{
				target.xv("OAuthRefreshToken", conn.xB("OAuthRefreshToken"));
			}

			//SSL Parameters
			if (!Ps.lP(conn.xB("CertificateStore")))
			{
				target.xv("CertificateStore", conn.xB("CertificateStore"));
			}
			if (!Ps.lP(conn.xB("CertificateStoreType")))
			{
				target.xv("CertificateStoreType", conn.xB("CertificateStoreType"));
			}
			if (!Ps.lP(conn.xB("CertificateStorePassword")))
			{
				target.xv("CertificateStorePassword", conn.xB("CertificateStorePassword"));
			}
			if (!Ps.lP(conn.xB("CertificateSubject")))
			{
				target.xv("CertificateSubject", conn.xB("CertificateSubject"));
			}

			//Managed Security Parameter
			if (!Ps.lP(conn.xB("UseManagedSecurityAPI")))
			{
				target.xv("usemanagedsecurityapi", conn.xB("UseManagedSecurityAPI"));
			}

			// Runs after every named setting above has been handled, whether or not it was passed
			// on.
			Ps.TG(target, conn);
		}
    }
}
