/*
 * Holds the login view's state as bindable properties: product version, tokens, user name, server
 * address and authentication-mode flags. Each settable property stores its value in a private
 * field through MVVM Light's ObservableObject.Set, which raises PropertyChanged for that property
 * only when the new value differs from the stored one. CurrentYear and ShouldDisplayRememberMe
 * have no field and are computed on every read.
 */
namespace jaltaRen.CustomControls.CommonLogin.Models
{
    using System;
    using System.Globalization;

    using GalaSoft.MvvmLight;

    using jaltaRen.CustomControls.CommonLogin.Interfaces;

    /// <summary>
    /// Model capturing the state of the view
    /// </summary>
    /// <see cref="ViewModels.LoginViewModel"/>
    public class LoginModel : ObservableObject, ILoginModel
    {
        /// <summary>
        /// Backing fields. Each is written only through its property's Set call, so assigning a
        /// field directly would change the value without notifying bindings.
        /// </summary>
        private string mProductVersion;
        private string mAuthenticationToken;
        private string mAuthenticatedUserName;
        private string mEnterpriseIP;
        private bool mUseSSL;
        private bool mRememberCredentials;
        /// <summary>
        /// Holds DateTime.MinValue, the default, until a value is assigned.
        /// </summary>
        private DateTime mAuthTokenExpiration;
        private string mRefreshToken;
        private IAuthServerTokensModel mAuthServerResponse;
        private bool mIsWindowsAuth;
        private bool mIsCloudLinkAuth;
        private bool mIsNotCloudLinkAuth;

        /// <summary>
        /// ILoginModel's change-announcing event (MVVM Light's ObservableObject gives PropertyChanged only).
        /// </summary>
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public string ProductVersion
        {
            get
            {
                return this.mProductVersion;
            }
            set
            {
                // Set takes the property expression to get the name for the PropertyChanged event.
                // Assigning the value already stored raises nothing.
                this.Set(() => this.ProductVersion, ref this.mProductVersion, value);
            }
        }

        public string CurrentYear
        {
            get
            {
                // Read fresh from the clock and formatted with invariant digits on each get. No
                // change event exists for it, so a binding shows the year as of its last read.
                return DateTime.Now.Year.ToString(CultureInfo.InvariantCulture);
            }
        }

        public string AuthenticationToken
        {
            get
            {
                return this.mAuthenticationToken;
            }
            set
            {
                this.Set(() => this.AuthenticationToken, ref this.mAuthenticationToken, value);
            }
        }

        public string AuthenticatedUserName
        {
            get
            {
                return this.mAuthenticatedUserName;
            }
            set
            {
                this.Set(() => this.AuthenticatedUserName, ref this.mAuthenticatedUserName, value);
            }
        }

        public string EnterpriseIP
        {
            get
            {
                return this.mEnterpriseIP;
            }
            set
            {
                this.Set(() => this.EnterpriseIP, ref this.mEnterpriseIP, value);
            }
        }

        public bool UseSSL
        {
            get
            {
                return this.mUseSSL;
            }
            set
            {
                this.Set(() => this.UseSSL, ref this.mUseSSL, value);
            }
        }

        public bool RememberCredentials
        {
            get
            {
                return this.mRememberCredentials;
            }
            set
            {
                this.Set(() => this.RememberCredentials, ref this.mRememberCredentials, value);
            }
        }

        public DateTime AuthTokenExpiration
        {
            get
            {
                return this.mAuthTokenExpiration;
            }
            set
            {
                this.Set(() => this.AuthTokenExpiration, ref this.mAuthTokenExpiration, value);
            }
        }

        public string RefreshToken
        {
            get
            {
                return this.mRefreshToken;
            }
            set
            {
                this.Set(() => this.RefreshToken, ref this.mRefreshToken, value);
            }
        }

        public IAuthServerTokensModel AuthServerResponse
        {
            get
            {
                return this.mAuthServerResponse;
            }
            set
            {
                this.Set(() => this.AuthServerResponse, ref this.mAuthServerResponse, value);
            }
        }

        public bool IsWindowsAuth
        {
            get
            {
                return this.mIsWindowsAuth;
            }
            set
            {
                this.Set(() => this.IsWindowsAuth, ref this.mIsWindowsAuth, value);
            }
        }

        public bool IsCloudLinkAuth
        {
            get
            {
                return this.mIsCloudLinkAuth;
            }
            set
            {
                this.Set(() => this.IsCloudLinkAuth, ref this.mIsCloudLinkAuth, value);
            }
        }
        /// <summary>
        /// Kept in its own field rather than derived from IsCloudLinkAuth. Setting one leaves the
        /// other unchanged, so the two stay opposite only if callers set both.
        /// </summary>
        public bool IsNotCloudLinkAuth
        {
            get
            {
                return this.mIsNotCloudLinkAuth;
            }
            set
            {
                this.Set(() => this.IsNotCloudLinkAuth, ref this.mIsNotCloudLinkAuth, value);
            }
        }
        /// <summary>
        /// True only when both flags are false. For example, IsWindowsAuth false and
        /// IsCloudLinkAuth true gives false. It is recomputed on each read, and changing either
        /// flag raises PropertyChanged for that flag's name, not for this property.
        /// </summary>
        public bool ShouldDisplayRememberMe => !this.IsWindowsAuth && !this.IsCloudLinkAuth;
    }
}
