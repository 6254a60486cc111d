// Stand-in for the parts of the office toolkit's COM type library (RalriDex) that 248's interop
// declarations name and do not hold: the base interface ISFCom4, the coclass interfaces, the
// event interfaces and four event delegates, and the field and localization interfaces that
// 277's CTIAppExchange calls. Written from those callers. There is no COM here: the coclass
// wrappers of 248 stay ComImport, so the toolkit's session cannot be made on this machine and the
// callers end in their own error handling. Compiled into jaltaRen with 248, whose types these
// derive from. A VARIANT is typed dynamic, as embedded interop types give it, since the callers
// read a field's value as a string or a bool and iterate a record's fields.
namespace RalriDex
{
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>Base interface of every toolkit object; the callers reach no member through it.</summary>
    [ComImport, Guid("A1B7D1C3-64D8-4A6E-9E5F-5E2A3C1B0F40"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISFCom4
    {
    }

    /// <summary>One field of a record: its value (the default member), label, name and type.</summary>
    [ComImport, Guid("D43647B1-E787-418D-A7AD-505240C31B03"), DefaultMember("Value")]
    public interface IField4 : ISFCom4
    {
        [DispId(0)]
        dynamic Value { [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(7)]
        string Label { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(9)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x16)]
        int VariantType { get; }
        [DispId(0x17)]
        bool NameField { get; }
    }

    /// <summary>The labels of one application and language.</summary>
    [ComImport, Guid("B4962C53-07AC-4338-8C2A-648C0AA4F338")]
    public interface ILocalizationContext4 : ISFCom4
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabel([In, MarshalAs(UnmanagedType.BStr)] string section, [In, MarshalAs(UnmanagedType.BStr)] string Label);
        [DispId(2)]
        bool LoadAndCheck();
        [DispId(3)]
        bool LoadLocal();
    }

    [ComImport, Guid("35AD192F-87F0-4936-A3FD-74CD3F2D6E68"), CoClass(typeof(QueryResultSet4Class))]
    public interface QueryResultSet4 : IQueryResultSet4, _IQueryResultSetEvents4_Event
    {
    }

    [ComImport, Guid("8FD82B07-7B49-4B6D-BABB-BB103B898746"), CoClass(typeof(SObject4Class))]
    public interface SObject4 : ISObject4
    {
    }

    /// <summary>No coclass of its own: a field is only ever handed out by a record.</summary>
    [ComImport, Guid("D43647B1-E787-418D-A7AD-505240C31B03")]
    public interface Field4 : IField4
    {
    }

    [ComImport, Guid("B4962C53-07AC-4338-8C2A-648C0AA4F338")]
    public interface LocalizationContext4 : ILocalizationContext4
    {
    }

    [ComImport, Guid("0C3B6A1E-7E8B-4C53-9C0B-3F3C6B2E9A11"), CoClass(typeof(TabSetCollection4Class))]
    public interface TabSetCollection4 : ITabSetCollection4
    {
    }

    [ComImport, Guid("5E0D7C2A-1B9F-4E37-8D6A-2C4F0E8B7D35"), CoClass(typeof(UserInfoResult8Class))]
    public interface UserInfoResult8 : IUserInfoResult8
    {
    }

    [ComImport, Guid("F62F0670-3CEF-463E-A484-4A7B48FD8D8D"), CoClass(typeof(MelveFenSession4Class))]
    public interface MelveFenSession4 : ISForceSession4, _ISForceSessionEvents4_Event
    {
    }

    /// <summary>
    /// The managed side of the result set's event source. 248's event provider adds and removes
    /// its handlers itself, so the interface only marks the source.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IQueryResultSetEvents4), typeof(_IQueryResultSetEvents4_EventProvider))]
    public interface _IQueryResultSetEvents4_Event
    {
    }

    /// <summary>The managed side of the session's event source (as above).</summary>
    [ComVisible(false), ComEventInterface(typeof(_ISForceSessionEvents4), typeof(_ISForceSessionEvents4_EventProvider))]
    public interface _ISForceSessionEvents4_Event
    {
    }

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_DBSyncStatusEventHandler([In, MarshalAs(UnmanagedType.BStr)] ref string msg, [In] ref int percentDone);

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_DBSyncFinishedEventHandler([In] ref int err, [In, MarshalAs(UnmanagedType.BStr)] ref string eMsg);

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_StartElementEventHandler([In, MarshalAs(UnmanagedType.BStr)] ref string elementName);

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_EndElementEventHandler([In, MarshalAs(UnmanagedType.BStr)] ref string elementName, [In, MarshalAs(UnmanagedType.BStr)] ref string elmValue);
}
