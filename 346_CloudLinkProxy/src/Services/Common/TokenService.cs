/*
 * Holds tokens in memory: per-device tokens in a concurrent dictionary keyed by DeviceId, plus one
 * Dralelio and one Cloudlink client token, each read and written under its own lock. HttpService
 * reads these when adding headers and reads them again after a refresh.
 */
namespace CloudLinkProxy.Services.Common
{
	using System;
	using System.Collections.Concurrent;
	using System.Linq;
	using CloudLinkProxy.Models;
	using jaltaRen.Framework.Common.Logging;

	public class TokenService : ITokenService
	{
		private readonly ConcurrentDictionary<Guid, ProxyToken> mTokenDictionary;
		private ProxyToken                              mDralelioClientToken;
		private ProxyToken                              mCloudlinkClientToken;

		/// <summary>
		/// Separate locks, so reading one client token never waits on a write to the other; each
		/// lock guards only the reference, not the token object.
		/// </summary>
		private readonly object draleLioTokenLock = new object();
		private readonly object mCloudTokenLock = new object();

		public TokenService()
		{
			mTokenDictionary = new ConcurrentDictionary<Guid, ProxyToken>();
		}
		
		public ProxyToken DralelioClientToken
		{
			get
			{
				lock (draleLioTokenLock)
				{
					return mDralelioClientToken;
				}
			}
			set
			{
				lock (draleLioTokenLock)
				{
					mDralelioClientToken = value;
				}
			}
		}

		public ProxyToken CloudlinkClientToken
		{
			get
			{
				lock (mCloudTokenLock)
				{
					return mCloudlinkClientToken;
				}
			}
			set
			{
				lock (mCloudTokenLock)
				{
					mCloudlinkClientToken = value;
				}
			}
		}

		/// <summary>
		/// Linear scan over all stored tokens, comparing AccessToken exactly. If two devices hold
		/// the same access token, whichever the enumeration meets first is returned.
		/// </summary>
		public ProxyToken GetToken(string token)
		{
			if (mTokenDictionary.Any(d => d.Value.Token.AccessToken == token) == false)
			{
				return null;
			}

			return mTokenDictionary.FirstOrDefault(d => d.Value.Token.AccessToken == token).Value;
		}

		public ProxyToken GetToken(Guid deviceId)
		{
			if(mTokenDictionary.TryGetValue(deviceId, out var result) == false)
			{
				return null;
			}
			
			return result;
		}

		public void InsertUpdateToken(ProxyToken token)
		{
			// One entry per device; a second insert with the same DeviceId replaces the earlier
			// token.
			mTokenDictionary.AddOrUpdate(token.DeviceId, token, (k,v) => token);
		}

		public void DeleteToken(Guid deviceId)
		{
			if (mTokenDictionary.ContainsKey(deviceId))
			{
				mTokenDictionary.TryRemove(deviceId, out ProxyToken _);
			}
		}

		public void DeleteTokens()
		{
			Logger.Log(this, Level.Warning, "Clearing Token Cache.");
			mTokenDictionary.Clear();

			// Client tokens are cleared too, so the next Dralelio request dereferences a null token
			// until one is obtained again.
			DralelioClientToken = null;
			CloudlinkClientToken = null;
		}
	}
}
