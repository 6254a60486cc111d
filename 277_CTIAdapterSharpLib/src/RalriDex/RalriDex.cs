/*
 * COM interop interfaces for a session object, its query result sets, its fields and its
 * localization contexts, all called through dispatch ids. Each one is marked ComImport and
 * TypeIdentifier, so the runtime treats it as an embedded interop type and matches it to the
 * registered COM type by its Guid rather than by assembly. Through a session, callers create
 * objects, run queries and searches that return result sets, send HTTP requests and get
 * localization contexts. Result sets can be enumerated with foreach and report a size and an
 * error, and fields expose a value and descriptive metadata.
 */
namespace RalriDex
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must stay equal to the COM interface id, because both type equivalence and
    /// interface lookup depend on it.
    /// </summary>
    [Guid("35AD192F-87F0-4936-A3FD-74CD3F2D6E68")]
    [TypeIdentifier]
    [ComImport]
    public interface IQueryResultSet4 : ISFCom4, IEnumerable
    {
        /// <summary>
        /// Each DispId must match the number the COM server gives the member, because dispatch
        /// calls are routed by that number and not by name; hex and decimal forms mean the same.
        /// </summary>
        [DispId(100)]
        SError Error { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(100)] get; }
        [DispId(20)]
        int Size { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; }
    }

    /// <summary>
    /// DefaultMember, together with DispId 0 on Value, makes Value the default property, so a COM
    /// client that reads the field directly gets its value.
    /// </summary>
    [Guid("D43647B1-E787-418D-A7AD-505240C31B03")]
    [ComImport]
    [TypeIdentifier]
    [DefaultMember("Value")]
    public interface IField4 : ISFCom4
    {
        /// <summary>
        /// Marshaled as a VARIANT in both directions, so the runtime converts between the COM
        /// variant and a boxed .NET value.
        /// </summary>
        [DispId(0)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In, MarshalAs(UnmanagedType.Struct)]
        [DispId(0)] set; }
        [DispId(7)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(9)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x16)]
        int VariantType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x16)] get; }
        [DispId(0x17)]
        bool NameField { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x17)] get; }
    }

    [Guid("F62F0670-3CEF-463E-A484-4A7B48FD8D8D")]
    [ComImport]
    [TypeIdentifier]
    public interface ISForceSession4 : ISFCom4
    {
        [DispId(0x65)]
        string ErrorMessage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x65)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Strings cross the boundary as BSTRs. SessionId can be both read and written, unlike the
        /// other string properties of the session.
        /// </summary>
        [DispId(4)]
        string SessionId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(4)] set; }
        [DispId(5)]
        string UserId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(6)]
        string ServerUrl { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xe)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetServerUrl([MarshalAs(UnmanagedType.BStr)] string Url);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SObject4 CreateObject([MarshalAs(UnmanagedType.BStr)] string objectName);
        /// <summary>
        /// Query and Search both take their text as a BSTR plus an async flag and return a
        /// QueryResultSet4 interface pointer.
        /// </summary>
        [DispId(0xb)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        QueryResultSet4 Query([MarshalAs(UnmanagedType.BStr)] string qString, bool async);
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        QueryResultSet4 Search([MarshalAs(UnmanagedType.BStr)] string searchExpr, bool async);
        /// <summary>
        /// sobjects is marshaled as a VARIANT, so the runtime converts whatever .NET object is
        /// passed before the server receives it.
        /// </summary>
        [DispId(0x10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([MarshalAs(UnmanagedType.Struct)] object sobjects, bool async);
        [DispId(0x1a)]
        string UserFullName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x1a)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        LocalizationContext4 GetLocalizationContext([In, MarshalAs(UnmanagedType.BStr)] string appName, [In, MarshalAs(UnmanagedType.BStr)] string version, [In, MarshalAs(UnmanagedType.BStr)] string languageId);
        [DispId(0x33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSoapHeader([MarshalAs(UnmanagedType.BStr)] string section, [MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
        [DispId(0x34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCookie([MarshalAs(UnmanagedType.BStr)] string Url, [MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Returns the response as a BSTR. soapRequest is an optional VARIANT passed by reference,
        /// so the server may replace the caller's value.
        /// </summary>
        [DispId(0x35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MakeHttpRequest([MarshalAs(UnmanagedType.BStr)] string Url, [MarshalAs(UnmanagedType.BStr)] string method, [MarshalAs(UnmanagedType.BStr)] string payload, [MarshalAs(UnmanagedType.BStr)] string saveResultFilename, bool async, bool convertToUTF16, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object soapRequest);
        /// <summary>
        /// Both HTTP timeout properties are integers that can be read and written.
        /// </summary>
        [DispId(70)]
        int HTTPConnectTimeout { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(70)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(70)] set; }
        [DispId(0x47)]
        int HTTPReceiveTimeout { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x47)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x47)] set; }
        [DispId(0x4f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProxyInfo([MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password, [MarshalAs(UnmanagedType.BStr)] string Url, [MarshalAs(UnmanagedType.BStr)] string configUrl);
        /// <summary>
        /// Write-only: there is no getter, so the current cache setting cannot be read back through
        /// this interface.
        /// </summary>
        [DispId(0x51)]
        bool UseCache { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0x51)] set; }
    }

    [TypeIdentifier]
    [Guid("B4962C53-07AC-4338-8C2A-648C0AA4F338")]
    [ComImport]
    public interface ILocalizationContext4 : ISFCom4
    {
        /// <summary>
        /// Looks up a label by section and name and returns it as a BSTR.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabel([In, MarshalAs(UnmanagedType.BStr)] string section, [In, MarshalAs(UnmanagedType.BStr)] string Label);
        /// <summary>
        /// The load methods report success as a bool, but a failing HRESULT from the server still
        /// reaches managed callers as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool LoadAndCheck();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool LoadLocal();
    }
}
