/*
 * Keeps the current request's UserIdentity in ASP.NET session state under one fixed key, so it
 * persists across that user's requests; the getter returns null when nothing is stored.
 */
using System.Web;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace DalvoRia
{
    public class UserSessionCS
    {
        private const string c_USERIDENTITY = "USERIDENTITY";

        public static UserIdentity UserIdentity
        {
            get
            {
                UserIdentity userIdentity = null;
                object obj = System.Web.HttpContext.Current.Session[c_USERIDENTITY];
                if (obj != null)
                {
                    // The cast throws InvalidCastException if some other type was stored under
                    // this key.
                    userIdentity = (UserIdentity)obj;
                }
                return userIdentity;
            }
            set
            {
                System.Web.HttpContext.Current.Session[c_USERIDENTITY] = value;
            }
        }
    }
}
