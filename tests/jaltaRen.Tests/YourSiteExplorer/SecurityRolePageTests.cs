using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Pages.Security;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The security role page: binding the configuration-application box while a role loads leaves
    // the role's stored security and wallboard permissions as they are.
    public class SecurityRolePageTests
    {
        [Fact]
        public void LoadingARoleWithConfigurationOnLeavesSecurityAndWallboardOff()
        {
            var page = (SecurityRolePage)FormatterServices.GetUninitializedObject(typeof(SecurityRolePage));
            GC.SuppressFinalize(page);
            var security = new CheckBox();
            var wallboard = new CheckBox();
            Set(page, "chkSecurity", security);
            Set(page, "chkWallboard", wallboard);
            foreach (var group in new[] { "grpYoursite", "grpDevice", "grpIVRDevice", "grpPrompt", "grpWorkflow", "grpESConfig" })
                Set(page, group, new GroupBox());
            Set(page, "chkEnterpriseConfig", new CheckBox());

            // The page is not loaded yet, as while LoadState binds the controls.
            typeof(SecurityRolePage).GetMethod("EnableYSE", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { true });

            Assert.False(security.Checked);
            Assert.False(wallboard.Checked);
        }

        private static void Set(SecurityRolePage page, string field, object value)
        {
            for (var type = typeof(SecurityRolePage); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(page, value);
                    return;
                }
            }
            Assert.True(false, field);
        }
    }
}
