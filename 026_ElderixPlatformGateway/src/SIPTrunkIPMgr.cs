using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common.Media;
using Polly;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// Keeps, per media server ID, the trunk addresses in configured order with each one's last
    /// failure time, and hands them out in turn.
    /// </summary>
    public static class SIPTrunkIPMgr
    {
        /// <summary>
        /// One cursor is shared by every media server, so picking for one server moves the turn for
        /// all. It is reset to 0 only when it runs past the end of the list being read.
        /// </summary>
        private static int mSipTrunkIPIndex = 0;
        private static ConcurrentDictionary<Guid, List<SIPTrunk>> mSipTrunkIPs = new ConcurrentDictionary<Guid, List<SIPTrunk>>();

        /// <summary>
        /// Loads every SIP media server from configuration. A server ID that is already present is
        /// left as it was, because TryAdd does not overwrite. Any failure is logged and swallowed,
        /// so the map may end up partly filled.
        /// </summary>
        public static void InitSipTrunkIPs(IConfigProvider configProvider)
        {
            try
            {
                var sipMediaServers = configProvider.SIPMediaServers.Query(md => md.OfType<SIPMediaServer>());

                if (sipMediaServers != null)
                {
                    foreach (var mediaServer in sipMediaServers.ToList())
                    {
                        List<SIPTrunk> lIPAddrs = new List<SIPTrunk>();
                        string[] arrIPs = mediaServer.IPAddress.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var ipAddress in arrIPs)
                        {
                            var exists = lIPAddrs.FirstOrDefault(item => item.IPAddress == ipAddress);
                            if (exists == null)
                            {
                                // DateTime.MinValue means "never failed", so the 15 second skip in
                                // the selector never applies to a fresh entry.
                                lIPAddrs.Add(new SIPTrunk(ipAddress, DateTime.MinValue));
                            }
                        }

                        if (mSipTrunkIPs.TryAdd(mediaServer.ID, lIPAddrs))
                        {
                            Logger.Log(Level.Info, $"SIPTrunkIPMgr - InitSipTrunkIPs - Successfully added IPAddresses [{mediaServer.IPAddress}] for" +
                                                   $" - Media [{mediaServer.Name},{mediaServer.ID}]");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Returns a trunk address for the media server, or an empty string when the ID is unknown
        /// or every attempt throws. With N addresses there are at most N tries: one call plus N-1
        /// retries.
        /// </summary>
        public static string GetSipTrunkIP(Guid mediaId)
        {
            int maxRetryCount = 0;
            string cIsLastRetry = "IsLastRetry";
            string selectedTrunkIP = string.Empty;
            List<SIPTrunk> IPAdrList;

            if (mSipTrunkIPs.TryGetValue(mediaId, out IPAdrList))
            {
                // A count of N-1 retries lets each address in the list be looked at once. With a
                // single address the count is 0 and the else branch takes it directly.
                maxRetryCount = GetRetryCount(mediaId);

                if (maxRetryCount > 0)
                {
                    var policy = Policy.Handle<Exception>(ex => ex is SIPTrunkSelectionException)
                                       .WaitAndRetry(maxRetryCount, retryAttempt => TimeSpan.FromMilliseconds(1),
                                       (exception, timeSpan, retryCount, context) =>
                                       {
                                           // This callback runs before the next attempt. Marking
                                           // the final retry here makes that attempt take whatever
                                           // address is current, even one that failed recently.
                                           // For example, with 3 addresses the third attempt
                                           // cannot be skipped.
                                           if (retryCount == maxRetryCount && !context.ContainsKey(cIsLastRetry))
                                           {
                                               context.Add(cIsLastRetry, true);
                                           }

                                           Logger.Log(Level.Warn, $"SIPTrunkIPMgr - GetSipTrunkIP - Polly RetryCount: [{retryCount}] of [{maxRetryCount}] - {exception.Message}");
                                       });

                    #pragma warning disable S108
                    try
                    {
                        policy.Execute(context =>
                        {
                            bool isLastRetry = false;
                            if (context.ContainsKey(cIsLastRetry))
                            {
                                isLastRetry = true;
                            }

                            selectedTrunkIP = GetSipTrunkIP(mediaId,isLastRetry);
                        }, new Context("Called from Main"));
                    }
                    catch(Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
                else
                {
                    // With one address (or none) there is nothing to rotate to, so the skip check
                    // is bypassed.
                    selectedTrunkIP = GetSipTrunkIP(mediaId, true);
                }
            }
            return selectedTrunkIP;
        }

        /// <summary>
        /// Takes the address at the shared cursor and advances the cursor. Unless this is the last
        /// try, an address that failed 15 seconds ago or less is skipped by throwing, and the retry
        /// policy treats that as "try the next one".
        /// </summary>
        static string GetSipTrunkIP(Guid mediaId, bool isLastRetry)
        {
            string selectedTrunkIP = string.Empty;
            List<SIPTrunk> IPAdrList;

            if (mSipTrunkIPs.TryGetValue(mediaId, out IPAdrList))
            {
                // The cursor may point past this list, either because another server's list is
                // shorter or because the list shrank on update, so it wraps to 0 here.
                if (mSipTrunkIPIndex >= IPAdrList.Count)
                {
                    mSipTrunkIPIndex = 0;
                }
                // An empty list throws here, because index 0 is out of range. The caller's
                // try/catch logs it and returns an empty string.
                var sipTrunkDetails = IPAdrList.ElementAt(mSipTrunkIPIndex);

                if (!isLastRetry && sipTrunkDetails != null)
                {
                    if ((DateTime.Now - sipTrunkDetails.LastFailureTime).TotalSeconds <= 15)
                    {
                        // The cursor is advanced before throwing so that the retry looks at the
                        // next address rather than the same one.
                        mSipTrunkIPIndex++;
                        throw new SIPTrunkSelectionException($"Skipping SIP Trunk IP: [{sipTrunkDetails.IPAddress}] - LastFailureTime at: [{sipTrunkDetails.LastFailureTime.ToString()}]");
                    }
                }
                if (sipTrunkDetails != null)
                {
                    selectedTrunkIP = sipTrunkDetails.IPAddress;
                    mSipTrunkIPIndex++;
                }
            }

            return selectedTrunkIP;
        }

        /// <summary>Every trunk address of the media server, in the order its IPAddress lists them; none for a server not loaded.</summary>
        public static List<string> GetAllIPsForMediaServer(Guid mediaId)
        {
            List<SIPTrunk> trunks;
            return mSipTrunkIPs.TryGetValue(mediaId, out trunks)
                ? trunks.Select(t => t.IPAddress).ToList()
                : new List<string>();
        }

        public static int GetRetryCount(Guid mediaId)
        {
            int retryCount = 0;
            try
            {
                List<SIPTrunk> IPAdrList;

                if (mSipTrunkIPs.TryGetValue(mediaId, out IPAdrList))
                {
                    // The result is one less than the number of addresses. It is 0 for a single
                    // address and -1 for an empty list, which the caller treats as "no retries".
                    retryCount = IPAdrList.Count() - 1;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retryCount;
        }

        /// <summary>
        /// Rebuilds the address list from the new setting. The failure time of any address that
        /// still appears is kept, and new addresses start at MinValue. An unknown ID throws
        /// KeyNotFoundException from the indexer, and that is logged.
        /// </summary>
        public static void UpdateSipTrunkIPs(SIPMediaServer ms)
        {
            try
            {
                Logger.Log(Level.Info, "SIPTrunkIPMgr - Updating IPAddresses for MediaID =[" + ms.Name + "," + ms.ID.ToString() + "] - Updated IPAddresses =" + ms.IPAddress);
                List<SIPTrunk> lIPAddrs = new List<SIPTrunk>();
                List<string> sipTrunks = Freeswitch.FreeswitchPlatform.SplitMediaServers(ms.IPAddress);
                var trunkdetails = mSipTrunkIPs[ms.ID];

                if (trunkdetails != null)
                {
                    foreach (var ip in sipTrunks)
                    {
                        var exists = trunkdetails.FirstOrDefault(item => item.IPAddress == ip);
                        if (exists != null)
                        {
                            lIPAddrs.Add(new SIPTrunk(ip, exists.LastFailureTime));
                        }
                        else
                        {
                            lIPAddrs.Add(new SIPTrunk(ip, DateTime.MinValue));
                        }
                    }
                }

                // The replace only happens if the stored list is still the same instance read
                // here. If another writer swapped it in between, this update is silently dropped.
                mSipTrunkIPs.TryUpdate(ms.ID, lIPAddrs, mSipTrunkIPs[ms.ID]);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Same parsing as at start-up. A server ID that already exists is left unchanged.
        /// </summary>
        public static void AddMediaServer(SIPMediaServer ms)
        {
            try
            {
                List<SIPTrunk> lIPAddrs = new List<SIPTrunk>();
                string[] arrIPs = ms.IPAddress.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var ipAddress in arrIPs)
                {
                    var exists = lIPAddrs.FirstOrDefault(item => item.IPAddress == ipAddress);
                    if (exists == null)
                    {
                        lIPAddrs.Add(new SIPTrunk(ipAddress, DateTime.MinValue));
                    }
                }

                if (mSipTrunkIPs.TryAdd(ms.ID, lIPAddrs))
                {
                    Logger.Log(Level.Info, "SIPTrunkIPMgr - Successfully Added MediaID =[" + ms.Name + "," + ms.ID.ToString() + "] with SIP IPAddresses =" + ms.IPAddress);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public static void RemoveMediaServer(SIPMediaServer ms)
        {
            try
            {
                List<SIPTrunk> lIPAddrs;
                if (mSipTrunkIPs.TryRemove(ms.ID, out lIPAddrs))
                {
                    Logger.Log(Level.Info, "SIPTrunkIPMgr - Successfully Removed Media =[" + ms.Name + "," + ms.ID.ToString() + "] with SIP IPAddresses =" + ms.IPAddress);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// The exception, or its inner exception, must be a
        /// MediaProviderInvalidDestinationException. Any other type makes the cast throw, and that
        /// is only logged. Only the first dotted-quad found in the destination is matched against
        /// the stored addresses.
        /// </summary>
        public static void UpdateLastFailureTime(Guid mediaId, Exception exception)
        {
            try
            {
                string destination = ((exception.InnerException != null) ? ((MediaProviderInvalidDestinationException)exception.InnerException).Destination
                                                                         : ((MediaProviderInvalidDestinationException)exception).Destination);
                if (destination != string.Empty)
                {
                    Regex r = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");
                    var MatchResult = r.Matches(destination);
                    if (MatchResult != null && MatchResult.Count > 0)
                    {
                        Logger.Log(Level.Info, "SIPTrunkIPMgr - Updating Failure Time for SIP Trunk =" + MatchResult[0] + " - MediaID =" + mediaId.ToString());

                        if (mSipTrunkIPs[mediaId] != null)
                        {
                            var exists = mSipTrunkIPs[mediaId].FirstOrDefault(item => item.IPAddress == MatchResult[0].ToString());
                            if (exists != null)
                            {
                                // The entry object is changed in place, so the selector sees the
                                // new time on its next look at this address.
                                exists.LastFailureTime = DateTime.Now;
                                Logger.Log(Level.Info, "SIPTrunkIPMgr - Updated Failure Time for SIP Trunk =" + MatchResult[0] +
                                                       " - MediaID =" + mediaId.ToString() + " - LastFailureTime =" + exists.LastFailureTime.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }
}
