using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace jaltaRen.Tests.Tools
{
    // The rules of the two administrators' tools that log into the enterprise server: which
    // arguments they take (139 InstantAdmin, 072 ResetZenvafenUserPassword), what InstantAdmin
    // returns for wrong ones, and that its log never holds the password it shows.
    public class AdminToolRulesTests
    {
        private static object Call(Type program, string method, params object[] args)
        {
            MethodInfo info = program.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                return info.Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static object ReturnCodeOf(Exception ex)
        {
            return ex.GetType().GetProperty("ReturnCode").GetValue(ex);
        }

        [Fact]
        public void InstantAdminTakesTheCloudLinkAdminFromThreeArgumentsWithSilentAnywhere()
        {
            Type program = typeof(InstantAdmin.Program);

            Assert.Equal("admin@example.com", Call(program, "GetCloudLinkAdminAccountUserName", new List<string> { "cloudlink", "/silent", "admin@example.com" }));

            Exception tooFew = Assert.ThrowsAny<Exception>(() => Call(program, "GetCloudLinkAdminAccountUserName", new List<string> { "cloudlink", "admin@example.com" }));
            Assert.Equal(InstantAdmin.InstantAdminReturnCode.UnknownError, ReturnCodeOf(tooFew));

            Exception notCloudLink = Assert.ThrowsAny<Exception>(() => Call(program, "GetCloudLinkAdminAccountUserName", new List<string> { "/silent", "windows", "admin@example.com" }));
            Assert.Equal(InstantAdmin.InstantAdminReturnCode.UnknownError, ReturnCodeOf(notCloudLink));

            Exception noName = Assert.ThrowsAny<Exception>(() => Call(program, "GetCloudLinkAdminAccountUserName", new List<string> { "/silent", "cloudlink", "" }));
            Assert.Equal(InstantAdmin.InstantAdminReturnCode.BadUserNameOrPassword, ReturnCodeOf(noName));
        }

        [Fact]
        public void InstantAdminLogsItsMessageWithThePasswordMasked()
        {
            string shown = "Username:  _admin" + Environment.NewLine + "Password:  p@ss word";

            string logged = (string)Call(typeof(InstantAdmin.Program), "RemovePassword", shown);

            Assert.Equal("Username:  _admin" + Environment.NewLine + "Password:********", logged);
        }

        [Fact]
        public void ResetPasswordTakesExactlyOneEmployeeUsername()
        {
            Type program = typeof(ResetZenvafenUserPassword.Program);

            Assert.Equal("jsmith", Call(program, "GetTargetEmployee", new List<string> { "jsmith" }));
            Exception none = Assert.ThrowsAny<Exception>(() => Call(program, "GetTargetEmployee", new List<string>()));
            Assert.Equal("MissingArgumentException", none.GetType().Name);
            Exception two = Assert.ThrowsAny<Exception>(() => Call(program, "GetTargetEmployee", new List<string> { "jsmith", "extra" }));
            Assert.Equal("MissingArgumentException", two.GetType().Name);
        }
    }
}
