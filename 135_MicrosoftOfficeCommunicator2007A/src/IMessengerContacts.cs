/*
 * Wraps a COM collection of contacts: Count gives its size, Item fetches one entry as an IDispatch
 * object, Remove takes such an object out, and GetEnumerator lets foreach walk it. DefaultMember
 * together with DispId 0 makes Item the default member for late-bound callers.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    using System;
    using System.Collections;
    using System.Reflection;

    [
    ComImport,
    Guid("E7479A0D-BB19-44A5-968F-6F41D93EE0BC"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))),
    DefaultMember("Item")
    ]
    public interface IMessengerContacts : System.Collections.IEnumerable {


        [DispId(1792)]
        int Count {

            [DispId(1792)]
            get;
        }

        [DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Item([In()] int Index);

        [DispId(1793)]
        void Remove([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pMContact);

        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the IEnumVARIANT the
        /// object returns in an IEnumerator, and FRestricted hides the member from scripting
        /// clients.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FRestricted)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
