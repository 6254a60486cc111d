using System;
using nsoftware.Sys.Internal.Public;

namespace SchannelInterop
{
	/// <summary>
	/// Manages an SSPI security context (Kerberos by default) used to
	/// authenticate to a server.
	/// </summary>
	internal sealed class SecurityClient : SecurityContextBase
	{
		/// <summary>
		/// Asks DsGetDcName for DNS-style names in the returned DOMAIN_CONTROLLER_INFO rather than
		/// flat NetBIOS names.
		/// </summary>
		private const uint DS_RETURN_DNS_NAME = 0x40000000;
		/// <summary>
		/// Attribute id passed to QueryContextAttributes by QueryUserName; the result is read
		/// through ContextSizesBuffer.
		/// </summary>
		private const uint SECPKG_ATTR_NAMES = 1;
		/// <summary>
		/// Attribute id used by QueryNativeUserName; both returned name pointers are freed with
		/// FreeContextBuffer.
		/// </summary>
		private const uint SECPKG_ATTR_NATIVE_NAMES = 13;
		private const uint SECBUFFER_VERSION = 0;
		private const uint SECBUFFER_DATA = 1;
		private const uint SECBUFFER_TOKEN = 2;
		private const int SEC_E_OK = 0;
		/// <summary>
		/// Fixed size of the output buffer for a signature; MakeSignature copies only the length
		/// SSPI reports back.
		/// </summary>
		private const int IO_BUFFER_SIZE = 16384;

