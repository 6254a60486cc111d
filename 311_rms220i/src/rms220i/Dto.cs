namespace rms220i {
    /// <summary>
    /// This class holds a SecHandle.
    /// </summary>
	internal sealed class Dto : System.IDisposable {
		private int _lClientId;
		private bool _bMutualAuthInd;
		private bool _bhasConnectionParams;
		private bool _blocalpolicypresent;
		private int _dwlocalclipolicy;
		private string _connectionname;
		private string _serverdescription;
		private System.IntPtr _hSockAuthData;
        private nsoftware.Sys.Internal.Public.SecHandle _sechandle = null;
        private bool _disposed = false;
        /// <summary>
        /// Constructor for SecHandle
        /// </summary>
        /// <param name="h">SecHandle.</param>
        public Dto(nsoftware.Sys.Internal.Public.SecHandle h) { this._sechandle = h; }

        /// <summary>
        /// The finalizer path releases the native handle the same way, because Dispose does not
        /// check the disposing flag.
        /// </summary>
        ~Dto() { this.Dispose(false); }

        /// <summary>
        /// Retrieves SecHandle from the object
        /// </summary>
        /// <returns>SecHandle</returns>
        public nsoftware.Sys.Internal.Public.SecHandle get_SecHandle() {
            return this._sechandle;
        }

        #region IDisposable Members
        /// <summary>
        /// Implementation of IDisposable interface to dispose credential handle
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            // Once the handle has been released explicitly, the finalizer has nothing left to do,
            // so it is suppressed.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases any manually allocated resources associated with object.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // A repeated Dispose call, or a wrapper built with a null handle, skips the release.
            // The disposed flag is still set either way.
            bool cleanup = (!this._disposed && this._sechandle != null);
            if (cleanup)
            {
                try
                {
                    try
                    {
                        // Any failure from FreeCredentialsHandle is swallowed so that disposal
                        // always completes. The finally block clears the handle even then, so a
                        // later call never frees it a second time.
                        nsoftware.Sys.Internal.Public.SecurityBase.FreeCredentialsHandle(this._sechandle);
                    }
                    catch { }
                }
                finally
                {
                    this._sechandle = null;
                }
            }

            this._disposed = true;
        }
        #endregion

        /// <summary>
        /// Overriding the Equals(object) method
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>bool value whether the given object is equal to the current object</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is Dto))
            {
                return false;
            }

            Dto clusterHandleObj = obj as Dto;
            // A wrapper whose handle is null, for example after Dispose, is never equal to any
            // wrapper, including itself.
            if (this._sechandle == null || clusterHandleObj.get_SecHandle() == null)
            {
                return false;
            }
            // Equality compares the values of both handle words, so two separate SecHandle objects
            // holding the same dwLower and dwUpper make their wrappers equal.
            return (this._sechandle.dwLower == clusterHandleObj.get_SecHandle().dwLower && this._sechandle.dwUpper == clusterHandleObj.get_SecHandle().dwUpper);
        }

        /// <summary>
        /// Overriding the GetHashCode() method
        /// </summary>
        /// <returns>Hashcode value</returns>
        public override int GetHashCode()
        {
            if (this._sechandle == null)
            {
                return base.GetHashCode();
            }
            return this._sechandle.dwLower.GetHashCode() ^ this._sechandle.dwUpper.GetHashCode();
        }

        /// <summary>
        /// This function sets the different paramters to be stored in the connection handle
        /// </summary>
        public void SetHandleParameter(int lClientId, bool bMutualAuthInd, bool bhasConnectionParams,
            bool blocalpolicypresent, int dwlocalclipolicy, string connectionname, string serverdescription, System.IntPtr hSockAuthData)
        {
            // Each call replaces every stored setting, whether or not the handle has been
            // disposed.
            this._lClientId = lClientId;
            this._bMutualAuthInd = bMutualAuthInd;
            this._bhasConnectionParams = bhasConnectionParams;
            this._blocalpolicypresent = blocalpolicypresent;
            this._dwlocalclipolicy = dwlocalclipolicy;
            this._connectionname = connectionname;
            this._serverdescription = serverdescription;
            this._hSockAuthData = hSockAuthData;
        }
        /// <summary>
        /// This function compares all the paramters sent to the connection handle and checks whether a connection with the exact same set already exists or not
        /// </summary>
        public bool Compare(int lClientId, bool bMutualAuthInd, bool bhasConnectionParams,
            bool blocalpolicypresent, int dwlocalclipolicy, string connectionname, string serverdescription, System.IntPtr hSockAuthData)
        {
            // The strings match only when both are null or both are equal by String.Equals. The
            // socket auth data matches by pointer value alone, not by what it points to. Before
            // SetHandleParameter runs, the fields hold 0, false and null, so they match arguments
            // with exactly those values.
            bool result = (this._lClientId == lClientId && this._bMutualAuthInd == bMutualAuthInd && this._bhasConnectionParams == bhasConnectionParams
                && this._blocalpolicypresent == blocalpolicypresent && this._dwlocalclipolicy == dwlocalclipolicy
                && ((this._connectionname == null && connectionname == null) || (this._connectionname != null && this._connectionname.Equals(connectionname)))
                && ((this._serverdescription == null && serverdescription == null) || (this._serverdescription != null && this._serverdescription.Equals(serverdescription)))
                && (this._hSockAuthData == hSockAuthData));

            return result;
        }
    }
}
