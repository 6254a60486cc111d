#pragma warning disable 1591

namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;
    using System;
    using sti = System.Runtime.InteropServices;
	
    /// <summary>
    /// MsgrObject Class
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Microsoft.Office.Communicator.DMsgrObjectEvents\0\0")]
    [System.Runtime.InteropServices.Guid("08EB8166-C50C-479B-AE84-7491BF3C6817")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class MsgrObjectClass : IMsgrObject2, MsgrObject, DMsgrObjectEvents_Event, IMsgrObject, IMsgrObjectPresence
    {

        /// <summary>
        /// Returns the IMsgrUser for bstrLogonName on pService as a COM interface pointer, which
        /// the runtime wraps so managed code can call it. A null pService crosses as a null
        /// interface pointer. DispId 100 is the number a late-bound caller uses to reach this
        /// method through IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IMsgrUser CreateUser(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLogonName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrService pService);
		    
        /// <summary>
        /// The marshaller copies bstrUser and bstrPassword into BSTRs allocated for this call and
        /// frees them afterwards. A null string becomes a null BSTR, not an empty one. The method
        /// returns nothing, so a failed logon can only show up as an exception raised from the
        /// HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern void Logon(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrService pService);





        /// <summary>
        /// Takes no arguments and returns nothing; as with Logon, a failing HRESULT from the native
        /// object reaches the caller only as a thrown exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        public virtual extern void Logoff();

        /// <summary>
        /// The int result is the native method's [out, retval] value, not its HRESULT, because the
        /// signature is not PreserveSig. bstrAppGUID, bstrAppName and bstrAppURL go as BSTRs, while
        /// lCookie, lInviteType and mmtType go by value. ComAliasName only records the type library
        /// alias for MMSGTYPE and does not change how the enum is marshalled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        public virtual extern int SendAppInvite(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppGUID,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppURL,
            [System.Runtime.InteropServices.In] int lInviteType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Takes the pUser, lCookie, lInviteType and mmtType of SendAppInvite but none of its three
        /// strings. As there, the int is the retval value and failures throw.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        public virtual extern int SendAppInviteAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int lInviteType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Same shape as SendAppInviteAccept, with hrReason in the place of lInviteType. hrReason
        /// is a plain int passed by value, so whatever 32-bit value the caller supplies reaches the
        /// native side unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        public virtual extern int SendAppInviteCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int hrReason,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);





        /// <summary>
        /// Method form of an indexed property put: option picks the setting and pvSetting is
        /// marshalled as a VARIANT, so a boxed int, string or bool becomes the matching VARIANT
        /// type and null becomes VT_EMPTY. It shares DispId 1610743823 with get_LocalOption because
        /// a COM property's get and put are reached through one dispatch identifier.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743823)]
        public virtual extern void set_LocalOption(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION")] MLOCALOPTION option,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvSetting);

        /// <summary>
        /// Reads the same indexed property back. The native VARIANT is converted to a boxed managed
        /// value, so the caller must test or cast the runtime type of the returned object before
        /// using it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743823)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_LocalOption(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLOCALOPTION")] MLOCALOPTION option);




        /// <summary>
        /// All five arguments cross as BSTRs, and any of them may be null, which arrives as a null
        /// BSTR. The int result is the retval value, not a status code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern int FindUser(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCity,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrState,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCountry);

        /// <summary>
        /// bstrEmailAddress goes as a BSTR and lFindCookie, lFindIndex and lLCID go by value as
        /// 32-bit ints; the int result is the retval value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern int SendInviteMail(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress,
            [System.Runtime.InteropServices.In] int lFindCookie,
            [System.Runtime.InteropServices.In] int lFindIndex,
            [System.Runtime.InteropServices.In] int lLCID);

        /// <summary>
        /// muType is passed by value under its MURLTYPE alias, and bstrAdditionalInfo as a BSTR, so
        /// a null there crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(113)]
        public virtual extern int RequestURLPost(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] MURLTYPE muType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAdditionalInfo);

        /// <summary>
        /// vUser is marshalled as a VARIANT, so a string crosses as VT_BSTR and a wrapped COM
        /// object as VT_DISPATCH or VT_UNKNOWN, depending on whether it exposes IDispatch. The
        /// result is an IMsgrIMSession interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IMsgrIMSession CreateIMSession(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vUser);

        /// <summary>
        /// pIMsgrIMSession is passed as the interface pointer its wrapper holds, so a session
        /// returned by CreateIMSession can be handed straight back. hrReason goes by value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(115)]
        public virtual extern void SessionRequestAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrIMSession pIMsgrIMSession,
            [System.Runtime.InteropServices.In] int hrReason);

        /// <summary>
        /// Has exactly the parameters of SessionRequestAccept. The two differ only in DispId, 116
        /// here against 115 there, and that number is what a late-bound caller uses to tell them
        /// apart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(116)]
        public virtual extern void SessionRequestCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrIMSession pIMsgrIMSession,
            [System.Runtime.InteropServices.In] int hrReason);




        /// <summary>
        /// Getter of an indexed read-only property written as a method. It returns an int for the
        /// MFOLDER value passed, and its DispId differs from every other member's.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610743833)]
        public virtual extern int get_UnreadEmail(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MFOLDER")] MFOLDER MFOLDER);

        /// <summary>
        /// The file-transfer calls reuse the pUser, lCookie and mmtType parameters of the
        /// app-invite calls and add bstrFilePath, which crosses as a BSTR copy. The int result is
        /// the retval value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        public virtual extern int SendFileTransferInvite(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Same four parameters as SendFileTransferInvite, under DispId 118 instead of 117.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        public virtual extern int SendFileTransferInviteAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Same parameter list as CancelFileTransfer below. Only the DispId, 119 against 120,
        /// separates them, so the compiler cannot tell the caller which of the two was meant.
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        public virtual extern int SendFileTransferInviteCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int hrReason,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// pUser, lCookie, hrReason and mmtType all go in; hrReason is a by-value int and the int
        /// result is the retval value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(120)]
        public virtual extern int CancelFileTransfer(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int hrReason,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Returns nothing directly; the native side fills the four out parameters, and the BSTR
        /// for pbstrFilePath is copied into a managed string and freed by the marshaller. The byte
        /// counts are 32-bit ints, each at most 2,147,483,647. Computing a percentage as
        /// plBytesTransferred * 100 / plTotalBytes in int arithmetic overflows once
        /// plBytesTransferred passes 21,474,836, and divides by zero when plTotalBytes is 0, so
        /// widen to long and check for zero first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(121)]
        public virtual extern void FileTransferStatus(
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            out int plStatus,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrFilePath,
            out int plTotalBytes,
            out int plBytesTransferred);




        /// <summary>
        /// Put half of an indexed property keyed by MUSERPROPERTY. It follows the LocalOption
        /// pattern: the value goes as a VARIANT, and the setter shares DispId 1610809349 with
        /// get_LocalProperty.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809349)]
        public virtual extern void set_LocalProperty(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);

        /// <summary>
        /// Returns the stored VARIANT for ePropType as a boxed object; the caller must check its
        /// runtime type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809349)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_LocalProperty(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePropType);

        /// <summary>
        /// ePhoneType is typed MUSERPROPERTY, the same enum that keys LocalProperty, so the phone
        /// choice is given as one of that enum's values. bstrMessage crosses as a BSTR and the int
        /// result is the retval value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(125)]
        public virtual extern int SendPage(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMessage,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePhoneType);

        /// <summary>
        /// Takes the four parameters of SendInviteMail, in the same order, plus a trailing
        /// bstrCustomText BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(126)]
        public virtual extern int SendCustomInviteMail(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress,
            [System.Runtime.InteropServices.In] int lFindCookie,
            [System.Runtime.InteropServices.In] int lFindIndex,
            [System.Runtime.InteropServices.In] int lLCID,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCustomText);


        /// <summary>
        /// The explicit IMsgrObject members start here. They have no access modifier and no DispId,
        /// so a caller reaches them only by casting an instance to IMsgrObject, and the call then
        /// goes to the native object's implementation of that interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IMsgrUser IMsgrObject.CreateUser(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLogonName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrService pService);

        /// <summary>
        /// Same arguments and marshalling as the public Logon, reached through an IMsgrObject
        /// reference.
        /// </summary>
        extern void IMsgrObject.Logon(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrService pService);

        /// <summary>
        /// Explicit counterpart of the public Logoff; failures still arrive as exceptions.
        /// </summary>
        extern void IMsgrObject.Logoff();



		
		/// <summary>
		/// Explicit indexer: reading through an IMsgrObject reference with an MLIST value returns
		/// that list's IMsgrUsers collection. It has no setter, so the collection can only be read
		/// through it.
		/// </summary>
		extern IMsgrUsers IMsgrObject.this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] MLIST MLIST]
		{
			// Makes the getter's result an interface pointer that the runtime wraps as IMsgrUsers.
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
		}

        /// <summary>
        /// Read-only. The returned BSTR is copied into a managed string and freed by the
        /// marshaller, and a null BSTR comes back as null.
        /// </summary>
        extern string IMsgrObject.LocalLogonName
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
		}

        /// <summary>
        /// Read-only string property marshalled the same way as LocalLogonName.
        /// </summary>
        extern string IMsgrObject.LocalFriendlyName
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
		}





        /// <summary>
        /// Read-write enum property. The ComAliasName on the property, on the getter's return and
        /// on the setter's value only records MSTATE for the type library and does not alter the
        /// marshalling.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
        extern MSTATE IMsgrObject.LocalState
        {
            // The return target applies the alias to the value the getter hands back.
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            get;
            // The param target applies to the setter's implicit value parameter, and In marks it
            // input-only.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            set;

        }

        /// <summary>
        /// Same read-write enum pattern as LocalState, typed MMSGPRIVACY.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
        extern MMSGPRIVACY IMsgrObject.MessagePrivacy
        {
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            set;

        }

        /// <summary>
        /// Same read-write enum pattern, typed MPROMPT.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
        extern MPROMPT IMsgrObject.Prompt
        {
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            set;

        }



        /// <summary>
        /// Explicit IMsgrObject form of SendAppInvite, with identical parameters and marshalling;
        /// the int is the retval value.
        /// </summary>
        extern int IMsgrObject.SendAppInvite(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppGUID,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppURL,
            [System.Runtime.InteropServices.In] int lInviteType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit IMsgrObject form of SendAppInviteAccept.
        /// </summary>
        extern int IMsgrObject.SendAppInviteAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int lInviteType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit IMsgrObject form of SendAppInviteCancel; hrReason goes by value.
        /// </summary>
        extern int IMsgrObject.SendAppInviteCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int hrReason,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);





        /// <summary>
        /// Explicit IMsgrObject form of FindUser; all five strings go as BSTRs.
        /// </summary>
        extern int IMsgrObject.FindUser(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCity,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrState,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCountry);

        /// <summary>
        /// Explicit IMsgrObject form of SendInviteMail.
        /// </summary>
        extern int IMsgrObject.SendInviteMail(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress,
            [System.Runtime.InteropServices.In] int lFindCookie,
            [System.Runtime.InteropServices.In] int lFindIndex,
            [System.Runtime.InteropServices.In] int lLCID);

        /// <summary>
        /// Explicit IMsgrObject form of RequestURLPost.
        /// </summary>
        extern int IMsgrObject.RequestURLPost(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] MURLTYPE muType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAdditionalInfo);





        /// <summary>
        /// Read-only property returning the IMsgrIMSessions collection as a wrapped interface
        /// pointer.
        /// </summary>
        extern IMsgrIMSessions IMsgrObject.IMSessions
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
		}

        /// <summary>
        /// Explicit IMsgrObject form of CreateIMSession; vUser still crosses as a VARIANT.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IMsgrIMSession IMsgrObject.CreateIMSession(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vUser);

        /// <summary>
        /// Explicit IMsgrObject form of SessionRequestAccept.
        /// </summary>
        extern void IMsgrObject.SessionRequestAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrIMSession pIMsgrIMSession,
            [System.Runtime.InteropServices.In] int hrReason);

        /// <summary>
        /// Explicit IMsgrObject form of SessionRequestCancel.
        /// </summary>
        extern void IMsgrObject.SessionRequestCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrIMSession pIMsgrIMSession,
            [System.Runtime.InteropServices.In] int hrReason);



		
		/// <summary>
		/// Read-only property returning the IMsgrServices collection; an IMsgrService taken from it
		/// can be passed as pService to CreateUser or Logon.
		/// </summary>
		extern IMsgrServices IMsgrObject.Services
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The explicit IMsgrObjectPresence members start here and repeat the IMsgrObject
        /// signatures. One instance answers both interfaces, so the interface the caller casts to
        /// decides which native implementation receives the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IMsgrUser IMsgrObjectPresence.CreateUser(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLogonName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrService pService);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of Logon; the credentials go as BSTRs.
        /// </summary>
        extern void IMsgrObjectPresence.Logon(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUser,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrService pService);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of Logoff.
        /// </summary>
        extern void IMsgrObjectPresence.Logoff();



		
		/// <summary>
		/// Read-only MLIST indexer returning IMsgrUsers, as on IMsgrObject, but reached through an
		/// IMsgrObjectPresence reference.
		/// </summary>
		extern IMsgrUsers IMsgrObjectPresence.this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MLIST")] MLIST MLIST]
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
		}

        /// <summary>
        /// Read-only BSTR property; a null BSTR comes back as null.
        /// </summary>
        extern string IMsgrObjectPresence.LocalLogonName
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
		}

        /// <summary>
        /// Read-only BSTR property, marshalled like LocalLogonName.
        /// </summary>
        extern string IMsgrObjectPresence.LocalFriendlyName
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
		}


        /// <summary>
        /// Read-write MSTATE property; the aliases only annotate the type library.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
        extern MSTATE IMsgrObjectPresence.LocalState
        {
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MSTATE")]
            set;

        }

        /// <summary>
        /// Read-write MMSGPRIVACY property under the same pattern.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
        extern MMSGPRIVACY IMsgrObjectPresence.MessagePrivacy
        {
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")]
            set;
        }

        /// <summary>
        /// Read-write MPROMPT property under the same pattern.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
        extern MPROMPT IMsgrObjectPresence.Prompt
        {
            [return: System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MPROMPT")]
            set;
        }
        /// <summary>
        /// Explicit IMsgrObjectPresence form of SendAppInvite.
        /// </summary>
        extern int IMsgrObjectPresence.SendAppInvite(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppGUID,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppURL,
            [System.Runtime.InteropServices.In] int lInviteType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of SendAppInviteAccept.
        /// </summary>
        extern int IMsgrObjectPresence.SendAppInviteAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int lInviteType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of SendAppInviteCancel.
        /// </summary>
        extern int IMsgrObjectPresence.SendAppInviteCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int hrReason,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);





        /// <summary>
        /// Explicit IMsgrObjectPresence form of FindUser.
        /// </summary>
        extern int IMsgrObjectPresence.FindUser(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCity,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrState,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCountry);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of SendInviteMail.
        /// </summary>
        extern int IMsgrObjectPresence.SendInviteMail(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress,
            [System.Runtime.InteropServices.In] int lFindCookie,
            [System.Runtime.InteropServices.In] int lFindIndex,
            [System.Runtime.InteropServices.In] int lLCID);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of RequestURLPost.
        /// </summary>
        extern int IMsgrObjectPresence.RequestURLPost(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] MURLTYPE muType,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAdditionalInfo);





        /// <summary>
        /// Read-only IMsgrIMSessions property reached through IMsgrObjectPresence.
        /// </summary>
        extern IMsgrIMSessions IMsgrObjectPresence.IMSessions
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
		}

        /// <summary>
        /// Explicit IMsgrObjectPresence form of CreateIMSession.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IMsgrIMSession IMsgrObjectPresence.CreateIMSession(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vUser);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of SessionRequestAccept.
        /// </summary>
        extern void IMsgrObjectPresence.SessionRequestAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrIMSession pIMsgrIMSession,
            [System.Runtime.InteropServices.In] int hrReason);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of SessionRequestCancel.
        /// </summary>
        extern void IMsgrObjectPresence.SessionRequestCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrIMSession pIMsgrIMSession,
            [System.Runtime.InteropServices.In] int hrReason);



	
		/// <summary>
		/// Read-only IMsgrServices property reached through IMsgrObjectPresence.
		/// </summary>
		extern IMsgrServices IMsgrObjectPresence.Services
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Unlike the IMsgrObject set above, the IMsgrObjectPresence set goes on to the
        /// file-transfer, page and custom-mail calls, starting with SendFileTransferInvite.
        /// </summary>
        extern int IMsgrObjectPresence.SendFileTransferInvite(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of SendFileTransferInviteAccept.
        /// </summary>
        extern int IMsgrObjectPresence.SendFileTransferInviteAccept(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilePath,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit form of SendFileTransferInviteCancel; it has the same parameter list as
        /// CancelFileTransfer below.
        /// </summary>
        extern int IMsgrObjectPresence.SendFileTransferInviteCancel(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int hrReason,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of CancelFileTransfer.
        /// </summary>
        extern int IMsgrObjectPresence.CancelFileTransfer(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In] int hrReason,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MMSGTYPE")] MMSGTYPE mmtType);

        /// <summary>
        /// Explicit form of FileTransferStatus; its four out values carry the same 32-bit limits as
        /// the public version.
        /// </summary>
        extern void IMsgrObjectPresence.FileTransferStatus(
            [System.Runtime.InteropServices.In] int lCookie,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            out int plStatus,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrFilePath,
            out int plTotalBytes,
            out int plBytesTransferred);





        /// <summary>
        /// Explicit IMsgrObjectPresence form of SendPage; ePhoneType is still an MUSERPROPERTY
        /// value.
        /// </summary>
        extern int IMsgrObjectPresence.SendPage(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMsgrUser pUser,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMessage,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("Microsoft.Office.Communicator.MUSERPROPERTY")] MUSERPROPERTY ePhoneType);

        /// <summary>
        /// Explicit IMsgrObjectPresence form of SendCustomInviteMail.
        /// </summary>
        extern int IMsgrObjectPresence.SendCustomInviteMail(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEmailAddress,
            [System.Runtime.InteropServices.In] int lFindCookie,
            [System.Runtime.InteropServices.In] int lFindIndex,
            [System.Runtime.InteropServices.In] int lLCID,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCustomText);

        /// <summary>
        /// TypeLibFunc 0x0040 is TypeLibFuncFlags.FHidden, which hides the method in type library
        /// browsers without stopping calls. DateTimeConstant gives, in ticks, the default used when
        /// pdtValidTill is left out; the DateTime itself crosses as an OLE DATE. bPublish and
        /// bForce default to false, and the bools cross as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void SetPresenceActivity(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrType, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId, 
            [System.Runtime.InteropServices.In] int lAvailability, 
            [System.Runtime.InteropServices.In] int lStatus, 
            [System.Runtime.InteropServices.In] bool bNil, 
            [System.Runtime.InteropServices.In] RTC_PRESENCE_SET_TYPE enSetType, 
            [System.Runtime.InteropServices.In] RTC_PRESENCE_VALID_WITH enValidWith, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.CompilerServices.DateTimeConstant(599264352000000000L)] ref System.DateTime pdtValidTill, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bForce);

        /// <summary>
        /// Every parameter is optional: bstrType and bstrId default to the string "0" rather than
        /// null or empty, and the flags default to false. So NilPresenceActivities() sends "0",
        /// false, "0", false, false.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void NilPresenceActivities(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("0"), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrType, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bAllTypes, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("0"), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bAllIds, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish);

        /// <summary>
        /// Has the same optional parameters and defaults as NilPresenceActivities; only the name
        /// and vtable position differ, so a call with no arguments sends "0", false, "0", false,
        /// false here too.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void ClearPresenceActivities(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("0"), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrType, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bAllTypes, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("0"), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bAllIds, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish);

        /// <summary>
        /// enStatus is required; bPublish and bForce default to false when omitted.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void SetPresenceDeviceStatus(
            [System.Runtime.InteropServices.In] RTC_PRESENCE_DEVICE_STATUS enStatus, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bForce);

        /// <summary>
        /// Both strings and pdtFreeBusyStartTime are required. The start time is passed by
        /// reference and marshalled as an OLE DATE, lFreeBusyGranularityMins is a by-value int, and
        /// only bPublish is optional, defaulting to false.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void SetPresenceCalendarData(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFreeBusyData, 
            [System.Runtime.InteropServices.In] ref System.DateTime pdtFreeBusyStartTime, 
            [System.Runtime.InteropServices.In] int lFreeBusyGranularityMins, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish);

        /// <summary>
        /// All three arguments are optional, so SetPresenceNote() sends bstrNote "0", bOOFMsg false
        /// and bPublish false; an empty note must be passed explicitly.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void SetPresenceNote(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("0"), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNote, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bOOFMsg, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish);

        /// <summary>
        /// bstrLabel is required, while bstrPhoneNumber defaults to "0" and bPublish to false. So
        /// SetPresencePhoneNumber(label) sends the number "0" rather than a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void SetPresencePhoneNumber(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLabel, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("0"), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPhoneNumber, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish);

        /// <summary>
        /// Its single argument, bPublish, is optional and defaults to false.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc((short) (0x0040))]
        public virtual extern void ClearPresencePhoneNumbers(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool bPublish);

    }
}
#pragma warning restore 1591
