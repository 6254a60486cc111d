/*
 * Declares the COM collection of IM sessions. It exposes a count, indexed access through Item (the
 * default member, DispId 0) and enumeration, so a foreach loop can walk the sessions.
 */
namespace Microsoft.Office.Communicator
{
    #region Using Directives

    using System;
    using System.Security;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections;

    #endregion

    [ComImport]
    [DefaultMember("Item")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("6FD143E6-20A5-11D2-91AD-0000F81FEFC9")]
    public interface IMsgrIMSessions : IEnumerable    
    {       
        #region Methods and Properties

        [DispId(1610743808)]
        int Count { [DispId(1610743808)]get; }

        [DispId(0)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IMsgrIMSession Item([In] int Index);

        /// <summary>
        /// The custom marshaler wraps the COM enumerator at DispId -4 as an IEnumerator. The new
        /// keyword hides the inherited IEnumerable.GetEnumerator so that foreach uses this COM
        /// slot.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();

        #endregion
    }
}
