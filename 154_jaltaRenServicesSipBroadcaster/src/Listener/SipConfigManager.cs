/*
 * Keeps a global fallback SIP address and a case-insensitive map from queue SIP address to
 * resilient SIP address, both read from SipFailureRedirects.xml in the assembly's directory. The
 * constructor loads the file once and then watches that directory, reloading after any change with
 * a one-second debounce. Each reload builds its values in locals and swaps them in under a write
 * lock. GlobalResilientDn and GetResilientDn read under a read lock, so each read sees a complete
 * set. Load and watcher errors are logged rather than thrown, and invalid entries are skipped with
 * warnings. A missing or invalid file leaves an empty map and a null global address.
 */
namespace jaltaRen.Services.SipBroadcaster.Listener
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Xml;

    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// The sip config manager.
    /// </summary>
    public class SipConfigManager : IDisposable
    {
        /// <summary>
        /// The resilience lock
        /// </summary>
        private readonly ReaderWriterLockSlim mResiliencyLock = new ReaderWriterLockSlim();

        /// <summary>
        /// The executing directory
        /// </summary>
        private readonly string mCurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// The file system watcher
        /// </summary>
        private FileSystemWatcher mFileSystemWatcher;

        /// <summary>
        /// Poor man's debounce
        /// </summary>
        private DateTimeOffset mLastResiliencyChangedTime = DateTimeOffset.MinValue;

        /// <summary>
        /// The global resilient dn
        /// </summary>
        private string _globalResilientDn;

        /// <summary>
        /// The m resilient dns
        /// </summary>
        private Dictionary<string, string> mResilientDns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Queue resilience Filename
        /// </summary>
        private const string ResiliencyFilename = "SipFailureRedirects.xml";

        /// <summary>
        /// File Change thresholds. In the case a file save is attempted, at once, FileSystemWatcher fires multiple events. 
        /// </summary>
        private static readonly TimeSpan FileChangedThreshold = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Gets the Global Resilient Dn
        /// </summary>
        public string GlobalResilientDn
        {
            get
            {
                // The read lock lets many callers read at the same time and blocks them only while
                // a reload swaps in its new values.
                this.mResiliencyLock.EnterReadLock();
                try
                {
                    return this._globalResilientDn;
                }
                finally
                {
                    this.mResiliencyLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SipConfigManager"/> class.
        /// </summary>
        public SipConfigManager()
        {
            // The load runs before the watcher is created, so the values are filled before any
            // change event arrives. A failure is logged and swallowed, so the instance is still
            // built. If the watcher failed to start, later edits are not picked up.
            try
            {
                this.LoadResiliencyConfig();
                this.InitializeFileWatcher(Path.Combine(this.mCurrentDirectory, ResiliencyFilename));
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Critical, exception.ToString());
            }
        }

        /// <summary>
        /// Initializes the file watcher.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        private void InitializeFileWatcher(string fileName)
        {
            // Only the file's directory is used. Because the watcher's filter is "*.xml", a change
            // to any XML file in that folder triggers a reload, not only a change to
            // SipFailureRedirects.xml.
            var fileInfo = new FileInfo(fileName);

            if (fileInfo.Directory != null)
            {
                // LastWrite reports saves, and FileName reports files being created, deleted or
                // renamed.
                this.mFileSystemWatcher = new FileSystemWatcher(fileInfo.Directory.FullName, "*.xml")
                                              {
                                                  NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName
                                              };

                // All four events share one handler. Renamed passes a RenamedEventArgs, which
                // derives from FileSystemEventArgs, so the same handler fits it.
                this.mFileSystemWatcher.Changed += this.OnResiliencyChanged;
                this.mFileSystemWatcher.Created += this.OnResiliencyChanged;
                this.mFileSystemWatcher.Deleted += this.OnResiliencyChanged;
                this.mFileSystemWatcher.Renamed += this.OnResiliencyChanged;
                this.mFileSystemWatcher.EnableRaisingEvents = true;

                Logger.Log(Level.Verbose, "File Watcher has been created for the file: " + fileName);
            }
            else
            {
                // With no watcher, mFileSystemWatcher stays null and Dispose has nothing to
                // release.
                Logger.Log(Level.Warning, "File Watcher could not be created for the file: " + fileName);
            }


        }

        /// <summary>
        /// Called when resiliency file is changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FileSystemEventArgs"/> instance containing the event data.</param>
        private void OnResiliencyChanged(object sender, FileSystemEventArgs e)
        {
            // avoid triggering the event twice in quick succession
            if (DateTimeOffset.Now - this.mLastResiliencyChangedTime <= FileChangedThreshold)
            {
                // Example: one save raises events at t=0 and t=0.7 s. The first reloads, and the
                // second is within the one-second threshold and returns.
                return;
            }

            // The time is stamped before the reload, so events raised within a second while the
            // file is still being read are ignored.
            this.mLastResiliencyChangedTime = DateTimeOffset.Now;

            // Errors are logged here rather than left to escape the watcher's event handler.
            try
            {
                Logger.Log(Level.Verbose, "Configuration file SipFailureRedirects.xml has changed, reloading Resilient Endpoints.");

                this.LoadResiliencyConfig();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Critical, exception.ToString());
            }
        }

        /// <summary>
        /// Gets the Resilient Dn.
        /// </summary>
        /// <param name="sipAddress">
        /// The SIP address.
        /// </param>
        /// <returns>
        /// The get resilient dn.
        /// </returns>
        public string GetResilientDn(string sipAddress)
        {
            this.mResiliencyLock.EnterReadLock();
            try
            {
                string resilientDn;
                // TryGetValue leaves resilientDn null when the address is unknown, so callers get
                // null. The lookup ignores case. A null sipAddress makes TryGetValue throw
                // ArgumentNullException.
                this.mResilientDns.TryGetValue(sipAddress, out resilientDn);
                return resilientDn;
            }
            finally
            {
                this.mResiliencyLock.ExitReadLock();
            }
        }

        /// <summary>
        /// The get resilience.
        /// </summary>
        private void LoadResiliencyConfig()
        {
            string newGlobalResilientDn = null;
            // The new values are built in locals, so readers keep getting the old set until the
            // swap in the finally block.
            var newResilientDns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // Each problem overwrites this text, so it holds only the last warning. If it is
            // non-null at the end, one system message is logged.
            string csMessageText = null;

            try
            {
                // The XPath "//QueueResiliency" matches the element at any depth in the document.
                var queueResiliencyNodelist = LoadConfigFile(Path.Combine(this.mCurrentDirectory, ResiliencyFilename)).SelectNodes("//QueueResiliency");

                if (queueResiliencyNodelist == null || queueResiliencyNodelist.Count == 0)
                {
                    csMessageText = ResiliencyFilename + " is invalid: Node <QueueResiliency> not found.";
                    Logger.Log(Level.Warning, csMessageText);
                    // Returning inside try still runs the finally block, so the swap happens and
                    // the mappings are cleared.
                    return;
                }

                if (queueResiliencyNodelist.Count > 1)
                {
                    csMessageText = ResiliencyFilename + " is invalid: multiple <QueueResiliency> nodes found.";
                    Logger.Log(Level.Warning, csMessageText);
                    return;
                }

                // global resilient dn
                var globalResilientNodeList = queueResiliencyNodelist[0].SelectNodes("GlobalResilientSipAddress");

                // The global address is set only when exactly one GlobalResilientSipAddress node
                // exists. With zero or several it stays null, and the queue entries are still
                // read.
                if (globalResilientNodeList == null || globalResilientNodeList.Count == 0)
                {
                    csMessageText = string.Format("{0} does not contain a <{1}> node.", ResiliencyFilename, "GlobalResilientSipAddress");

                    Logger.Log(Level.Warning, csMessageText);
                }
                else if (globalResilientNodeList.Count > 1)
                {
                    csMessageText = string.Format("{0} is invalid: multiple <{1}> nodes found.", ResiliencyFilename, "GlobalResilientSipAddress");

                    Logger.Log(Level.Warning, csMessageText);
                }
                else
                {
                    newGlobalResilientDn = globalResilientNodeList[0].InnerText;
                }

                // An empty global address is still stored but is not logged.
                if (!string.IsNullOrEmpty(newGlobalResilientDn))
                {
                    Logger.Log(Level.Verbose, string.Format("{0} added: [{1}]", "GlobalResilientSipAddress", newGlobalResilientDn));
                }

                // Queues
                var queueNodes = queueResiliencyNodelist[0].SelectNodes("Queue");

                if (queueNodes != null && queueNodes.Count > 0)
                {
                    // A Queue node is kept only if it has exactly one SipAddress and exactly one
                    // ResilientSipAddress and its address is new. Otherwise it is skipped with a
                    // warning and the loop moves on to the next node.
                    foreach (XmlNode queueNode in queueNodes)
                    {
                        var queueSipAddressNodeList = queueNode.SelectNodes("SipAddress");

                        if (queueSipAddressNodeList == null || queueSipAddressNodeList.Count == 0)
                        {
                            csMessageText = ResiliencyFilename + " is invalid: no <SipAddress> subnode found in <Queue> node.";
                            Logger.Log(Level.Warning, csMessageText);
                            continue;
                        }

                        // The address is read before the count check so that the warning about
                        // multiple SipAddress nodes can name it.
                        var queueSipAddress = queueSipAddressNodeList[0].InnerText;

                        if (queueSipAddressNodeList.Count > 1)
                        {
                            csMessageText = string.Format("{0} is invalid: multiple <SipAddress> subnodes found in <Queue> node '{1}'.", ResiliencyFilename, queueSipAddress);

                            Logger.Log(Level.Warning, csMessageText);
                            continue;
                        }

                        if (newResilientDns.ContainsKey(queueSipAddress))
                        {
                            csMessageText = string.Format("{0} is invalid: duplicate SipAddress {1} found.", ResiliencyFilename, queueSipAddress);

                            Logger.Log(Level.Warning, csMessageText);
                            continue;
                        }

                        var resilientDnNodeList = queueNode.SelectNodes("ResilientSipAddress");

                        if (resilientDnNodeList == null || resilientDnNodeList.Count == 0)
                        {
                            csMessageText = string.Format("{0} is invalid: no <{1}> subnode found in <Queue> node '{2}'.", ResiliencyFilename, "ResilientSipAddress", queueSipAddress);

                            Logger.Log(Level.Warning, csMessageText);
                            continue;
                        }

                        if (resilientDnNodeList.Count > 1)
                        {
                            csMessageText = string.Format("{0} is invalid: multiple <{1}> subnodes found in <Queue> node '{2}'.", ResiliencyFilename, "ResilientSipAddress", queueSipAddress);

                            Logger.Log(Level.Warning, csMessageText);
                            continue;
                        }

                        var resilientDn = resilientDnNodeList[0].InnerText;

                        // Add cannot hit a duplicate key here, because ContainsKey was checked
                        // above.
                        newResilientDns.Add(queueSipAddress, resilientDn);

                        Logger.Log(Level.Verbose, string.Format("{0} added - Queue:[{1}] {0}:[{2}]", "ResilientSipAddress", queueSipAddress, resilientDn));
                    }
                }
                else
                {
                    csMessageText = ResiliencyFilename + " does not contain any <Queue> node.";
                    Logger.Log(Level.Warning, csMessageText);
                }
            }
            catch (Exception ex)
            {
                // This catches any failure, including a parse error or LoadConfigFile giving up.
                // The finally block still swaps in whatever entries were collected before the
                // error.
                csMessageText = ResiliencyFilename + " is invalid. Error: " + ex.Message;
                Logger.Log(Level.Warning, csMessageText);
            }
            finally
            {
                // The global address and the map are replaced together under one write lock, so no
                // reader sees one of them updated without the other.
                this.mResiliencyLock.EnterWriteLock();
                try
                {
                    this._globalResilientDn = newGlobalResilientDn;
                    this.mResilientDns = newResilientDns;

                }
                finally
                {
                    this.mResiliencyLock.ExitWriteLock();
                }

                if (csMessageText != null)
                {
                    // The system message carries only the last warning recorded during this load.
                    new ZenvafenSystemMessage("CFG0027", "Incorrect configuration of Queue Failure Redirects", csMessageText, Level.Warning).Log();
                }

                Logger.Log(Level.Verbose, "Finished updating Resilient Endpoints from configuration file SipFailureRedirects.xml");
            }
        }

        /// <summary>
        /// Loads the config file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        private static XmlDocument LoadConfigFile(string filename)
        {
            var document = new XmlDocument();
            // Loading is tried up to three times, 500 ms apart, so a file still locked by the
            // program saving it can usually be read on a later try. Example: two IOExceptions
            // followed by a success take about 1 s.
            var tryCount = 0;
            while (true)
            {
                tryCount++;
                try
                {
                    document.Load(filename);
                    return document;
                }
                catch (IOException)
                {
                    // Only IOException is retried. On the third failure it is rethrown to
                    // LoadResiliencyConfig, which logs it. FileNotFoundException derives from
                    // IOException, so a missing file is also tried three times. XML parse errors
                    // are not retried.
                    if (tryCount >= 3)
                    {
                        throw;
                    }

                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The watcher is null when its directory could not be determined. Disposing the
            // watcher stops further reloads.
            if (this.mFileSystemWatcher != null)
            {
                this.mFileSystemWatcher.Dispose();
            }
        }
    }
}
