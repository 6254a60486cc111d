/*
 * Declares the managed view of a COM dual interface that extends IMessengerContact with one
 * contact's details: display, sign-in and service names, status, phone numbers, a few writable
 * flags and generic VARIANT-typed property access. Code that holds the COM object casts it to this
 * interface. Each call then goes either through the vtable slot given by declaration order or,
 * when late-bound, through the member's DispId. Strings return as BSTRs, and enum-typed values
 * carry ComAliasName so they stay tied to the type library's typedefs.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// ComImport with this Guid binds the interface to that COM IID. FDual marks it as callable
    /// both through its vtable and through IDispatch, which is why every member and accessor
    /// carries a DispId.
    /// </summary>
    [
    ComImport,
    Guid("086F69C0-2FBD-46B3-BE50-EC401AB86099"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))
    ]
    public interface IMessengerContactAdvanced : Microsoft.Office.Communicator2007API.IMessengerContact {


        [DispId(((int)(1536)))]
        string FriendlyName {

            [DispId(1536)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The status crosses as the enum's underlying integer, and ComAliasName records that it
        /// maps to the library's MISTATUS alias.
        /// </summary>
        [DispId(((int)(1537)))]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")]
        MISTATUS Status {

            [DispId(1537)]
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")]
            get;
        }

        [DispId(((int)(1538)))]
        string SigninName {

            [DispId(1538)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [DispId(((int)(1539)))]
        string ServiceName {

            [DispId(1539)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// With no MarshalAs, bool crosses as a VARIANT_BOOL, the default for COM interface
        /// members. Getter and setter share DispId 1540 as one COM property's get and put.
        /// </summary>
        [DispId(((int)(1540)))]
        bool Blocked {

            [DispId(1540)]
            get;

            [DispId(1540)]
            [param: In()]
            set;
        }


        /// <summary>
        /// CanPage (1543) and the PhoneNumber indexer (1544) sit before IsSelf (1541) and Property
        /// (1542). Vtable slots follow declaration order, not DispId order, so moving members here
        /// shifts every later slot even though late-bound calls would still work.
        /// </summary>
        [DispId(((int)(1543)))]
        bool CanPage {

            [DispId(1543)]
            get;
        }

        /// <summary>
        /// IndexerName makes C# emit this indexer as the PhoneNumber property, so callers write
        /// contact[phoneType] and get that type's number as a BSTR.
        /// </summary>
        [DispId(((int)(1544)))]
        [System.Runtime.CompilerServices.IndexerName("PhoneNumber")]
        string this[[In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MPHONE_TYPE")] MPHONE_TYPE PhoneType] {
            [DispId(1544)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [DispId(((int)(1541)))]
        bool IsSelf {

            [DispId(1541)]
            get;
        }

       /// <summary>
       /// get_Property and set_Property are SpecialName methods rather than an indexer and share
       /// DispId 1542 as the get and put halves of one parameterized Property. The result is a
       /// VARIANT, so its managed type is whatever the VARIANT holds.
       /// </summary>
       [DispId(((int)(1542)))]
       [System.Runtime.CompilerServices.SpecialName]
       [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Property([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);

        /// <summary>
        /// pvPropVal is packed into a VARIANT for the MCONTACTPROPERTY named by ePropType, so the
        /// argument is not limited to one managed type.
        /// </summary>
        [DispId(((int)(1542)))]
        [System.Runtime.CompilerServices.SpecialName]
        void set_Property([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);

        [DispId(((int)(1545)))]
        string ServiceId {

            [DispId(1545)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }


        [DispId(((int)(0x60030000)))]
        bool IsTagged {

            [DispId(0x60030000)]
            get;

            [DispId(0x60030000)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and written as a VARIANT in both directions; the setter marks the value [In] and
        /// shares DispId 0x60030002 with the getter.
        /// </summary>
        [DispId(((int)(0x60030002)))]
        object PresenceProperties {

            [DispId(0x60030002)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [DispId(0x60030002)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: In()]
            set;
        }
    }
}
