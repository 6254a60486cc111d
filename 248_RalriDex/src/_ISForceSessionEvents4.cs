/*
 * Declares the dispatch-only COM event interface that a COM source calls back when asynchronous
 * session operations end, along with progress and element callbacks. Calls are matched by DispId,
 * not by name or declaration order, so the numbers must stay as they are. Results arrive either as
 * a QueryResultSet4 interface or as a VARIANT marshalled to object.
 */
namespace RalriDex {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with InterfaceIsIDispatch means callbacks arrive through IDispatch::Invoke, keyed
    /// by this Guid and the DispIds. Changing the Guid cuts the link to the event source.
    /// </summary>
    [Guid("032DF569-7D9D-4946-8B3A-E01F70528270"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISForceSessionEvents4 {
        [DispId(2)]
        void QueryFinished([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
        [DispId(3)]
        void UpdateFinished([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
        [DispId(4)]
        void CreateFinished([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
        [DispId(5)]
        void SearchFinished([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
        [DispId(6)]
        void RetrieveFinished([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
        [DispId(7)]
        void DeleteFinished([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
        [DispId(8)]
        void RefreshFinished([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
        [DispId(9)]
        void GetDeletedFinished([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
        [DispId(10)]
        void GetUpdatedFinished([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
        [DispId(11)]
        void DBSyncStatus([In, MarshalAs(UnmanagedType.BStr)] ref string msg, [In] ref int percentDone);
        [DispId(12)]
        void DBSyncFinished([In] ref int err, [In, MarshalAs(UnmanagedType.BStr)] ref string eMsg);
        [DispId(13)]
        void StartElement([In, MarshalAs(UnmanagedType.BStr)] ref string elementName);
        [DispId(14)]
        void EndElement([In, MarshalAs(UnmanagedType.BStr)] ref string elementName, [In, MarshalAs(UnmanagedType.BStr)] ref string elmValue);
        [DispId(15)]
        void UndeleteFinished([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
        /// <summary>
        /// 0x10 is 16 and continues the sequence after 15. Writing it in hex does not change the
        /// dispatch number.
        /// </summary>
        [DispId(0x10)]
        void MergeFinished([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
        /// <summary>
        /// This member is hidden in the type library, and unlike the others its parameter carries
        /// no In attribute.
        /// </summary>
        [DispId(0x11), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetOfflineDataFinished([MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
        [DispId(0x12), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AckOfflineDataFinished([MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
    }
}
