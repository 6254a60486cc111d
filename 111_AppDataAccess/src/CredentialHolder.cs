namespace App.DataAccess
{
  using System;
  using System.Windows.Forms;
  using nsoftware;
  using nsoftware.Sys.Internal.Public;

  internal sealed class CredentialHolder : IDisposable
  {
    // --- Data members ---
    private int authMechanism;
    private bool credHandleNotSupplied_;
    private bool useLocalCredentials_;
    private bool useSpecificCredentials_;
    private int autoOption_;
    private string principal_;
    private string options_;
    private System.IntPtr userCtx_;
    // SecHandle is the struct containing the credential handle.
    private SecHandle SecurityHandle = null;
    // Set once the handle has been released.
    private bool disposed = false;

    // Constructor.
    public CredentialHolder(SecHandle h)
    {
      SecurityHandle = h;
    }

    // --- Control functions ---

    // Destructor.
    ~CredentialHolder()
    {
      Dispose(false);
    }

    // Getter used to obtain the actual handle
    // needed to make SSPI API calls.
    public SecHandle GetCredentials()
    {
      // Simple return.
      SecHandle SH = this.SecurityHandle;
      return SH;
    }

    // Part of the Dispose pattern.
    public void Dispose()
    {
      Dispose(true);
      // Just incase a descendant class utilizes a finalize.
      GC.SuppressFinalize(this);
    }

    // Part of the Dispose pattern.
    // Also called from the destructor.
    private void Dispose(bool explicitDisposing)
    {
      // The handle is freed at most once: a null handle or a prior call skips the release, and
      // disposed is set even when nothing was freed.
      if (!this.disposed && (!((object)this.SecurityHandle == null)))
      {
        try
        {
          // Runs on both the explicit and finalizer paths, since the handle is unmanaged and never
          // reclaimed by the GC.
          SecurityBase.FreeCredentialsHandle(this.SecurityHandle);
        }
        catch { }
        finally
        {
          // Cleared even if the release throws, so Equals treats this holder as inactive
          // afterwards.
          this.SecurityHandle = null;
        }
      }
      disposed = true;
    }

    // Builtin Equals function.
    public override bool Equals(object obj)
    {
      // Blank reference check.
      bool equality = ((obj != null) && (obj is CredentialHolder));
      if (!equality)
      {
        return false;
      }

      CredentialHolder credentialObj = obj as CredentialHolder;
      // Mangled or inactive check.
      equality = (((object)this.SecurityHandle != null) &&
                    ((object)credentialObj.GetCredentials() != null));
      // A released or missing handle on either side makes holders unequal, even two disposed
      // holders.
      if (!equality)
      {
        return false;
      }

      // Compare contents:
      // simple data member comparisons based upon the
      // contents of the credential handle.
      // Easy enough due to SecHandle is a pair of simple values.
      equality = ((this.SecurityHandle.dwLower == credentialObj.GetCredentials().dwLower) &&
                    (this.SecurityHandle.dwUpper == credentialObj.GetCredentials().dwUpper));
      return equality;
    }

    // Builtin GetHashCode.
    // Do not remove as the compiler produces a warning if it doesn't exist.
    public override int GetHashCode()
    {
      // Hash from the handle contents, matching Equals; default hash when there is no handle.
      SecHandle SH = this.SecurityHandle;
      if ((object)SH == null)
      {
        return base.GetHashCode();
      }
      return SH.dwLower.GetHashCode() ^ SH.dwUpper.GetHashCode();
    }

    public void SetOptions(int authMech, bool credHandleNotSupplied, bool useLocalCredentials, bool useSpecificCredentials, int autoOption, string principal, string options, System.IntPtr credentialContext)
    {
      authMechanism = authMech;
      credHandleNotSupplied_ = credHandleNotSupplied;
      useLocalCredentials_ = useLocalCredentials;
      useSpecificCredentials_ = useSpecificCredentials;
      autoOption_ = autoOption;
      principal_ = principal;
      options_ = options;
      userCtx_ = credentialContext;
    }
    /// <summary>
    /// True only when every value equals what SetOptions last stored, so a cached credential is
    /// reused just for identical requests.
    /// </summary>
    public bool MatchesOptions(int authMech, bool credHandleNotSupplied, bool useLocalCredentials, bool useSpecificCredentials, int autoOption, string principal, string options, System.IntPtr credentialContext)
    {
      bool eq_authMech = authMechanism == authMech;
      bool eq_noCredSup = credHandleNotSupplied_ == credHandleNotSupplied;
      bool eq_useLocCred = useLocalCredentials_ == useLocalCredentials;
      bool eq_useSpecCred = useSpecificCredentials_ == useSpecificCredentials;
      bool eq_autOption = autoOption_ == autoOption;
      // Null matches only null; string comparison is ordinal and case-sensitive.
      bool eq_principal = (principal_ == null && principal == null) ||
                          (principal_ != null && principal_.Equals(principal));
      bool eq_options = (options_ == null && options == null) ||
                        (options_ != null && options_.Equals(options));
      // Compares the context pointer by address only, not what it points to.
      bool eq_userCtx = userCtx_ == credentialContext;
      bool all = eq_authMech && eq_noCredSup && eq_useLocCred &&
                 eq_useSpecCred && eq_autOption && eq_principal &&
                 eq_options && eq_userCtx;
      return all;
    }
  }
}
