/*
 * Declares managed P/Invoke bindings to a native tunnel library, plus a few thin wrappers and the
 * enums that mirror its integer codes. The imports come in two families with matching shapes: one
 * acts on a single process-wide tunnel setup, and the other takes an IntPtr tunnel handle as its
 * first argument. The private imports are reached only through public wrappers, which turn Boolean
 * flags into 0/1 integers or pass a null common name. Result codes get localized display text
 * through LocalizedEnumConverter, which hands the project's ResourceManager to the shared
 * ResourceEnumConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using jaltaRen.Common;

namespace jaltaRen.MisslTunnel
{
	/// <summary>
	/// Binds the shared enum converter to this assembly's resource table, whose string keys follow
	/// the pattern enum type name, underscore, member name (for example
	/// MisslTunnelResult_BadConfig).
	/// </summary>
	internal class LocalizedEnumConverter : ResourceEnumConverter
	{
		/// <summary>
		/// aType is the enum type being converted; the resource source is fixed to this assembly's
		/// ResourceManager.
		/// </summary>
		public LocalizedEnumConverter(Type aType)
			: base(aType, jaltaRen.MisslTunnel.Properties.Resources.ResourceManager)
		{
		}
	}public static class MisslTunnel
	{
		/// <summary>
		/// Every import below resolves against this library name, and the binding happens at the
		/// first call of each import, not at load time. If the native library is missing, that
		/// first call throws DllNotFoundException.
		/// </summary>
		private const string cInteropDll = "Elderix.MisslTunnel.dll";
		/// <summary>
		/// Each import uses Cdecl, so the caller cleans the stack. This must match how the native
		/// exports are compiled, or arguments are corrupted on return.
		/// </summary>
		private const CallingConvention cCallingConvention = CallingConvention.Cdecl;
		
		/// <summary>
		/// The four delegates are marshalled as native function pointers. If the native side keeps
		/// them past this call, the caller must hold references to the delegate instances, or the
		/// garbage collector may free them while native code still calls them.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInit2", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult Initialize2(String aConfigFilePath, String aPassword, Func<string, System.Int32> aRetrieveData, Func<string, System.Int32> aStoreData, Func<string, string, string> aGetString, Func<string, string, System.Int32> aPutString);

		/// <summary>
		/// This is the simpler global start-up, taking only a configuration file path and no
		/// password or storage callbacks.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInit", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult Initialize(String aConfigFilePath);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelRelease", CallingConvention = cCallingConvention)]
		public static extern void ReleaseTunnels();

		/// <summary>
		/// The native integer is read directly as MisslTunnelStatus, so the enum's implicit values
		/// 0 to 6 must match the native ordering.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelQueryStatus", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelStatus QueryStatus();

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelSendCertRequest", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult SendCertificateRequest();

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelQueryCertificateStatus", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult QueryCertificateStatus();

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelRetrieveCertificate", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult RetrieveCertificate();

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelStartTunnels", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult StartTunnels();

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelStopTunnels", CallingConvention = cCallingConvention)]
		public static extern void StopTunnels();
		
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelCreateCaEntry", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult CreateCertificateAuthorityEntry(String aCertificateAuthorityAddress, String aCommonName);
		
		/// <summary>
		/// This is private; GenerateCertificateRequest() wraps it and always passes a null common
		/// name.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelGenerateCertRequest", CallingConvention = cCallingConvention)]
		private static extern MisslTunnelResult MiSslTunnelGenerateCertRequest(String aCommonName);
		
		/// <summary>
		/// The three SSL flags are Int32 on the native side; the public CreateTunnelEntry overloads
		/// convert Booleans to 0/1 through ToInt before calling this.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelCreateTunnelEntry", CallingConvention = cCallingConvention)]
		private static extern MisslTunnelResult MiSslTunnelCreateTunnelEntry(String aTunnelName, String aCaAddress, String aListenAddress, String aConnectToAddress, Int32 aSslIn, Int32 aSslOut, Int32 aSslOutUseCert);
		
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelDeleteCaEntry", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult DeleteCertificateAuthorityEntry(String aCertificateAuthorityAddress);
		
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelDeleteTunnelEntry", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult DeleteTunnelEntry(String aTunnelName);
		
		/// <summary>
		/// The endpoint string is passed together with aSizeOfLocalEndPoint, which gives the native
		/// side its length bound.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelQueryListenAddress", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult QueryListenAddress(String aTunnelName, String aLocalEndPoint, Int32 aSizeOfLocalEndPoint);

		/// <summary>
		/// This begins the handle-based family. The methods from here through
		/// QueryListenAddress(IntPtr, ...) mirror the global ones above, with an extra leading
		/// tunnel handle.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelCreateInstance", CallingConvention = cCallingConvention)]
		public static extern MisslTunnelResult CreateTunnelInstance(IntPtr aTunnelHandle, String aConfigFilePath, String aPassword, Func<string, System.Int32> aRetrieveData, Func<string, System.Int32> aStoreData, Func<string, string, string> aGetString, Func<string, string, System.Int32> aPutString);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelReleaseInstance", CallingConvention = cCallingConvention)]		
		public static extern void ReleaseTunnel(IntPtr aTunnelHandle);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstQueryStatus", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelStatus QueryStatus(IntPtr aTunnelHandle);

		/// <summary>
		/// Unlike its global counterpart this import is public, so it can be called directly with a
		/// common name. GenerateCertificateRequest(IntPtr) calls it with null.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstGenerateCertRequest", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult MiSslTunnelInstGenerateCertRequest(IntPtr aTunnelHandle, String aCommonName);
		
		/// <summary>
		/// This shares its managed name with the global private import and differs only by the
		/// leading IntPtr, which C# overload resolution uses to pick the native entry point.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstCreateTunnelEntry", CallingConvention = cCallingConvention)]		
		private static extern MisslTunnelResult MiSslTunnelCreateTunnelEntry(IntPtr aTunnelHandle, String aTunnelName, String aCaAddress, String aListenAddress, String aConnectToAddress, Int32 aSslIn, Int32 aSslOut, Int32 aSslOutUseCert);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstSendCertRequest", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult SendCertificateRequest(IntPtr aTunnelHandle);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstQueryCertificateStatus", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult QueryCertificateStatus(IntPtr aTunnelHandle);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstRetrieveCertificate", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult RetrieveCertificate(IntPtr aTunnelHandle);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstStartTunnels", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult StartTunnels(IntPtr aTunnelHandle);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstStopTunnels", CallingConvention = cCallingConvention)]		
		public static extern void StopTunnels(IntPtr aTunnelHandle);
		
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstCreateCaEntry", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult CreateCertificateAuthorityEntry(IntPtr aTunnelHandle, String aCertificateAuthorityAddress, String aCommonName);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstDeleteCaEntry", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult DeleteCertificateAuthorityEntry(IntPtr aTunnelHandle, String aCertificateAuthorityAddress);

		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstDeleteTunnelEntry", CallingConvention = cCallingConvention)]		
		public static extern MisslTunnelResult DeleteTunnelEntry(IntPtr aTunnelHandle, String aTunnelName);
		
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelInstQueryListenAddress", CallingConvention = cCallingConvention)]				
		public static extern MisslTunnelResult QueryListenAddress(IntPtr aTunnelHandle, string aTunnelName, String aLocalEndPoint, Int32 aSizeOfLocalEndPoint);

		/// <summary>
		/// The enum's integer value is passed as is, ranging from VeryQuiet (-2) to VeryVerbose
		/// (2).
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelSetLogVerbosity", CallingConvention = cCallingConvention)]
		public static extern void SetLogVerbosity(MisslTunnelVerbosity aVerbosity);
	
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelSetLogFile", CallingConvention = cCallingConvention)]
		public static extern void SetLogFile(String aLogFilePath);

		/// <summary>
		/// Returns an opaque store handle that the MiStore functions below take as aStoreHandle.
		/// FreeStoreHandle is the import that releases it.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiStoreRetrieveData", CallingConvention = cCallingConvention)]
		public static extern IntPtr RetrieveStorData(string aConfigFilePath, string aPassword, Func<string, System.Int32> aRetrieveData, Func<string, System.Int32> aStoreData, Func<string, string, string> aGetString, Func<string, string, System.Int32> aPutString);

		[DllImport(cInteropDll, EntryPoint = "MiStoreSaveData", CallingConvention = cCallingConvention)]
		public static extern IntPtr SaveStoreData(IntPtr aStoreHandle);

		[DllImport(cInteropDll, EntryPoint = "MiStoreGetString", CallingConvention = cCallingConvention)]
		public static extern String GetStoreString(IntPtr aStoreHandle, string aSectionName, string aEntryName, string aDefault);
		
		[DllImport(cInteropDll, EntryPoint = "MiStorePutString", CallingConvention = cCallingConvention)]
		public static extern Int32 PutStoreString(IntPtr aStoreHandle, string aSectionName, string aEntryName, string aValue);		
		
		/// <summary>
		/// The last parameter is an out Int32, so the native side writes a value back into it; the
		/// Int32 return is a separate value.
		/// </summary>
		[DllImport(cInteropDll, EntryPoint = "MiStoreGetInt", CallingConvention = cCallingConvention)]
		public static extern Int32 GetStoreInt(IntPtr aStoreHandle, string aSectionName, string aEntryName, out Int32 aDefault);
		
		[DllImport(cInteropDll, EntryPoint = "MiStorePutInt", CallingConvention = cCallingConvention)]
		public static extern Int32 PutStoreInt(IntPtr aStoreHandle, string aSectionName, string aEntryName, Int32 aDefault);
				
		[DllImport(cInteropDll, EntryPoint = "MiStoreFreeHandle", CallingConvention = cCallingConvention)]
		public static extern Int32 FreeStoreHandle(IntPtr aStoreHandle);

		/// <summary>
		/// The common name passed is null, so whatever the native side does with a missing name
		/// applies here.
		/// </summary>
		public static MisslTunnelResult GenerateCertificateRequest()
		{
			return MiSslTunnelGenerateCertRequest(null);
		}

		/// <summary>
		/// Booleans are converted here so callers never deal with the native 0/1 integer flags. For
		/// example, (true, false, true) becomes 1, 0, 1.
		/// </summary>
		public static MisslTunnelResult CreateTunnelEntry(String aTunnelName, String aCertificateAuthorityAddress, String aLocalEndPoint, String aRemoteEndPoint, Boolean/*int*/ aSslIn, Boolean/*int*/ aSslOut, Boolean/*int*/ aSslOutUseCert)
		{
			return MiSslTunnelCreateTunnelEntry(aTunnelName, aCertificateAuthorityAddress, aLocalEndPoint, aRemoteEndPoint, ToInt(aSslIn), ToInt(aSslOut), ToInt(aSslOutUseCert));
		}

		public static MisslTunnelResult GenerateCertificateRequest(IntPtr aTunnelHandle)
		{
			return MiSslTunnelInstGenerateCertRequest(aTunnelHandle, null);
		}
		
		public static MisslTunnelResult CreateTunnelEntry(IntPtr aTunnelHandle, String aTunnelName, String aCertificateAuthorityAddress, String aLocalEndPoint, String aRemoteEndPoint, Boolean/*int*/ aSslIn, Boolean/*int*/ aSslOut, Boolean/*int*/ aSslOutUseCert)
		{
			return MiSslTunnelCreateTunnelEntry(aTunnelHandle, aTunnelName, aCertificateAuthorityAddress, aLocalEndPoint, aRemoteEndPoint, ToInt(aSslIn), ToInt(aSslOut), ToInt(aSslOutUseCert));
		}
		
		[DllImport(cInteropDll, EntryPoint = "MiSslTunnelSetLogTimestamps", CallingConvention = cCallingConvention)]
		private static extern void MiSslTunnelSetLogTimeStamps(Int32 aPrependTimeStamps);
		
		/// <summary>
		/// Wraps the private import so callers pass a Boolean; true becomes 1 and false becomes 0.
		/// </summary>
		public static void SetLogTimeStamps(Boolean/*bool*/ aPrependTimeStamps)
		{
			MiSslTunnelSetLogTimeStamps(ToInt(aPrependTimeStamps));
		}

		/// <summary>
		/// Used by every wrapper that maps a Boolean onto a native Int32 flag.
		/// </summary>
		private static Int32/*int*/ ToInt(Boolean/*bool*/ aBool)
		{
			return aBool ? 1 : 0;
		}
	}
	
	/// <summary>
	/// The TypeConverter attribute makes TypeDescriptor-based conversion to string use the
	/// localized resource text instead of the raw member name.
	/// </summary>
	[TypeConverter(typeof(LocalizedEnumConverter))]
	public enum MisslTunnelResult
	{
		//Success
		Success = 0,
      
		//Bad Configuration
		BadConfig,
		
		//BadState
		BadState,
  
		//No Acceptable Certificate Authority Found
		NoCa,
    
		//Socket Error
		SocketError,
		
		//Couldn't Connect
		NoConnect,
    
		//Bad Response
		BadResponse,

		//Certificate Request Result Not Success
		ResultError,

		//Create certificate request key error
		KeyGenError,

		//Create Certificate Request X509 Error
		X509Error,

		//Unable to initialize secure communication components
		SslInitError,

		//Certificate Status Is Pending
		StatusPending,

		//Certificate Status Is Queued
		StatusQueued,

		//Certificate Status Is Rejected
		StatusRejected,

		//Certificate Status Is Unknown
		StatusUnknown,

		//Certificate Is Not Available
		NoCertificate,

		//Private Key Does Not Match Certificate
		CertificateNoMatach,

		//Unable To Establish Secure Tunnel
		TunnelFail,

		/// <summary>
		/// Values continue implicitly from Success = 0, so TunnelFail is 17 and these three are 18,
		/// 19 and 20. Inserting or reordering any member shifts every later value and breaks the
		/// mapping to native codes.
		/// </summary>
		DuplicateCertificateAuthority,
		DuplicateTunnel,
		BadParameter
	}

	/// <summary>
	/// The implicit values run from Uninitialized = 0 to TunnelsRunning = 6, and the comments on
	/// the members describe them as successive setup stages.
	/// </summary>
	public enum MisslTunnelStatus
	{
		//Can't do anything until we've loaded configuration and store files
		Uninitialized,
		
		//No certificate authorities have been defined in config, nothing to do
		NoCertificateAuthoritiesDefined,
		
		//Initialized, but no certificate request has been started
		CertificateRequestNotCreated,
		
		//We've made out certificate request, but haven't tried to send it yet
		CertificateRequestNotSent,
		
		//We've sent our request and are waiting for approval
		AwaitingCertificate,
		
		//We have an approved certificate and are ready to go
		ReadyToGo,
		
		//We have a certificate and are making tunnels
		TunnelsRunning
	}
	
	/// <summary>
	/// Explicit values are symmetric around Normal = 0, with positive values for more logging and
	/// negative values for less.
	/// </summary>
	public enum MisslTunnelVerbosity
	{
		VeryVerbose = 2,
		Verbose = 1,
		Normal = 0,
		Quiet = -1,
		VeryQuiet = -2
	}
}
