/*
 * Wraps a COM collection of services. PrimaryService returns one service as an IDispatch object,
 * Count and Item give indexed access, and GetEnumerator supports foreach. Item, with DispId 0 and
 * DefaultMember, is the collection's default member.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    using System;
    using System.Collections;
    using System.Reflection;

    [
    ComImport,
    Guid("2E50547B-A8AA-4F60-B57E-1F414711007B"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))),
    DefaultMember("Item")
    ]
    public interface IMessengerServices : System.Collections.IEnumerable {

        /// <summary>
        /// Typed as object; the returned IDispatch must be cast or late-bound to use it.
        /// </summary>
        [DispId(2176)]
        object PrimaryService { [DispId(2176)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get;  }

        [DispId(2177)]
        int Count { [DispId(2177)] get;  }

        [DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Item([In()] int Index);

        /// <summary>
        /// DispId -4 marks the new-enum member. The custom marshaler adapts the COM IEnumVARIANT to
        /// IEnumerator, and FRestricted keeps it out of scripting clients' view.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(((short)(TypeLibFuncFlags.FRestricted)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
