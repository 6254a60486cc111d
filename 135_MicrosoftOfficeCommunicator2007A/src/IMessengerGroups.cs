/*
 * Wraps a COM collection of groups with Remove, Count, indexed Item access and enumeration. Item
 * has DispId 0 and is named as DefaultMember, making it the default member for late-bound callers.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    using System;
    using System.Collections;
    using System.Reflection;

    [
    ComImport,
    Guid("E1AF1028-B884-44CB-A535-1C3C11A3D1DB"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))),
    DefaultMember("Item")
    ]
    public interface IMessengerGroups : System.Collections.IEnumerable {

        /// <summary>
        /// Remove is declared before Count, unlike in the contacts collection, so its vtable slot
        /// comes first; keep this order.
        /// </summary>
        [DispId(1665)]
        void Remove([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pGroup);

        [DispId(((int)(1666)))]
        int Count {

            [DispId(1666)]
            get;
        }

        [DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Item([In()] int Index);

        /// <summary>
        /// DispId -4 plus the enumerator marshaler lets foreach run over the IEnumVARIANT the
        /// object returns, and FRestricted keeps the member from scripting clients.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FRestricted)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
