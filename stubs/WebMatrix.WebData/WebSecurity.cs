// Stand-in for WebMatrix.WebData's WebSecurity. The current user is read from the request's
// identity, as WebSecurity does; the SimpleMembership store itself is a sign-in service that is
// not rebuilt: InitializeDatabaseConnection only records where the store would be.
using System.Web;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        public static bool Initialized { get; private set; }
        public static string ConnectionStringName { get; private set; }
        public static string UserTableName { get; private set; }

        public static bool IsAuthenticated
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context != null && context.Request.IsAuthenticated;
            }
        }

        public static string CurrentUserName
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context == null || context.User == null ? string.Empty : context.User.Identity.Name;
            }
        }

        public static void InitializeDatabaseConnection(string connectionStringName, string userTableName, string userIdColumn,
            string userNameColumn, bool autoCreateTables)
        {
            ConnectionStringName = connectionStringName;
            UserTableName = userTableName;
            Initialized = true;
        }
    }
}
