/*
 * Declares two COM dual interfaces for a conversation window. The first covers the window handle,
 * position, size, closed state, Show and Close, a generic Property indexer, contacts, history text
 * and adding a contact; the second repeats all of that and appends SendText. Each interface
 * restates its inherited members with new, because the vtable the runtime builds for a ComImport
 * interface holds only members declared in that interface. Declaration order therefore has to
 * match the COM layout exactly.
 */
namespace Microsoft.Office.Communicator2007API {
    using System;
    using System.Runtime.InteropServices;

    [
    ComImport,
    Guid("D6B0E4C9-FAD6-4885-B271-0DC5A584ADF8"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))),
    ]
    public interface IMessengerConversationWnd : Microsoft.Office.Communicator2007API.IMessengerWindow {

        /// <summary>
        /// Close is declared first although its DispId 2053 is above HWND's 2048. The vtable uses
        /// this declaration order, so keep it.
        /// </summary>
        [DispId(2053)]
        new void Close();

        /// <summary>
        /// The window handle is exposed as a 32-bit int rather than IntPtr.
        /// </summary>
        [DispId(((int)(2048)))]
        new int HWND {

            [DispId(2048)]
            get;
        }

        /// <summary>
        /// Left, Top, Width and Height each pair a getter and setter on one DispId, as a COM
        /// property's get and put.
        /// </summary>
        [DispId(((int)(2049)))]
        new int Left {

            [DispId(2049)]
            get;

            [DispId(2049)]
            [param: In()]
            set;
        }

        [DispId(((int)(2050)))]
        new int Top {

            [DispId(2050)]
            get;

            [DispId(2050)]
            [param: In()]
            set;
        }

        [DispId(((int)(2051)))]
        new int Width {

            [DispId(2051)]
            get;

            [DispId(2051)]
            [param: In()]
            set;
        }

        [DispId(((int)(2052)))]
        new int Height {

            [DispId(2052)]
            get;

            [DispId(2052)]
            [param: In()]
            set;
        }

        [DispId(((int)(2055)))]
        new bool IsClosed {

            [DispId(2055)]
            get;
        }

        [DispId(2054)]
        new void Show();

        /// <summary>
        /// IndexerName makes this the Property indexer. Both directions carry a VARIANT keyed by
        /// MWINDOWPROPERTY, so window[key] yields object and assignment packs the value into a
        /// VARIANT.
        /// </summary>
        [DispId(((int)(2056)))]
        [System.Runtime.CompilerServices.IndexerName("Property")]
        new object this[[In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MWINDOWPROPERTY")] MWINDOWPROPERTY ePropType] {
            [DispId(2056)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [DispId(2056)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Typed as object; the IDispatch it returns must be cast or late-bound before its members
        /// can be used.
        /// </summary>
        [DispId(((int)(2057)))]
        new object Contacts {

            [DispId(2057)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [DispId(((int)(2058)))]
        new string History {

            [DispId(2058)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// vContact is passed as a VARIANT rather than a typed interface pointer.
        /// </summary>
        [DispId(2059)]
        new void AddContact([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
    }

    /// <summary>
    /// Derives from IMessengerConversationWnd but again lists every inherited member with new, in
    /// the same order, before its own member.
    /// </summary>
    [ComImport,
    Guid("7C613A61-0633-4C69-AFF0-5BA9F1D28887"),
    TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))),
    ]
    public interface IMessengerConversationWndAdvanced : Microsoft.Office.Communicator2007API.IMessengerConversationWnd {

        [DispId(2053)]
        new void Close();

        [DispId(((int)(2048)))]
        new int HWND {

            [DispId(2048)]
            get;
        }

        [DispId(((int)(2049)))]
        new int Left {

            [DispId(2049)]
            get;

            [DispId(2049)]
            [param: In()]
            set;
        }

        [DispId(((int)(2050)))]
        new int Top {

            [DispId(2050)]
            get;

            [DispId(2050)]
            [param: In()]
            set;
        }

        [DispId(((int)(2051)))]
        new int Width {

            [DispId(2051)]
            get;

            [DispId(2051)]
            [param: In()]
            set;
        }

        [DispId(((int)(2052)))]
        new int Height {

            [DispId(2052)]
            get;

            [DispId(2052)]
            [param: In()]
            set;
        }

        [DispId(((int)(2055)))]
        new bool IsClosed {

            [DispId(2055)]
            get;
        }

        [DispId(2054)]
        new void Show();

        [DispId(((int)(2056)))]
        [System.Runtime.CompilerServices.IndexerName("Property")]
        new object this[[In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator2007API.MWINDOWPROPERTY")] MWINDOWPROPERTY ePropType] {
            [DispId(2056)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;

            [DispId(2056)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: In()]
            set;
        }

        [DispId(((int)(2057)))]
        new object Contacts {

            [DispId(2057)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [DispId(((int)(2058)))]
        new string History {

            [DispId(2058)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [DispId(2059)]
        new void AddContact([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

        /// <summary>
        /// SendText is the only member added here, so it takes the slot right after AddContact. The
        /// message text goes across as a BSTR.
        /// </summary>
        [DispId(((int)(0x60040000)))]
        void SendText([In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrTextMessage);
    }
}
