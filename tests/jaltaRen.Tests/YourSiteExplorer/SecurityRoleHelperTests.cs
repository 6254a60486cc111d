using System;
using System.Linq;
using System.Reflection;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Xunit;
using YourSiteExplorer.Utils;

namespace jaltaRen.Tests.YourSiteExplorer
{
    /// <summary>
    /// The explorer's enterprise-admin check reads a role's stored type: only the enterprise admin
    /// type (1) passes.
    /// </summary>
    public class SecurityRoleHelperTests : IDisposable
    {
        public SecurityRoleHelperTests()
        {
            var data = new DSYourSite { EnforceConstraints = false };
            var roles = data.Tables["tblSecurity_Role"];
            // The local admin role grants Your Site configuration (AccessMask bit 0x8); the
            // supervisors' role grants nothing.
            foreach (var role in new[] { Tuple.Create("Enterprise admin", 1, 0L), Tuple.Create("Local admin", 2, 0x8L), Tuple.Create("Supervisors", 3, 0L) })
            {
                var row = roles.NewRow();
                row["Pkey"] = Guid.NewGuid();
                row["RoleName"] = role.Item1;
                row["RoleType"] = role.Item2;
                row["AccessMask"] = role.Item3;
                roles.Rows.Add(row);
            }
            DataProviderManager.SetCurrentProvider(new DataSetDataProvider(data));
            LookUpManager.Reset();
        }

        public void Dispose()
        {
            LookUpManager.Reset();
            DataProviderManager.SetCurrentProvider((IDataProvider)null);
        }

        [Fact]
        public void OnlyTheEnterpriseAdminRoleTypeIsEnterpriseAdmin()
        {
            var admins = LookUpManager.SecurityRoles.Cast<SecurityRole>().Where(r => r.IsEnterpriseAdmin()).Select(r => r.Name);

            Assert.Equal(new[] { "Enterprise admin" }, admins);
        }

        /// <summary>
        /// A local admin logs in and is checked, logs out, and a supervisor logs in within the same
        /// process: the supervisor does not get the admin's configuration right.
        /// </summary>
        [Fact]
        public void TheNextUserDoesNotKeepThePreviousUsersConfigurationRight()
        {
            Guid RoleId(string name) => LookUpManager.SecurityRoles.Cast<SecurityRole>().Single(r => r.Name == name).ID;
            var admin = new UserIdentity { Name = "admin", SecurityRoleIDs = new[] { RoleId("Local admin") } };
            var supervisor = new UserIdentity { Name = "supervisor", SecurityRoleIDs = new[] { RoleId("Supervisors") } };

            var authentication = Authentication.Instance;
            bool wasLoggedIn = authentication.IsLoggedIn;
            Identity previousIdentity = authentication.CurrentIdentity;
            ClearPermissionCache();
            try
            {
                SetLogin(authentication, true, admin);
                Assert.True(SecurityRoleHelper.CanCurrentIdentityManageYourSiteConfiguration());

                SetLogin(authentication, false, null);
                SetLogin(authentication, true, supervisor);
                Assert.False(SecurityRoleHelper.CanCurrentIdentityManageYourSiteConfiguration());
            }
            finally
            {
                SetLogin(authentication, wasLoggedIn, previousIdentity);
                ClearPermissionCache();
            }
        }

        private static void SetLogin(Authentication authentication, bool loggedIn, Identity identity)
        {
            typeof(Authentication).GetProperty("CurrentIdentity").SetValue(authentication, identity);
            typeof(Authentication).GetProperty("IsLoggedIn").SetValue(authentication, loggedIn);
        }

        private static void ClearPermissionCache()
        {
            foreach (FieldInfo field in typeof(SecurityRoleHelper).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (!field.IsInitOnly)
                    field.SetValue(null, null);
            }
        }
    }
}
