/*
 * Defines the COM dispatch interfaces for the single sign-on extension: one lists the callable
 * login, credential and logout methods, the other is the event source clients sink to receive
 * login results. The DispIds are the fixed numbers late-bound callers use.
 */
using System;
using System.Runtime.InteropServices;

namespace LorraVia
{
    [Guid("FED5F4C5-9967-4D3E-9E8B-60A9B06F1DA3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _SingleSignOnExtension
    {
        [DispId(1)]
        bool isSingleSignOn();

        [DispId(2)]
        bool isRememberCredentials();

        [DispId(3)]
        void Login();

        [DispId(4)]
        void LoginAuth(string user, string pass);

        [DispId(5)]
        string GetUserName();

        [DispId(6)]
        string GetEmployeeID();

        [DispId(7)]
        string GetPassword();

        [DispId(8)]
        void Logout();

        [DispId(9)]
        void RememberCredentials(bool isRemember);
    }

    [Guid("2D1E83BA-353B-4710-B958-975B8BFD50FC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _SingleSignOnExtensionEvents
    {
        /// <summary>
        /// Matches LoginStatusDelegate; reasonCode is 1 on success, 2 for access denied or invalid
        /// credentials, 3 otherwise.
        /// </summary>
        [DispId(10)]
        void LoginCompleteEvent(bool isLoggedIn, int reasonCode, string strReason);
    }
}
