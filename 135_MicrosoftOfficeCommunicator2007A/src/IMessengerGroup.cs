/*
 * Gives access to one contact group held by a COM object: its contacts as an IDispatch collection,
 * a readable and writable Name, adding and removing a contact, and a Service object. Calls go
 * through the vtable in declaration order or through each member's DispId.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    using System;

    [
    ComImport,
    Guid("E1AF1038-B884-44CB-A535-1C3C11A3D1DB"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))
    ]
    public interface IMessengerGroup {

        /// <summary>
        /// Typed as object; cast or late-bind the returned IDispatch to reach its members.
        /// </summary>
        [DispId(((int)(1667)))]
        object Contacts {

            [DispId(1667)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Name has both accessors on DispId 1668; the setter sends the new name as an [In] BSTR.
        /// </summary>
        [DispId(((int)(1668)))]
        string Name {

            [DispId(1668)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [DispId(1668)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// AddContact and RemoveContact take the contact as a VARIANT, so the argument is not fixed
        /// to one interface type.
        /// </summary>
        [DispId(1669)]
        void AddContact([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

        [DispId(1670)]
        void RemoveContact([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

        [DispId(((int)(1671)))]
        object Service {

            [DispId(1671)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
}
