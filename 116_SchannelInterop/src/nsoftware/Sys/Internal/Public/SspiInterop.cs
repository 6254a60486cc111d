using System;
using System.Runtime.InteropServices;
// The Windows SSPI / Schannel / CryptoAPI declarations (sspi.h, schannel.h, wincrypt.h, minwinbase.h)
// that SchannelHelper and WinNative call, with the Windows API's own layouts. Windows only:
// secur32.dll does not exist elsewhere.
namespace nsoftware.Sys.Internal.Public {
	/// <summary>CredHandle / CtxtHandle. A class, so that null passes NULL and a new handle is filled in place.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public class SecHandle {
		public IntPtr dwLower;
		public IntPtr dwUpper;
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct SecBuffer {
		public int cbBuffer;
		public uint BufferType;
		public byte* pvBuffer;
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct SecBufferDesc {
		public uint ulVersion;
		public uint cBuffers;
		public SecBuffer* pBuffers;
	}

	/// <summary>SECPKG_ATTR_STREAM_SIZES (4).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SecPkgContext_StreamSizes {
		public uint cbHeader;
		public uint cbTrailer;
		public uint cbMaximumMessage;
		public uint cBuffers;
		public uint cbBlockSize;
	}

	/// <summary>SECPKG_ATTR_CONNECTION_INFO (0x5a).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SecPkgContext_ConnectionInfo {
		public uint dwProtocol;
		public uint aiCipher;
		public uint dwCipherStrength;
		public uint aiHash;
		public uint dwHashStrength;
		public uint aiExch;
		public uint dwExchStrength;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SCHANNEL_ALERT_TOKEN {
		public uint dwTokenType;
		public uint dwAlertType;
		public uint dwAlertNumber;
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct CERT_CONTEXT {
		public uint dwCertEncodingType;
		public byte* pbCertEncoded;
		public uint cbCertEncoded;
		public IntPtr pCertInfo;
		public IntPtr hCertStore;
	}

	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct CERT_CHAIN_POLICY_STATUS {
		public int cbSize;
		public uint dwError;
		public uint lChainIndex;
		public uint lElementIndex;
		public void* pvExtraPolicyStatus;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct MYFILETIME {
		public uint dwLowDateTime;
		public uint dwHighDateTime;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SYSTEMTIME {
		public ushort wYear;
		public ushort wMonth;
		public ushort wDayOfWeek;
		public ushort wDay;
		public ushort wHour;
		public ushort wMinute;
		public ushort wSecond;
		public ushort wMilliseconds;
	}

	/// <summary>secur32 context calls.</summary>
	internal static unsafe class SecurityBase {
		[DllImport("secur32.dll", EntryPoint = "AcceptSecurityContext")]
		internal static extern int AcceptSecurityContext(SecHandle phCredential, SecHandle phContext, SecBufferDesc* pInput, uint fContextReq, uint TargetDataRep, [In, Out] SecHandle phNewContext, SecBufferDesc* pOutput, ref uint pfContextAttr, ref ulong ptsExpiry);
		[DllImport("secur32.dll", EntryPoint = "InitializeSecurityContextW", CharSet = CharSet.Unicode)]
		internal static extern int InitializeSecurityContext(SecHandle phCredential, SecHandle phContext, string pszTargetName, uint fContextReq, uint Reserved1, uint TargetDataRep, SecBufferDesc* pInput, uint Reserved2, [In, Out] SecHandle phNewContext, SecBufferDesc* pOutput, ref uint pfContextAttr, ref ulong ptsExpiry);
		[DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
		internal static extern int QueryContextAttributes(SecHandle phContext, uint ulAttribute, SecPkgContext_ConnectionInfo* pBuffer);
		[DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
		internal static extern int QueryContextAttributes(SecHandle phContext, uint ulAttribute, SecPkgContext_StreamSizes* pBuffer);
		[DllImport("secur32.dll", EntryPoint = "QueryContextAttributesW")]
		internal static extern int QueryContextAttributes(SecHandle phContext, uint ulAttribute, CERT_CONTEXT** pBuffer);
		[DllImport("secur32.dll", EntryPoint = "FreeContextBuffer")]
		internal static extern int FreeContextBuffer(void* pvContextBuffer);
	}

	/// <summary>secur32 message calls of the Schannel package.</summary>
	internal static unsafe class WinSSL {
		[DllImport("secur32.dll", EntryPoint = "ApplyControlToken")]
		internal static extern int ApplyControlToken(SecHandle phContext, ref SecBufferDesc pInput);
		[DllImport("secur32.dll", EntryPoint = "EncryptMessage")]
		internal static extern int EncryptMessage(SecHandle phContext, uint fQOP, SecBufferDesc* pMessage, uint MessageSeqNo);
		[DllImport("secur32.dll", EntryPoint = "DecryptMessage")]
		internal static extern int DecryptMessage(SecHandle phContext, SecBufferDesc* pMessage, uint MessageSeqNo, uint* pfQOP);
	}

	internal class NSSystemException : Exception {
		public NSSystemException(string message) : base(message) {
		}
	}
}
