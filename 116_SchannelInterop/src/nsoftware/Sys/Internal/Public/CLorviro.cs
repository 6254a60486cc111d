/*
 * Declares platform-invoke bindings for a family of Lorviro entry points, plus two dial wrappers.
 * Almost every entry point is bound twice under the same export name: an NT method loaded from
 * RASDLL and a CF method loaded from COREDLL, so callers choose a library by choosing a suffix.
 * Only the dial-dialog binding in rasdlg.dll has no CF twin. Every binding returns the native int
 * result unchanged and uses CharSet.Auto, so string marshalling and export-name lookup follow the
 * running platform. The two helpers let a caller pass the notifier as object and cast it to the
 * type that each library's binding declares.
 */
using System;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Public
{
	/// <summary>
	/// Hidden from editor completion; the class holds only constants and static members.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed class CLorviro
	{
		/// <summary>
		/// Library name for every NT-suffixed binding; DllImport needs a compile-time constant,
		/// which is why these are const rather than static fields.
		/// </summary>
		internal const string RASDLL = "rasapi32.dll";
		/// <summary>
		/// Library name for every CF-suffixed binding. A P/Invoke library is loaded only when one
		/// of its methods is first called, so on a system without this DLL the failure surfaces as
		/// DllNotFoundException at that call, not when the class loads.
		/// </summary>
		internal const string COREDLL = "coredll.dll";

		#region "LorviroDial"
		/// <summary>
		/// The NT dial binding declares the notifier as Delegate, so the marshaller hands native
		/// code a function pointer for it; the caller must keep that delegate reachable for as long
		/// as native code may call it, or the collected delegate leaves a dangling pointer.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroDial", CharSet = CharSet.Auto)]
		internal static extern int LorviroDialNT(IntPtr lpLorviroDialExtensions, string lpszPhonebook, IntPtr lpLorviroDialParams, int dwNotifierType, Delegate lpvNotifier, ref IntPtr lphLorviroConn);
		/// <summary>
		/// The CF twin takes the notifier as a raw IntPtr instead, so whatever pointer or handle
		/// the caller supplies is passed through without marshalling.
		/// </summary>
		[DllImport(COREDLL, EntryPoint = "LorviroDial", CharSet = CharSet.Auto)]
		internal static extern int LorviroDialCF(IntPtr lpLorviroDialExtensions, string lpszPhonebook, IntPtr lpLorviroDialParams, int dwNotifierType, IntPtr lpvNotifier, ref IntPtr lphLorviroConn);
		#endregion "LorviroDial"

		#region "LorviroHangUp"
		[DllImport(RASDLL, EntryPoint = "LorviroHangUp", CharSet = CharSet.Auto)]
		internal static extern int LorviroHangUpNT(IntPtr hrasconn);
		[DllImport(COREDLL, EntryPoint = "LorviroHangUp", CharSet = CharSet.Auto)]
		internal static extern int LorviroHangUpCF(IntPtr hrasconn);
		#endregion "LorviroHangUp"

		#region "LorviroGetErrorString"
		/// <summary>
		/// The binding does not derive cBufSize from the array; the caller supplies both, so the
		/// two have to agree.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroGetErrorString", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetErrorStringNT(int uErrorValue, char[] lpszErrorString, [In] int cBufSize);
		[DllImport(COREDLL, EntryPoint = "LorviroGetErrorString", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetErrorStringCF(int uErrorValue, char[] lpszErrorString, [In] int cBufSize);
		#endregion "LorviroGetErrorString"

		#region "LorviroEnumConnections"
		/// <summary>
		/// lpcb is passed by reference, so any value native code writes back replaces the caller's;
		/// lpcConnections is out and needs no initial value.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroEnumConnections", CharSet = CharSet.Auto)]
		internal static extern int LorviroEnumConnectionsNT(IntPtr lprasconn, ref int lpcb, out int lpcConnections);
		[DllImport(COREDLL, EntryPoint = "LorviroEnumConnections", CharSet = CharSet.Auto)]
		internal static extern int LorviroEnumConnectionsCF(IntPtr lprasconn, ref int lpcb, out int lpcConnections);
		#endregion "LorviroEnumConnections"

		#region "LorviroEnumDevices"
		/// <summary>
		/// Same in/out pattern as the connection enumeration: lpcb is updated in place and
		/// lpcDevices is written on return.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroEnumDevices", CharSet = CharSet.Auto)]
		internal static extern int LorviroEnumDevicesNT(IntPtr lpLorviroDevInfo, ref int lpcb, out int lpcDevices);
		[DllImport(COREDLL, EntryPoint = "LorviroEnumDevices", CharSet = CharSet.Auto)]
		internal static extern int LorviroEnumDevicesCF(IntPtr lpLorviroDevInfo, ref int lpcb, out int lpcDevices);
		#endregion "LorviroEnumDevices"

		#region "LorviroGetConnectStatus"
		/// <summary>
		/// lpLorviroConnStatus is a raw pointer, so the caller allocates and reads the status
		/// buffer; nothing is marshalled back automatically.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroGetConnectStatus", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetConnectStatusNT(IntPtr hrasconn, IntPtr lpLorviroConnStatus);
		[DllImport(COREDLL, EntryPoint = "LorviroGetConnectStatus", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetConnectStatusCF(IntPtr hrasconn, IntPtr lpLorviroConnStatus);
		#endregion "LorviroGetConnectStatus"

		#region "LorviroConnectionNotification"
		[DllImport(RASDLL, EntryPoint = "LorviroConnectionNotification", CharSet = CharSet.Auto)]
		internal static extern int LorviroConnectionNotificationNT(IntPtr hrasconn, IntPtr hEvent, int dwFlags);
		[DllImport(COREDLL, EntryPoint = "LorviroConnectionNotification", CharSet = CharSet.Auto)]
		internal static extern int LorviroConnectionNotificationCF(IntPtr hrasconn, IntPtr hEvent, int dwFlags);
		/// <summary>
		/// Each library has two overloads for this export, one taking the flags as int and one as
		/// RASNOTIFICATION; C# picks between them by argument type, and both reach the same native
		/// function.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroConnectionNotification", CharSet = CharSet.Auto)]
		internal static extern int LorviroConnectionNotificationNT(IntPtr hrasconn, IntPtr hEvent, RASNOTIFICATION dwFlags);
		[DllImport(COREDLL, EntryPoint = "LorviroConnectionNotification", CharSet = CharSet.Auto)]
		internal static extern int LorviroConnectionNotificationCF(IntPtr hrasconn, IntPtr hEvent, RASNOTIFICATION dwFlags);
		#endregion "LorviroConnectionNotification"

		#region "LorviroGetCredentials"
		[DllImport(RASDLL, EntryPoint = "LorviroGetCredentials", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetCredentialsNT(string lpszPhonebook, string lpszEntry, IntPtr lpCredentials);
		[DllImport(COREDLL, EntryPoint = "LorviroGetCredentials", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetCredentialsCF(string lpszPhonebook, string lpszEntry, IntPtr lpCredentials);
		#endregion "LorviroGetCredentials"

		#region "LorviroGetAutodialAddress"
		[DllImport(RASDLL, EntryPoint = "LorviroGetAutodialAddress", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetAutodialAddressNT(string lpszAddress, int lpdwReserved, IntPtr lpAutoDialEntries, ref int lpdwcbAutoDialEntries, out int lpdwcAutoDialEntries);
		[DllImport(COREDLL, EntryPoint = "LorviroGetAutodialAddress", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetAutodialAddressCF(string lpszAddress, int lpdwReserved, IntPtr lpAutoDialEntries, ref int lpdwcbAutoDialEntries, out int lpdwcAutoDialEntries);
		#endregion "LorviroGetAutodialAddress"

		#region "LorviroGetEntryDialParams"
		/// <summary>
		/// lpfPassword is ref bool; with default marshalling a C# bool travels as a four-byte Win32
		/// BOOL in both directions.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroGetEntryDialParams", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetEntryDialParamsNT(string lpszPhonebook, IntPtr lprasdialparams, ref bool lpfPassword);
		[DllImport(COREDLL, EntryPoint = "LorviroGetEntryDialParams", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetEntryDialParamsCF(string lpszPhonebook, IntPtr lprasdialparams, ref bool lpfPassword);
		#endregion "LorviroGetEntryDialParams"

		#region "LorviroSetEntryDialParams"
		[DllImport(RASDLL, EntryPoint = "LorviroSetEntryDialParams", CharSet = CharSet.Auto)]
		internal static extern int LorviroSetEntryDialParamsNT(string lpszPhoneBook, IntPtr lpLorviroDialParams, bool fRemovePassword);
		[DllImport(COREDLL, EntryPoint = "LorviroSetEntryDialParams", CharSet = CharSet.Auto)]
		internal static extern int LorviroSetEntryDialParamsCF(string lpszPhoneBook, IntPtr lpLorviroDialParams, bool fRemovePassword);
		#endregion "LorviroSetEntryDialParams"

		#region "LorviroGetConnectionStatistics"
		/// <summary>
		/// LorviroStats is passed by reference, so the structure is marshalled in and copied back
		/// to the caller after the call.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroGetConnectionStatistics", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetConnectionStatisticsNT(IntPtr hLorviroConn, ref LorviroStats lpStatistics);
		[DllImport(COREDLL, EntryPoint = "LorviroGetConnectionStatistics", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetConnectionStatisticsCF(IntPtr hLorviroConn, ref LorviroStats lpStatistics);
		#endregion "LorviroGetConnectionStatistics"

		#region "LorviroEnumEntries"
		[DllImport(RASDLL, EntryPoint = "LorviroEnumEntries", CharSet = CharSet.Auto)]
		internal static extern int LorviroEnumEntriesNT(string reserved, string lpszPhonebook, IntPtr lprasentryname, ref int lpcb, out int lpcEntries);
		[DllImport(COREDLL, EntryPoint = "LorviroEnumEntries", CharSet = CharSet.Auto)]
		internal static extern int LorviroEnumEntriesCF(string reserved, string lpszPhonebook, IntPtr lprasentryname, ref int lpcb, out int lpcEntries);
		#endregion "LorviroEnumEntries"

		#region "LorviroGetEntryProperties"
		/// <summary>
		/// Unlike the setter below, the device-info arguments here are plain int values rather than
		/// pointers, so only a number can be passed for them.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroGetEntryProperties", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetEntryPropertiesNT(string lpszPhonebook, string lpszEntry, IntPtr lpLorviroEntry, ref int lpdwEntryInfoSize, int lpbDeviceInfo, int lpdwDeviceInfoSize);
		[DllImport(COREDLL, EntryPoint = "LorviroGetEntryProperties", CharSet = CharSet.Auto)]
		internal static extern int LorviroGetEntryPropertiesCF(string lpszPhonebook, string lpszEntry, IntPtr lpLorviroEntry, ref int lpdwEntryInfoSize, int lpbDeviceInfo, int lpdwDeviceInfoSize);
		#endregion "LorviroGetEntryProperties"

		#region "LorviroSetEntryProperties"
		/// <summary>
		/// Device info is passed as an IntPtr with an explicit size, so the caller owns that memory
		/// and must keep it valid until the call returns.
		/// </summary>
		[DllImport(RASDLL, EntryPoint = "LorviroSetEntryProperties", CharSet = CharSet.Auto)]
		internal static extern int LorviroSetEntryPropertiesNT(string lpszPhonebook, string lpszEntry, IntPtr lpLorviroEntry, int dwEntryInfoSize, IntPtr lpbDeviceInfo, int dwDeviceInfoSize);
		[DllImport(COREDLL, EntryPoint = "LorviroSetEntryProperties", CharSet = CharSet.Auto)]
		internal static extern int LorviroSetEntryPropertiesCF(string lpszPhonebook, string lpszEntry, IntPtr lpLorviroEntry, int dwEntryInfoSize, IntPtr lpbDeviceInfo, int dwDeviceInfoSize);
		#endregion "LorviroSetEntryProperties"

		#region "LorviroValidateEntryName"
		[DllImport(RASDLL, EntryPoint = "LorviroValidateEntryName", CharSet = CharSet.Auto)]
		internal static extern int LorviroValidateEntryNameNT(string lpszPhonebook, string lpszEntry);
		[DllImport(COREDLL, EntryPoint = "LorviroValidateEntryName", CharSet = CharSet.Auto)]
		internal static extern int LorviroValidateEntryNameCF(string lpszPhonebook, string lpszEntry);
		#endregion "LorviroValidateEntryName"

		#region "LorviroDeleteEntry"
		[DllImport(RASDLL, EntryPoint = "LorviroDeleteEntry", CharSet = CharSet.Auto)]
		internal static extern int LorviroDeleteEntryNT(string lpszPhonebook, string lpszEntry);
		[DllImport(COREDLL, EntryPoint = "LorviroDeleteEntry", CharSet = CharSet.Auto)]
		internal static extern int LorviroDeleteEntryCF(string lpszPhonebook, string lpszEntry);
		#endregion "LorviroDeleteEntry"

		#region "rasdlg.dll"
		/// <summary>
		/// Only an NT binding exists for this export; it loads rasdlg.dll by literal name and takes
		/// MY_RASDIALDLG by reference, so fields written by native code reach the caller.
		/// </summary>
		[DllImport("rasdlg.dll", EntryPoint = "LorviroDialDlg", CharSet = CharSet.Auto)]
		internal static extern int LorviroDialDlgNT(string lpszPhonebook, string lpszEntry, string lpszPhoneNumber, ref MY_RASDIALDLG lpInfo);
		#endregion "rasdlg.dll"

		/// <summary>
		/// Casts the object notifier to Delegate before calling the NT binding; null passes through
		/// as a null delegate, and any non-delegate object throws InvalidCastException before
		/// native code is reached.
		/// </summary>
		internal static int LorviroDialHelperNT(IntPtr lpLorviroDialExtensions, string lpszPhonebook, IntPtr lpLorviroDialParams, int dwNotifierType, object lpvNotifier, ref IntPtr lphLorviroConn)
		{
			int a = LorviroDialNT(lpLorviroDialExtensions, lpszPhonebook, lpLorviroDialParams, dwNotifierType, (Delegate)lpvNotifier, ref lphLorviroConn);
			// The native result code is returned unchanged; neither helper checks it.
			return a;

		}

		/// <summary>
		/// Unboxes the notifier as IntPtr for the CF binding; the object must be a boxed IntPtr, so
		/// null throws NullReferenceException and any other type throws InvalidCastException.
		/// </summary>
		internal static int LorviroDialHelperCF(IntPtr lpLorviroDialExtensions, string lpszPhonebook, IntPtr lpLorviroDialParams, int dwNotifierType, object lpvNotifier, ref IntPtr lphLorviroConn)
		{
			int a = LorviroDialCF(lpLorviroDialExtensions, lpszPhonebook, lpLorviroDialParams, dwNotifierType, (IntPtr)lpvNotifier, ref lphLorviroConn);
			return a;
		}

	}
}
