using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Linq;
using System.Reflection;
using System.Threading;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Security.Cryptography;
using LorraVia;
using Microsoft.Win32;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    using Client = jaltaRen.BAL.Settings.Client;
    using Common = jaltaRen.BAL.Settings.Common;

    /// <summary>
    /// The single sign-on extension as its COM host drives it: LoginAuth with a name and password,
    /// then LoginCompleteEvent. No enterprise server answers here, so a login ends as "server not
    /// reached" (code 3). The credentials the user entered stay remembered in the client's registry
    /// key, the password encrypted under the user's name, until the host turns remembering off.
    /// The extension writes appSettings as it starts: the Framework hands one writable collection,
    /// while Mono builds a new read-only one on each read, so the test's configuration system keeps
    /// one writable copy for the test's run.
    /// </summary>
    public class SingleSignOnExtensionTests : IDisposable
    {
        private const string cCommonKey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        private static readonly string[] cCommonValues = { "EnterpriseIPAddress", "SSL" };
        private readonly object[] mCommon = cCommonValues.Select(n => Registry.LocalMachine.CreateSubKey32Bit(cCommonKey).GetValue(n)).ToArray();
        private readonly string mUser = Client.Username, mPassword = Client.Password;
        private readonly bool mRemember = Client.RememberCredentials;
        private static readonly FieldInfo cConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object mConfigSystem = cConfigSystem.GetValue(null);

        private class WritableAppSettings : IInternalConfigSystem
        {
            private readonly IInternalConfigSystem mInner;
            private readonly NameValueCollection mAppSettings;

            public WritableAppSettings(IInternalConfigSystem inner)
            {
                mInner = inner;
                mAppSettings = new NameValueCollection((NameValueCollection)inner.GetSection("appSettings"));
            }

            public object GetSection(string configKey) => configKey == "appSettings" ? mAppSettings : mInner.GetSection(configKey);
            public void RefreshConfig(string sectionName) => mInner.RefreshConfig(sectionName);
            public bool SupportsUserConfig => mInner.SupportsUserConfig;
        }

        public SingleSignOnExtensionTests()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            cConfigSystem.SetValue(null, new WritableAppSettings((IInternalConfigSystem)mConfigSystem));
            Common.EnterpriseIPAddress = "127.0.0.1";
            Client.RememberCredentials = false;
            Client.Username = string.Empty;
            Client.Password = string.Empty;
        }

        // The extension sets the data portal and proxy transport for the whole process: put them back.
        public void Dispose()
        {
            cConfigSystem.SetValue(null, mConfigSystem);
            ProxyHelper.ResetProxyTransport();
            // Saving the credentials also saves the server and SSL flag the machine's login reads: put back what stood.
            using (RegistryKey lCommon = Registry.LocalMachine.CreateSubKey32Bit(cCommonKey))
            {
                for (int i = 0; i < cCommonValues.Length; i++)
                {
                    if (mCommon[i] == null) lCommon.DeleteValue(cCommonValues[i], false);
                    else lCommon.SetValue(cCommonValues[i], mCommon[i]);
                }
            }
            Client.Username = mUser;
            Client.Password = mPassword;
            Client.RememberCredentials = mRemember;
        }

        [Fact]
        public void LoginAuthWithNoServerReportsCode3AndRemembersTheCredentialsEntered()
        {
            var lSso = new SingleSignOnExtension();
            Assert.False(lSso.isRememberCredentials());
            var lDone = new ManualResetEventSlim();
            bool lLoggedIn = true;
            int lCode = 0;
            lSso.LoginCompleteEvent += (loggedIn, code, reason) => { lLoggedIn = loggedIn; lCode = code; lDone.Set(); };

            lSso.LoginAuth("agent7", "s3cret");

            Assert.True(lDone.Wait(TimeSpan.FromSeconds(60)));
            Assert.False(lLoggedIn);
            Assert.Equal(3, lCode);
            Assert.Equal(string.Empty, lSso.GetUserName());
            Assert.True(Client.RememberCredentials);
            Assert.Equal("agent7", Client.Username);
            Assert.NotEqual("s3cret", Client.Password);
            Assert.Equal("s3cret", new SingleSignOnExtension().GetPassword());
        }

        [Fact]
        public void LogoutWithNobodyLoggedInKeepsTheCredentialsAndRememberOffForgetsThem()
        {
            // As a remembered login left them: the password encrypted under the user's name.
            Client.RememberCredentials = true;
            Client.Username = "agent7";
            Client.Password = new CryptoProvider { EncryptionKey = "agent7" }.Encrypt("s3cret");
            var lSso = new SingleSignOnExtension();
            Assert.True(lSso.isRememberCredentials());

            lSso.Logout();
            Assert.Equal("s3cret", new SingleSignOnExtension().GetPassword());

            lSso.RememberCredentials(false);
            var lNext = new SingleSignOnExtension();
            Assert.False(lNext.isRememberCredentials());
            Assert.Equal(string.Empty, lNext.GetPassword());
            Assert.Equal(string.Empty, Client.Username);
        }
    }
}
