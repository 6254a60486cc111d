/*
 * Exposes one COM call that takes an address string with an ADDRESS_TYPE and a
 * CONTACT_RESOLUTION_TYPE and returns the string the COM object produces for them.
 */
namespace Microsoft.Office.Communicator2007API {
    using System.Runtime.InteropServices;
    using System;

    [
    ComImport,
    Guid("53A5023D-6872-454A-9A4F-827F18CFBE02"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))
    ]
    public interface IMessengerContactResolution {


        /// <summary>
        /// All three arguments are [In]. bstrAddress goes across as a BSTR and the result comes
        /// back as a BSTR, which the marshaler turns into a managed string.
        /// </summary>
        [DispId(0x60020000)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ResolveContact([In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.ADDRESS_TYPE")] ADDRESS_TYPE AddressType, [In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.CONTACT_RESOLUTION_TYPE")] CONTACT_RESOLUTION_TYPE ResolutionType, [In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAddress);
    }
}