		[System.Runtime.InteropServices.DllImport("Netapi32.dll", EntryPoint = "DsGetDcName", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern uint DsGetDcName(string computerName, string domainName, System.IntPtr domainGuid, string siteName, uint flags, out System.IntPtr domainControllerInfo);

		[System.Runtime.InteropServices.DllImport("Netapi32.dll", EntryPoint = "NetApiBufferFree", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern int NetApiBufferFree(System.IntPtr buffer);

		/// <summary>
		/// Returns whether the component is using Kerberos.
		/// </summary>
		/// <returns> True if the security package is Kerberos, otherwise false.
		/// </returns>
		public bool IsKerberos()
		{
			// Exact, case-sensitive match, so "kerberos" or "Negotiate" count as not Kerberos.
			bool a = packageName == "Kerberos";

			return a;
		}

		/// <summary>
		/// Sets the SSPI security package (for example Kerberos, NTLM or Negotiate)
		/// used when authenticating to the server.
		/// </summary>
		/// <param name="authScheme">The name of the security package.</param>
		public void SetPackageName(string authScheme)
		{
			packageName = authScheme;
		}

		/// <summary>
		/// Sets whether credentials cached across calls are reused.
		/// </summary>
		/// <param name="UseCachedKerberosTickets">Set to True to reuse cached credentials.</param>
		public static void SetCacheDisabled(bool UseCachedKerberosTickets)
		{
			// Despite the method name, passing true turns cache reuse on; Connect consults the
			// cache only when this is true.
			useCachedContexts = UseCachedKerberosTickets;
		}

		/// <summary>
		/// Returns whether credentials cached across calls are reused.
		/// </summary>
		/// <returns>Whether cached credentials are reused.</returns>
		public static bool IsCacheDisabled()
		{
			bool a = useCachedContexts;

			return a;
		}

		/// <summary>
		/// Removes cached credentials that are not in use, expired or not.  Note that
		/// the cache is shared by all components in the same process.
		/// </summary>
		public static void PurgeContextCache()
		{
			// Shared static cache, so this affects every SecurityClient in the process.
			contextCache.RemoveExpired();
		}

		/// <summary>
		/// Returns the maximum number of seconds a negotiate ticket should be
		/// used when it is cached.
		/// </summary>
		public static int GetCacheLifetime()
		{
			int a = cacheLifetimeSeconds;

			return a;
		}

		/// <summary>
		/// Sets the maximum number of seconds a negotiate ticket should be
		/// used when it is cached.
		/// </summary>
		public static void SetCacheLifetime(int TtlSeconds)
		{
			// No range check; the value is stored as given.
			cacheLifetimeSeconds = TtlSeconds;
		}

		private nsoftware.Sys.Internal.Public.SecHandle credentialsHandle = null;
		private nsoftware.Sys.Internal.Public.SecHandle contextHandle = null;
		private string targetName = null;
		private string userName = null;
		private string password = null;
		private string domain = null;

		//a cache credintial (if we are sharing credintials across requests).
		private CachedContext cachedContext = null;

		/// <summary>
		/// Default package; SetPackageName must be called before Connect to take effect.
		/// </summary>
		private string packageName = "Kerberos";

		public SecurityClient()
		{
		}


		/// <summary>
		/// Gets rid of us
		/// </summary>
		public override void Dispose()
		{
			// A cached context owns the credentials handle, so it is released by reference count
			// instead of freed here.
			bool a = cachedContext == null;
			if (!a)
			{
				//we don't actually use this handle in this scenario
				a = contextHandle == null;
				if (!a)
				{
					// The placeholder context handle created in Connect is still deleted so it
					// does not leak.
					nsoftware.Sys.Internal.Public.SecurityBase.DeleteSecurityContext(contextHandle);
					contextHandle = null;
				}

				cachedContext.Release();
				cachedContext = null;
				// Only the reference is dropped; the cache frees the handle later in
				// RemoveExpired.
				credentialsHandle = null;
			}
			else
			{
				// No cache entry is held, so both handles belong to this instance and are released
				// together.
				SecurityContextBase.g(ref credentialsHandle, ref contextHandle);
			}
		}


		/// <summary>
		/// Sets the credentials used to obtain a security context
		/// </summary>
		public void SetCredentials(string user, string domainName, string pass)
		{
			userName = user;
			password = pass;
			domain = domainName;
		}


		/// <summary>
		/// Initializes the security context
		/// </summary>
		public void Connect(string server, bool serverVerify)
		{
			targetName = server;
			bool hasCred = false;

			//If we are sharing credintials between calls we want to use the cached credintial
			//instead of acquiring a new one.
			bool a = !(credentialsHandle == null);
			if (!a)
			{
				// Cache lookup happens only when no handle is held yet and reuse is turned on.
				a = !SecurityClient.IsCacheDisabled();
				if (!a)
				{
					//see if we have a copy available to use

					lock (SecurityClient.contextCache)
					{
						cachedContext = SecurityClient.contextCache.FindContext(userName, domain, targetName);
						a = cachedContext == null;
						if (!a)
						{
							//we have a copy... increase the reference count so it isn't destroyed
							//out from under us
							cachedContext.AddRef();
						}
					}
					if (!a)
					{

						// Shared handle; it must not be freed by this instance, see Dispose.
						credentialsHandle = cachedContext.GetCredentials();

						//contextHandle is not used because we already have a security context from the
						//first call.  It is assigned to avoid conflicts with other parts of the code
						//which assume this isn't null.
						contextHandle = new nsoftware.Sys.Internal.Public.SecHandle();

						hasCred = true;
					}
				}
			}

			// Acquire a fresh context only when neither the cache nor an earlier call supplied
			// handles.
			a = hasCred || (credentialsHandle != null && contextHandle != null);
			if (!a)
			{
				SecurityContextBase.c(server, packageName, userName, domain, password, serverVerify, ref credentialsHandle, ref contextHandle);
			}
		}

		/// <summary>
		/// Returns the user name associated with the server security context
		/// </summary>
		public string GetUserName()
		{
			string a;

			// Returns an empty string rather than throwing before Connect.
			bool p = !(contextHandle == null);
			if (!p)
			{
				a = "";
			}
			else
			{
				// Kerberos reads the native names attribute; every other package reads the plain
				// names attribute.
				p = !this.IsKerberos();
				if (!p)
				{
					a = this.QueryNativeUserName();
				}
				else
				{
					a = this.QueryUserName();
				}
			}

			return a;
		}

		public System.IntPtr GetSecurityToken()
		{
			System.IntPtr a;

			// Zero means no token; a caller may pass it to ReleaseToken safely since zero is
			// ignored there.
			bool @do = !(contextHandle == null);
			if (!@do)
			{
				return System.IntPtr.Zero;
			}

			a = System.IntPtr.Zero;

			//call the security APi to query

			int p = nsoftware.Sys.Internal.Public.SecurityBase.QuerySecurityContextToken(contextHandle, out a);
			@do = p == 0;
			if (!@do)
			{
				string @as = string.Format("Error consuming security token ({0:X8}): {1}", p, ErrorMessages.y());

				throw new System.SystemException(@as);
			}

			// The caller owns the returned token and must hand it to ReleaseToken.
			return a;
		}

		public void ReleaseToken(System.IntPtr token)
		{
			bool a = !(token == System.IntPtr.Zero);
			if (!a)
			{
				return;
			}

			nsoftware.Sys.Internal.Public.SecurityBase.CloseHandle(token);
		}

		/// <summary>
		/// Generates a security continuation token
		/// </summary>
		public bool NegotiateToken(string server, bool completed, bool serverVerify, byte[] input, out byte[] output)
		{
			output = null;
			bool a;

			// Connects on demand, so the first call may acquire credentials before producing a
			// token.
			bool p = (credentialsHandle != null && contextHandle != null);
			if (!p)
			{
				this.Connect(server, serverVerify);
			}

			a = this.c(packageName, server, completed, input, serverVerify, ref credentialsHandle, ref contextHandle, out output);

			return a;
		}

		/// <summary>
		/// Signs the data using the open security context, returning the signature in a new array (no signing directly on input)
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public byte[] SignData(byte[] data)
		{
			// Sequence number is always 0 here; VerifyData must use the same value.
			byte[] a = this.MakeSignature(data, 0);
			return a;
		}

		/// <summary>
		/// Verifies the data's signature using the open security context
		/// </summary>
		public void VerifyData(byte[] data, byte[] signature)
		{
			this.VerifySignature(data, 0, signature);
		}

		/// <summary>
		/// Returns the domain controller information for the specified domain name.  If the
		/// lookup fails, the domain of the local computer is queried instead.
		/// </summary>
		/// <param name="DomainName"></param>
		/// <returns></returns>
		public string LookupDomainController(string DomainName)
		{
			System.IntPtr a = System.IntPtr.Zero;

			uint p;
			bool ep;
			System.IntPtr by;
			string @do;
			try
			{
				//call the api
				p = SecurityClient.DsGetDcName(null, DomainName, System.IntPtr.Zero, null, DS_RETURN_DNS_NAME, out a);
				ep = p == 0;
				if (!ep)
				{
					p = SecurityClient.DsGetDcName(null, null, System.IntPtr.Zero, null, DS_RETURN_DNS_NAME, out a);
				}
				ep = p == 0;
				if (!ep)
				{
					// Reports the error code of the second attempt only.
					string @as = string.Format("Could not query for the Domain Controller information ({0:X8}): {1}", p, ErrorMessages.W((int)p));

					throw new System.SystemException(@as);
				}

				by = a;
				DomainControllerInfo fc = (DomainControllerInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(by, typeof(DomainControllerInfo));
				@do = fc.j;
			}
			finally
			{
				// The buffer allocated by Netapi32 is freed even when marshaling or the lookup
				// throws.
				ep = !(a != System.IntPtr.Zero);
				if (!ep)
				{
					SecurityClient.NetApiBufferFree(a);
				}
			}

			return @do;

		}

		/// <summary>
		/// Signs the data using the open context.
		/// </summary>
		internal unsafe byte[] MakeSignature(byte[] data, uint messageSequenceNumber)
		{
			SecBufferDesc a = new SecBufferDesc();
			SecBuffer[] p = new SecBuffer[2];

			byte[] @as = null;
			// Signatures larger than this buffer cannot be returned.
			byte[] by = new byte[IO_BUFFER_SIZE];     //the signed data will go into here.

			fixed (SecBuffer* @do = p) 
			{
				fixed (byte* ep = data)
				{
					fixed (byte* fc = by)
					{
						p[0] =new SecBuffer();
						p[0].pvBuffer = ep;
						// Data and token buffers are pinned by the fixed blocks, so SSPI pointers
						// stay valid during the call.
						p[0].cbBuffer = data.Length;
						p[0].BufferType = SECBUFFER_DATA;

						p[1] = new SecBuffer();
						p[1].pvBuffer = fc;
						p[1].cbBuffer = by.Length;
						p[1].BufferType = SECBUFFER_TOKEN;

						a.cBuffers = 2;
						a.pBuffers = @do;
						a.ulVersion = SECBUFFER_VERSION;


						int fd = SecurityBase.MakeSignature(contextHandle, 0, &a, messageSequenceNumber);

						// Any non-negative status, including informational ones, counts as
						// success.
						bool fg = fd >= SEC_E_OK;
						if (!fg)
						{
							string fe = string.Format("Error Signing Data ({0:X8}): {1}", fd, ErrorMessages.y());

							throw new System.SystemException(fe);
						}

						// SSPI rewrites cbBuffer to the actual signature length; for example a
						// 16-byte signature yields a 16-byte array out of the 16384-byte buffer.
						@as = new byte[p[1].cbBuffer];
						System.Array.Copy(by, 0, @as, 0, @as.Length);
					}
				}

				return @as;
			}
		}

		/// <summary>
		/// Verifies the signature on the data
		/// </summary>
		internal unsafe void VerifySignature(byte[] data, uint messageSequenceNumber, byte[] signature)
		{
			SecBufferDesc a = new SecBufferDesc();
			SecBuffer[] p = new SecBuffer[2];

			fixed (SecBuffer* @as = p) 
			{
				// Pinning an empty data or signature array gives a null pointer, and the length
				// passed is then 0.
				fixed (byte* by = data, @do = signature)
				{
					p[0] = new SecBuffer();
					p[0].pvBuffer = by;
					p[0].cbBuffer = data.Length;
					p[0].BufferType = SECBUFFER_DATA;

					p[1] = new SecBuffer();
					p[1].pvBuffer = @do;
					p[1].cbBuffer = signature.Length;
					p[1].BufferType = SECBUFFER_TOKEN;

					a.cBuffers = 2;
					a.pBuffers = @as;
					a.ulVersion = SECBUFFER_VERSION;

					uint ep = 0;
					int fc = SecurityBase.VerifySignature(contextHandle, &a, messageSequenceNumber, ref ep);

					// Any negative status, such as a bad signature, is thrown as SystemException.
					bool fg = fc >= SEC_E_OK;
					if (!fg)
					{
						string fd = string.Format("Error Verifying Signature ({0:X8}): {1}", fc, ErrorMessages.y());

						throw new System.SystemException(fd);
					}
				}
			}
		}

		private unsafe int QueryAttribute(SecHandle securityContext, uint attribute, ref ContextNamesBuffer value)
		{
			fixed (ContextNamesBuffer* a = &value) 
			{
				int p = nsoftware.Sys.Internal.Public.SecurityBase.QueryContextAttributes(securityContext, attribute, a);
				return p;
			}
		}

		private unsafe int QueryAttribute(SecHandle securityContext, uint attribute, ref ContextSizesBuffer value)
		{
			fixed (ContextSizesBuffer* a = &value) 
			{
				int p = nsoftware.Sys.Internal.Public.SecurityBase.QueryContextAttributes(securityContext, attribute, a);
				return p;
			}
		}


		/// <summary>
		/// Queries for the native authenticated name assocaiated with the security context
		/// </summary>
		private unsafe string QueryNativeUserName()
		{
			ContextNamesBuffer a;
			a = new ContextNamesBuffer();

			int p = this.QueryAttribute(contextHandle, SECPKG_ATTR_NATIVE_NAMES, ref a);
			bool @do = p == 0;
			if (!@do)
			{
				string @as = string.Format("Could not query for authenticated user name ({0:X8}): {1}", p, ErrorMessages.W(p));

				throw new System.SystemException(@as);
			}

			string by;
			try
			{
				// A zero name pointer falls through to return an empty string.
				@do = !(a.c != System.IntPtr.Zero);
				if (!@do)
				{
					by = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(a.c);
					return by;
				}
			}
			finally
			{
				// The finally block runs after the name string has been copied, so freeing here
				// does not affect the returned value.
				@do = !(a.c != System.IntPtr.Zero);
				if (!@do)
				{
					nsoftware.Sys.Internal.Public.SecurityBase.FreeContextBuffer(a.c.ToPointer());
				}

				@do = !(a.g != System.IntPtr.Zero);
				if (!@do)
				{
					nsoftware.Sys.Internal.Public.SecurityBase.FreeContextBuffer(a.g.ToPointer());
				}
			}

			by = "";
			return by;
		}


		/// <summary>
		/// Queries for the user name associated with the security context (not kerberos).
		/// </summary>
		private unsafe string QueryUserName()
		{
			ContextSizesBuffer a;
			a = new ContextSizesBuffer();

			int p = this.QueryAttribute(contextHandle, SECPKG_ATTR_NAMES, ref a);
			bool @do = p == 0;
			if (!@do)
			{
				string @as = string.Format("Could not query for authenticated user name ({0:X8}): {1}", p, ErrorMessages.W(p));

				throw new System.SystemException(@as);
			}

			string by;
			try
			{
				// A zero name pointer falls through to return an empty string.
				@do = !(a.c != System.IntPtr.Zero);
				if (!@do)
				{
					by = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(a.c);
					return by;
				}
			}
			finally
			{
				@do = !(a.c != System.IntPtr.Zero);
				if (!@do)
				{
					nsoftware.Sys.Internal.Public.SecurityBase.FreeContextBuffer(a.c.ToPointer());
				}
			}

			by = "";
			return by;

		}

		//if we are reusing cached credentials
		static bool useCachedContexts = false;

		static ContextCache contextCache = new ContextCache();

		//the time to live for a negotiate ticket (if cached for cross calls)
		static int cacheLifetimeSeconds = 3600;

	}

	/// <summary>
	/// Process-wide list of shared credentials, guarded by locking on this instance.
	/// </summary>
	internal sealed class ContextCache
	{
		/// <summary>
		/// Returns a credential from the cache if an appropriate one exists, otherwise returns null.
		/// </summary>
		public CachedContext FindContext(string userName, string domain, string targetName)
		{
			string a = CachedContext.BuildKey(userName, domain, targetName);

			CachedContext p;
			ContextCache by;
			lock (by = this)
			{
				foreach (object @do in contexts)
				{
					p = (CachedContext)@do;
					// Keys prefix user and domain with their lengths, so dashes inside names cannot
					// make two different users share a key.
					bool ep = ((a == p.GetKey()) && p.IsValid());  //if user, domain and target are the same and it isn't expired then we have a hit
					if (ep)
					{
						return p;  //RESULT
					}
				}
			}

			return null;  //RESULT
		}


		/// <summary>
		/// Removes credentials that are no longer in use, expired or not
		/// </summary>
		public void RemoveExpired()
		{
			int a;
			CachedContext p;
			ContextCache @as;

			lock (@as = this)
			{
				// Iterates backwards so RemoveAt does not shift entries that are still to be
				// checked.
				for (a = contexts.Count - 1; a >= 0; a--)
				{
					p = (CachedContext)(contexts[a]);

					// Entries that have no references are removed; an entry still in use is kept,
					// even when expired.
					bool by = p.IsInUse();
					if (!by)
					{
						contexts.RemoveAt(a);
						// Removed from the list first, so FindContext can no longer return the
						// entry being freed.
						p.FreeCredentials();
					}
				}
			}
		}

		private System.Collections.ArrayList contexts = new System.Collections.ArrayList();

	}

	/// <summary>
	/// A cached credentials handle with a reference count and an expiry time
	/// </summary>
	internal sealed class CachedContext
	{
		private string key;	//the cache key of the credential
		private nsoftware.Sys.Internal.Public.SecHandle credentials =null;	//the credintial handle
		private int refCount;				//reference count

		private bool expiryEnabled;			//ttl enabled
		private System.DateTime expiresOn;		//expires on this date

		private object syncRoot = new object();	//synchronization object

		/// <summary>
		/// Returns the generated name for us
		/// </summary>
		/// <returns></returns>
		public string GetKey()
		{
			string a = key;

			return a;
		}

		/// <summary>
		/// Returns the SecHandleCredentials
		/// </summary>
		/// <returns></returns>
		public SecHandle GetCredentials()
		{
			SecHandle a = credentials;

			return a;
		}

		/// <summary>
		/// Increments the reference count, returning the new reference count value
		/// </summary>
		/// <returns></returns>
		public int AddRef()
		{
			int a;
			object p;
			lock (p = syncRoot)
			{
				// Returns the incremented count; for example, after two AddRef calls on a new
				// entry it returns 2.
				a = ++refCount;
			}

			return a;
		}

		/// <summary>
		/// Decrements the reference count
		/// </summary>
		/// <returns></returns>
		public void Release()
		{
			object a;
			lock (a = syncRoot)
			{
				// No lower bound; extra Release calls can drive the count below zero.
				--refCount;
			}
			return;
		}

		/// <summary>
		/// Returns whether the credential is in use
		/// </summary>
		/// <returns></returns>
		public bool IsInUse()
		{
			bool a;
			object p;
			lock (p = syncRoot)
			{
				a = (refCount > 0);
			}
			return a;
		}

		/// <summary>
		/// Returns whether the credential is still valid
		/// </summary>
		/// <returns></returns>
		public bool IsValid()
		{
			bool a;
			object p;
			lock (p = syncRoot)
			{
				// With expiry disabled an entry is never valid, so FindContext never returns it.
				a = (expiryEnabled && (expiresOn > System.DateTime.Now));
			}
			return a;
		}

		public static string BuildKey(string userName, string domain, string targetName)
		{
			string a = string.Format("{0}:{1}-{2}:{3}-{4}", (userName ?? "").Length, userName, (domain ?? "").Length, domain, targetName );

			return a;
		}


		/// <summary>
		/// Releases the cached credential
		/// </summary>
		public void FreeCredentials()
		{
			object a;
			lock (a = syncRoot)
			{
				bool p = !(credentials == null);
				if (!p)
				{
					return;  //RESULT (indirect)
				}

				nsoftware.Sys.Internal.Public.SecurityBase.FreeCredentialsHandle(credentials);
				this.credentials = null;
				// Clearing expiry marks the entry invalid, so it can never be handed out after its
				// handle is freed.
				this.expiryEnabled = false;
			}
		}

	}
}
