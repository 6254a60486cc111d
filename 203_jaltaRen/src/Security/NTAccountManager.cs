using System;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace jaltaRen.Security
{
    /// <summary>
    /// Windows account helpers: the current user, SIDs and well-known account names (which
    /// Windows localizes, so they are looked up by SID), credential and administrator checks, and
    /// the "log on as a service" right.
    /// </summary>
    public static class NTAccountManager
    {
        private const string cAdministratorsSid = "S-1-5-32-544";
        private const string cServiceLogonRight = "SeServiceLogonRight";

        public static string GetCurrentUser()
        {
            return WindowsIdentity.GetCurrent().Name;
        }

        /// <summary>
        /// "user" and ".\user" become "MACHINE\user"; names with a domain or in user@domain form
        /// are returned as they are.
        /// </summary>
        public static string NormalizeUserName(string aUserName)
        {
            if (aUserName.StartsWith(@".\"))
                return Environment.MachineName + aUserName.Substring(1);
            if (aUserName.Contains(@"\") || aUserName.Contains("@"))
                return aUserName;
            return Environment.MachineName + @"\" + aUserName;
        }

        public static SecurityIdentifier GetSid(string aUserName)
        {
            return (SecurityIdentifier)new NTAccount(NormalizeUserName(aUserName)).Translate(typeof(SecurityIdentifier));
        }

        public static string ToSidString(byte[] aSid)
        {
            return new SecurityIdentifier(aSid, 0).ToString();
        }

        public static string GetEveryoneAccountName()
        {
            return GetAccountName(WellKnownSidType.WorldSid);
        }

        public static string GetAnonymousAccountName()
        {
            return GetAccountName(WellKnownSidType.AnonymousSid);
        }

        public static string GetLocalSystemAccountName()
        {
            return GetAccountName(WellKnownSidType.LocalSystemSid);
        }

        public static bool IsCurrentUserAdmin()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Whether the account is, directly or through its groups, in this machine's
        /// Administrators group.
        /// </summary>
        public static bool IsUserAdmin(string aUserName)
        {
            SecurityIdentifier lSid = GetSid(aUserName);
            using (var lContext = new PrincipalContext(ContextType.Machine))
            using (GroupPrincipal lAdministrators = GroupPrincipal.FindByIdentity(lContext, IdentityType.Sid, cAdministratorsSid))
            {
                return lAdministrators != null && lAdministrators.GetMembers(true).Any(aMember => aMember.Sid == lSid);
            }
        }

        /// <summary>
        /// Tries a network logon with the credentials; any failure, an unknown account included,
        /// gives false.
        /// </summary>
        public static bool AreCredentialsValid(string aUserName, string aPassword)
        {
            string lDomain = null;
            string lUser = NormalizeUserName(aUserName);
            int lSeparator = lUser.IndexOf('\\');
            if (lSeparator >= 0)
            {
                lDomain = lUser.Substring(0, lSeparator);
                lUser = lUser.Substring(lSeparator + 1);
            }

            try
            {
                IntPtr lToken;
                if (!LogonUser(lUser, lDomain, aPassword, cLogon32LogonNetwork, cLogon32ProviderDefault, out lToken))
                    return false;
                CloseHandle(lToken);
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Grants the account the right to log on as a service through the local security policy.
        /// </summary>
        public static bool SetServiceLogonRight(string aUserName)
        {
            SecurityIdentifier lSid = GetSid(aUserName);
            var lSidBytes = new byte[lSid.BinaryLength];
            lSid.GetBinaryForm(lSidBytes, 0);

            var lAttributes = new LsaObjectAttributes { Length = Marshal.SizeOf(typeof(LsaObjectAttributes)) };
            var lSystemName = new LsaUnicodeString();
            IntPtr lPolicy;
            uint lStatus = LsaOpenPolicy(ref lSystemName, ref lAttributes, cPolicyCreateAccount | cPolicyLookupNames, out lPolicy);
            if (lStatus != 0)
                throw new Win32Exception(LsaNtStatusToWinError(lStatus));

            GCHandle lSidHandle = GCHandle.Alloc(lSidBytes, GCHandleType.Pinned);
            try
            {
                var lRight = new LsaUnicodeString
                {
                    Buffer = cServiceLogonRight,
                    Length = (ushort)(cServiceLogonRight.Length * 2),
                    MaximumLength = (ushort)((cServiceLogonRight.Length + 1) * 2)
                };
                lStatus = LsaAddAccountRights(lPolicy, lSidHandle.AddrOfPinnedObject(), new[] { lRight }, 1);
                return lStatus == 0;
            }
            finally
            {
                lSidHandle.Free();
                LsaClose(lPolicy);
            }
        }

        private static string GetAccountName(WellKnownSidType aSidType)
        {
            return new SecurityIdentifier(aSidType, null).Translate(typeof(NTAccount)).Value;
        }

        #region Native

        private const int cLogon32LogonNetwork = 3;
        private const int cLogon32ProviderDefault = 0;
        private const int cPolicyCreateAccount = 0x00000010;
        private const int cPolicyLookupNames = 0x00000800;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct LsaUnicodeString
        {
            public ushort Length;
            public ushort MaximumLength;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Buffer;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct LsaObjectAttributes
        {
            public int Length;
            public IntPtr RootDirectory;
            public IntPtr ObjectName;
            public uint Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string aUser, string aDomain, string aPassword, int aLogonType, int aLogonProvider, out IntPtr aToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr aHandle);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint LsaOpenPolicy(ref LsaUnicodeString aSystemName, ref LsaObjectAttributes aAttributes, int aAccess, out IntPtr aPolicy);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint LsaAddAccountRights(IntPtr aPolicy, IntPtr aAccountSid, LsaUnicodeString[] aRights, int aCount);

        [DllImport("advapi32.dll")]
        private static extern int LsaNtStatusToWinError(uint aStatus);

        [DllImport("advapi32.dll")]
        private static extern uint LsaClose(IntPtr aPolicy);

        #endregion
    }
}
