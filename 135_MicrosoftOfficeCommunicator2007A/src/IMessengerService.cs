/*
 * Describes one service held by a COM object. It offers read-only strings for the service
 * (ServiceName, ServiceId) and the My* members, a MISTATUS value and a VARIANT-typed Property
 * indexer keyed by MSERVICEPROPERTY. Accessor attributes are written inline, one property per
 * line, and mean the same as the expanded form used elsewhere.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    using System;

    [
    ComImport,
    Guid("2E50547C-A8AA-4F60-B57E-1F414711007B"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))
    ]
    public interface IMessengerService {

        /// <summary>
        /// DispIds here are not in declaration order (2178, 2183, 2179, 2181, 2184, 2182). The
        /// vtable follows declaration order, so members must not be resorted.
        /// </summary>
        [DispId(2178)]
        string ServiceName { [DispId(2178)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;  }
        
        [DispId(2183)]
        string ServiceId { [DispId(2183)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;  }

        [DispId(2179)]
        string MyFriendlyName { [DispId(2179)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;  }

        [DispId(2181)]
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")]
        MISTATUS MyStatus { [DispId(2181)] [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MISTATUS")] get;  }

        [DispId(2184)]
        string MySigninName { [DispId(2184)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;  }

        /// <summary>
        /// Property has get and put on DispId 2182. Reading returns the VARIANT for ePropType as
        /// object, and writing packs the value into a VARIANT passed [In].
        /// </summary>
        [DispId(2182)]
        [System.Runtime.CompilerServices.IndexerName("Property")]
        object this[[In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MSERVICEPROPERTY")] MSERVICEPROPERTY ePropType] { [DispId(2182)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [DispId(2182)] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [param: In()] set; }
    }
}
