using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
// wincrypt.h declarations for SchannelHelper.VerifyCertificatePolicy, in the field names it uses,
// and the error text of SchannelHelper.EncryptMessageBuffers. Windows only (crypt32.dll).
namespace SchannelInterop {
    /// <summary>SSL_EXTRA_CERT_CHAIN_POLICY_PARA: cbSize, dwAuthType, fdwChecks, pwszServerName.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ChainPolicyParameters {
        public int c;
        public uint eu;
        public uint g;
        public char* ev;
    }

    /// <summary>CERT_CHAIN_POLICY_PARA: cbSize, dwFlags, pvExtraPolicyPara.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct SslPolicyParameters {
        public int c;
        public int g;
        public ChainPolicyParameters* eq;
    }

    internal static unsafe class CertChainPolicyApi {
        /// <summary>CertVerifyCertificateChainPolicy.</summary>
        [DllImport("crypt32.dll", EntryPoint = "CertVerifyCertificateChainPolicy")]
        internal static extern bool V(void* pszPolicyOID, void* pChainContext, SslPolicyParameters* pPolicyPara, nsoftware.Sys.Internal.Public.CERT_CHAIN_POLICY_STATUS* pPolicyStatus);
    }

    internal static class ErrorCodeFormatter {
        /// <summary>The system's text for an SSPI status code, with the code in hex.</summary>
        internal static string W(int code) {
            return string.Format("0x{0:X8} {1}", code, new Win32Exception(code).Message);
        }
    }
}
