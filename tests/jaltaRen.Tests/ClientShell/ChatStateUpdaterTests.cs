using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    /// <summary>
    /// The chat contact cache that ChatStateUpdater builds from the configuration's user attribute rows: one
    /// contact an employee, keyed by the employee.
    /// </summary>
    public class ChatStateUpdaterTests
    {
        /// <summary>Answers GetApplicationData with the given data and ignores event subscriptions.</summary>
        private sealed class Config : RealProxy
        {
            private readonly ApplicationData mData;
            public Config(ApplicationData data) : base(typeof(IConfigurationProvider)) { mData = data; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(call.MethodName == "GetApplicationData" ? mData : null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void Two_attribute_rows_of_one_employee_give_one_contact()
        {
            var data = new ApplicationData(true) { EnforceConstraints = false };
            var employee = data.tblConfig_Employee.NewtblConfig_EmployeeRow();
            employee.Pkey = Guid.NewGuid();
            employee.FirstName = "Ada";
            employee.LastName = "Lovelace";
            employee.EmailAddress = "ada@example.com";
            employee.SupervisorLicenseType = 1;
            data.tblConfig_Employee.AddtblConfig_EmployeeRow(employee);
            foreach (var login in new[] { "ada", "ada2" })
            {
                var attributes = data.tblConfig_Attributes_User_Employee.NewtblConfig_Attributes_User_EmployeeRow();
                attributes.Pkey = Guid.NewGuid();
                attributes.FKEmployee = employee.Pkey;
                attributes.LoginUserName = login;
                data.tblConfig_Attributes_User_Employee.AddtblConfig_Attributes_User_EmployeeRow(attributes);
            }

            var users = new ChatStateUpdater((IConfigurationProvider)new Config(data).GetTransparentProxy()).GetUsers();

            var contact = Assert.Single(users);
            Assert.Equal(employee.Pkey, contact.Key);
            Assert.Equal("ada", contact.Value.mUsername);
        }
    }
}
