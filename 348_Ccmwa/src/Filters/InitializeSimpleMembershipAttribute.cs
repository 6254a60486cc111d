/*
 * Creates the membership database if it is missing and binds WebSecurity to the UserProfile table
 * before a decorated controller or action runs. OnActionExecuting hands three shared static fields
 * to LazyInitializer, which builds SimpleMembershipInitializer under the shared lock so the setup
 * in its constructor runs once per application domain. The constructor turns off Entity
 * Framework's initializer, creates the database if needed, then initializes the WebSecurity
 * connection.
 */
namespace Ccmwa.Filters
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Threading;
    using System.Web.Mvc;
    using WebMatrix.WebData;
    using Models;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class InitializeSimpleMembershipAttribute : ActionFilterAttribute
    {
        private static SimpleMembershipInitializer? _initializer;
        private static object _initializerLock = new object();
        private static bool _isInitialized;

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // If the constructor throws, _isInitialized stays false, so a later request runs the
            // whole setup again and gets the wrapped exception if it fails again.
            LazyInitializer.EnsureInitialized(ref _initializer!, ref _isInitialized, ref _initializerLock);
        }

        private class SimpleMembershipInitializer
        {
            public SimpleMembershipInitializer()
            {
                // Passing null stops Entity Framework from creating or migrating UsersContext's
                // database on its own when the context opens below.
                Database.SetInitializer<UsersContext>(null);

                try
                {
                    using (var context = new UsersContext())
                    {
                        if (!context.Database.Exists())
                        {
                            // Create the SimpleMembership database without Entity Framework migration schema
                            ((IObjectContextAdapter)context).ObjectContext.CreateDatabase();
                        }
                    }

                    // This runs after the database exists. autoCreateTables lets WebSecurity
                    // create its membership tables, and UserProfile's UserId and UserName columns
                    // serve as the user key and login name.
                    WebSecurity.InitializeDatabaseConnection("DefaultConnection", "UserProfile", "UserId", "UserName", autoCreateTables: true);
                }
                catch (Exception ex)
                {
                    // Every setup failure surfaces as InvalidOperationException, with the cause
                    // kept as the inner exception.
                    throw new InvalidOperationException("The ASP.NET Simple Membership database could not be initialized. For more information, please see http://go.microsoft.com/fwlink/?LinkId=256588", ex);
                }
            }
        }
    }
}
