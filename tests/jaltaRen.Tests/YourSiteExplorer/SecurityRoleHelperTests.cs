using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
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
            foreach (var role in new[] { Tuple.Create("Enterprise admin", 1), Tuple.Create("Local admin", 2), Tuple.Create("Supervisors", 3) })
            {
                var row = roles.NewRow();
                row["Pkey"] = Guid.NewGuid();
                row["RoleName"] = role.Item1;
                row["RoleType"] = role.Item2;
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
    }
}
