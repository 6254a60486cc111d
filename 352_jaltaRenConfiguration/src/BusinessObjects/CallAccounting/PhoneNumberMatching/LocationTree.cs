/*
 * Keeps one process-wide digit tree that maps dialable prefixes to qualified location names for
 * countries, area/city codes and city exchanges. The tree comes from a gzip file in the data-set
 * cache directory, whose name a registry value records. When no such file can be read, the tree is
 * built from the region, country, area and exchange collections and written back to that cache.
 * The static constructor reads a settings value that chooses how the tree stays current: reloading
 * when new cache files appear, applying entity change events in place, or not at all. A restore
 * notification stops a running build, and a successful restore starts a fresh build on a
 * background thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Utils;
using TypeSerializer = jaltaRen.Framework.Common.SerializationServices.Serializer;
using jaltaRen.DigitTree;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching
{
	public static class LocationTree
	{
		/// <summary>
		/// Serves both as the registry value name that holds the current cache file name and as the
		/// prefix of every cache file, which is why the watcher filter is this key plus "*.zip".
		/// </summary>
		private const string cCacheKey = "LocationTree";
		public const TimeZoneRegion DEFAULT_TIME_ZONE = TimeZoneRegion.Eastern_Standard_Time;

		/// <summary>
		/// Null until a cache read or a build sets it, and shared by all callers. Only the
		/// cache-watcher reload assigns it while holding cLocker.
		/// </summary>
		private static DigitNode<string> mLocationTree;
		/// <summary>
		/// Held across each cache write and its registry update in CacheToDisk, and across the
		/// watcher's reread.
		/// </summary>
		private static readonly object cLocker = new object();
		/// <summary>
		/// Set and cleared by the restore events. BuildLocationTree checks it for each exchange and
		/// abandons the build while it is true.
		/// </summary>
		private static bool mRestoreInProgress;

		// digits, 0-9, *, #
		private static readonly Regex mDialableValidator = new Regex(@"^[#*\d]*$");

		/// <summary>
		/// Splits an entity change tag into its digit pattern (First) and name (Second), and joins
		/// them again for update logging.
		/// </summary>
		public const string TagSeparator = "|";

		/// <summary>
		/// Runs once, before the class is first used, so the update policy is fixed from then on
		/// and any setup failure is only logged.
		/// </summary>
		static LocationTree()
		{
			SetupLocationTreeUpdatePolicy();
		}

		/// <summary>
		/// Accepts only digits, * and #. The empty string also passes, because the pattern allows
		/// zero characters.
		/// </summary>
		public static bool IsValidDigitPattern(string aDialable)
		{
			return mDialableValidator.IsMatch(aDialable);
		}

		/// <summary>
		/// Prefers the cache and builds from the collections only when no cached tree can be read.
		/// Any exception is logged and swallowed, so the caller gets no failure signal and the tree
		/// may stay null.
		/// </summary>
		public static void LoadLocationTree()
		{
			try
			{
				if (!LoadCachedTree())
					BuildLocationTree();
			}
			catch (Exception lEx)
			{
				Logger.Log(Level.Error, "Error loading location tree {0}", lEx);
			}
		}

		/// <summary>
		/// Touches disk only when no tree is held yet, so an already loaded tree counts as success.
		/// </summary>
		public static bool LoadCachedTree()
		{
			if (mLocationTree == null)
				SetLocationTree(ReadFromCache());

			return (mLocationTree != null);
		}

		/// <summary>
		/// Never returns null. If no tree is held and none can be read, it returns a new empty node
		/// that is not stored, so the next call tries the cache again.
		/// </summary>
		public static DigitNode<string> GetLocationTree()
		{
			if (mLocationTree == null)
				SetLocationTree(ReadFromCache());

			return (mLocationTree != null) ? mLocationTree : new DigitNode<string>();
        }

		public static void SetLocationTree(DigitNode<string> aLocationTree)
		{
			mLocationTree = aLocationTree;
        }

		/// <summary>
		/// Works top-down: countries, then each country's areas, then each area's exchanges. Each
		/// child gets its parent set before its pattern and name are read. Returns null, leaving
		/// the held tree and the cache unchanged, if a restore begins during the exchange loop.
		/// </summary>
		public static DigitNode<string> BuildLocationTree()
		{
			Logger.Log(Level.Diagnostic, "Building location tree....");

			DigitNode<string> lLocationTree = new DigitNode<string>();
			using (new DebugStopWatch("Building location tree took", Level.Diagnostic))
			{
				// All four collections are loaded fully up front and then filtered in memory per
				// parent with FindAll.
				RegionCollection lRegions = new RegionCollection().Load();
				CountryCollection lCountries = new CountryCollection().Load();
				AreaCityCodeCollection lAreas = new AreaCityCodeCollection().Load();
				CityExchangeCollection lExchanges = new CityExchangeCollection().Load();

				int i = 0;
				foreach (Country lCountry in lCountries)
				{
					++i;
					if (Logger.ShouldLog(Level.Verbose))
						Logger.Log(Level.Verbose, "Processing country {0} ({1}/{2})", lCountry.Name, i, lCountries.Count);

					// A country whose region is not found is still inserted, only without a region
					// attached.
					Region lRegion = lRegions[lCountry.RegionRefId];
					if (lRegion != null)
						lCountry.SetRegion(lRegion);

					// Country patterns go in without the IsValidDigitPattern check that areas and
					// exchanges get.
					lLocationTree.Insert(lCountry.GetDigitPattern(), lCountry.GetQualifiedName());

					Guid lCountryId = lCountry.ID;
					foreach (var lArea in lAreas.FindAll(aArea => aArea.CountryRefId == lCountryId))
					{
						lArea.SetCountry(lCountry);

						string lDigits = lArea.GetDigitPattern();
						string lName = lArea.GetQualifiedName();
						// Exchanges are looked up by area ID only after this check, so a bad area
						// pattern drops the whole branch.
						if (!IsValidDigitPattern(lDigits))
						{
							LogBadDigitPattern(lDigits, lName, "All city exchanges under this area are being skipped.");
							continue;
						}

						lLocationTree.Insert(lDigits, lName);

						Guid lAreaId = lArea.ID;
						foreach (var lExchange in lExchanges.FindAll(aCityExchange => aCityExchange.AreaCityCodeRefId == lAreaId))
						{
							if (mRestoreInProgress)
								return null;

							lExchange.SetAreaCityCode(lArea);
							string lExchangeDigits = lExchange.GetDigitPattern();
							string lExchangeName = lExchange.GetQualifiedName();

							if (!IsValidDigitPattern(lExchangeDigits))
							{
								LogBadDigitPattern(lExchangeDigits, lExchangeName);
								continue;
							}

							lLocationTree.Insert(lExchangeDigits, lExchangeName);
						}
					}
				}
			}

			// The tree is published before the cache write, so an IOException while caching still
			// leaves it in memory.
			SetLocationTree(lLocationTree);
			CacheToDisk(lLocationTree);

			return lLocationTree;
		}

		public static string GetCachedFile()
		{
			return GetCachedFileFor((string)Cache.GetRegistryBaseKey().GetValue(cCacheKey) ?? string.Empty);
		}

		internal static void LoadLocationTreeInBackground()
		{
			LoadLocationTreeInBackground(LoadLocationTree);
		}

		/// <summary>
		/// The thread is below normal priority and does not keep the process alive. Nothing joins
		/// it or reports its outcome.
		/// </summary>
		public static void LoadLocationTreeInBackground(ThreadStart aAction)
		{
			Thread lBuilder = new Thread(aAction);
			lBuilder.IsBackground = true;
			lBuilder.Priority = ThreadPriority.BelowNormal;
			lBuilder.Name = "Location loader";

			lBuilder.Start();
		}

		private static DataSetCache Cache { get { return DataSetCache.GetInstance(); } }

		private enum UpdateType
        {
			None,
			Cache,
			Live
        }
		/// <summary>
		/// The setting must parse to an UpdateType name. An unknown name makes Enum.Parse throw
		/// inside the try; the error is logged and the policy stays None, which needs no action.
		/// </summary>
		private static void SetupLocationTreeUpdatePolicy()
        {
			var lockupType = UpdateType.None;

			try
			{
				lockupType = (UpdateType)Enum.Parse(typeof(UpdateType), jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.LocationTreeUpdates);
				switch(lockupType)
                {
					case UpdateType.Cache:
						MonitorCacheChanges();
						break;
					case UpdateType.Live:
						MonitorLiveChanges();
						break;
                }        		
			}
			catch (Exception exception)
			{
				Logger.Log(Level.Error, "Error trying to setup location tree monitoring {0}", exception);
			}
	
			Logger.Log(Level.Diagnostic, "Location tree updating set to {0}", lockupType);
		}

		private static void MonitorLiveChanges()
		{
			Logger.Log(Level.Verbose, "Starting location tree live change updater");

			// Subscribes only when this client takes remote messages; otherwise live mode does
			// nothing beyond the log line.
			if (Authentication.Instance.IsRegisteredForRemoteMessages)
			{
				RegionCollection.EntityDataChanged += NamedPatternChanged;
				CountryCollection.EntityDataChanged += NamedPatternChanged;
				AreaCityCodeCollection.EntityDataChanged += NamedPatternChanged;
				CityExchangeCollection.EntityDataChanged += NamedPatternChanged;

				RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorestarted.evt", OnRestoreStarted);
				RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorecomplete.evt", OnRestoreComplete);
			}
		}

		private static void MonitorCacheChanges()
		{
			Logger.Log(Level.Verbose, "Starting location tree cache change updater");

			// Each CacheToDisk call creates a new uniquely named file, so writes made by this
			// process also trigger a reload.
			FileSystemWatcher lWatcher = new FileSystemWatcher(Cache.GetCacheDir(), cCacheKey + "*.zip");
			lWatcher.EnableRaisingEvents = true;
			lWatcher.Created += (aSender,aArgs) =>
			{
				// Events are switched off during the reload so that files created meanwhile do not
				// start overlapping reloads. Those events are not replayed afterwards.
				lWatcher.EnableRaisingEvents = false;

				using (new DebugStopWatch("Updating location tree from cache took", true, Level.Diagnostic))
				{
					// Taken so a write in this process has pointed the registry at its new file
					// before the cache is read.
					lock (cLocker)
						SetLocationTree(ReadFromCache());
				}

				lWatcher.EnableRaisingEvents = true;
			};
			
		}

		/// <summary>
		/// Yields each parseable tag with a delete flag, which is true for any change that is not
		/// an insert or update. Changes whose tag is not a string or does not parse are skipped.
		/// The sequence is lazy, so the tags are parsed again each time it is enumerated.
		/// </summary>
		private static IEnumerable<Pair<MatchedPair<string>, bool>> GetChangedEntities(EntityDataChangedEventArgs aArgs)
		{
			foreach (EntityDataChange lEdc in aArgs.ChangeList)
			{
				MatchedPair<string> lPair;
				MatchedPair<string>.TryParse(lEdc.Tag as string, TagSeparator, out lPair);
				if (lPair == null)
					continue;

				yield return new Pair<MatchedPair<string>, bool>(lPair, !lEdc.IsInsertUpdate());
			}
		}

		private static void LogBadDigitPattern(string aDigitPattern, string aPatternName)
		{
			LogBadDigitPattern(aDigitPattern, aPatternName, string.Empty);
		}

		private static void LogBadDigitPattern(string aDigitPattern, string aPatternName, string aSupplementaryMessage)
		{
			jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "Unable to insert {0}-{1} into location tree.  {2}", aDigitPattern, aPatternName, aSupplementaryMessage);
		}

		/// <summary>
		/// Serializes the whole tree, gzip-compressed, into a file with a fresh GUID in its name,
		/// then points the registry at that file. Only IOException is caught; other failures
		/// propagate to the caller.
		/// </summary>
		private static void CacheToDisk(DigitNode<string> aLocationTree)
		{
			lock (cLocker)
			{
				string lFileName = string.Format("{0}[{1}].zip", cCacheKey, Guid.NewGuid());
				string lFullPath = GetCachedFileFor(lFileName);
				try
				{
					if (Logger.ShouldLog(Level.Verbose))
						Logger.Log(Level.Verbose, "Caching location tree to disk");

					File.WriteAllBytes(lFullPath, TypeSerializer.CompressToBytes(aLocationTree, CompressionType.GZipStream));

					UpdateCachedFile(lFileName);
				}
				catch (IOException lEx)
				{
					LogUpdateLocationTreeError("the cache file could not be written.  IO error was:  " + lEx);
				}
			}
		}

		private static string GetCachedFileFor(string aFileName)
		{
			return Path.Combine(Cache.GetCacheDir(), aFileName);
		}

		/// <summary>
		/// The old name is read before the registry is overwritten, because afterwards
		/// GetCachedFile would return the new file. A failed delete is ignored and leaves the old
		/// file on disk.
		/// </summary>
		private static void UpdateCachedFile(string aFileName)
		{
			var lOldFile = GetCachedFile();

			Cache.GetRegistryBaseKey().SetValue(cCacheKey, aFileName);

			try
			{
				if (File.Exists(lOldFile))
					File.Delete(lOldFile);	
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// Returns null when the recorded file is missing or reading it throws an IOException.
		/// Other exception types, such as a failed cast, propagate.
		/// </summary>
		private static DigitNode<string> ReadFromCache()
		{
			try
			{
				var lFile = GetCachedFile();

				if (File.Exists(lFile))
					return (DigitNode<string>) TypeSerializer.DecompressFromBytes(File.ReadAllBytes(lFile), CompressionType.GZipStream);
			}
			catch (IOException)
			{
			}

			return null;
		}

		private static void NamedPatternChanged(object aSender, EntityDataChangedEventArgs aArgs)
		{
			ActOnChangedEntities(GetChangedEntities(aArgs));
		}

		/// <summary>
		/// Edits the held tree in place, and a delete removes the whole subtree under the pattern's
		/// digits. The full cache file is rewritten once per event batch, and nothing is written
		/// when no tag parses.
		/// </summary>
		private static void ActOnChangedEntities(IEnumerable<Pair<MatchedPair<string>, bool>> aChanges)
		{
			if (aChanges.Any())
			{
				DigitNode<string> lLocationTree = GetLocationTree();
				foreach (var lChange in aChanges)
				{
					var lPattern = lChange.First;
					bool lIsDelete = lChange.Second;

					LogLocationUpdate(lPattern, lIsDelete);

					if (lIsDelete)
						lLocationTree.RemoveTree(lPattern.First);
					else
						lLocationTree.Insert(lPattern.First, lPattern.Second);
				}

				CacheToDisk(lLocationTree);
			}
		}

		private static void LogUpdateLocationTreeError(string aReason)
		{
			Logger.Log(Level.Warn, "Location matching tree will not be updated because {0}", aReason);
		}

		private static void LogLocationUpdate(MatchedPair<string> aPattern, bool aIsDelete)
		{
			Logger.Log(Level.Diagnostic, "{0} location tree:  {1}", aIsDelete ? "Removing from" : "Inserting into", aPattern.ToString(TagSeparator));
		}

		private static void OnRestoreStarted(object aSender, ReceivedEventArgs aArgs)
		{
			mRestoreInProgress = true;
		}

		/// <summary>
		/// The flag is cleared before the error check, so a failed restore stops blocking builds
		/// but does not start one. The rebuild replaces the tree and the cache without consulting
		/// the cache first.
		/// </summary>
		private static void OnRestoreComplete(object aSender, ReceivedEventArgs aArgs)
		{
			RestoreCompleteEventArgs lArgs = (RestoreCompleteEventArgs)aArgs.Message.GetObject();

			mRestoreInProgress = false;
			if (!lArgs.Response.HasErrors)
				LoadLocationTreeInBackground(() =>
				{
					try
					{
						BuildLocationTree();
					}
					catch (Exception lEx)
					{
						Logger.Log(Level.Error, "Error building location tree {0}", lEx);
					}
				});
		}
	}
}
