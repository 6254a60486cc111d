/*
 * Holds application settings that round-trip through XmlSerializer and tracks whether anything
 * changed since the load or the last save. Any collection change or child property change sets
 * HasChanges. Loading clears it after deserializing, and a successful write clears it again.
 * Writes are skipped while nothing has changed. Writes also run inside MutexUtil under a name
 * built from a fixed prefix plus the file name. When that call reports failure, the write is only
 * logged and skipped.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;

namespace jaltaRen.Framework.Common.Configuration
{
    /// <summary>
    /// Represents a collection of application settings.
    /// </summary>
    [Serializable]
    [XmlRoot("ApplicationSettings")]
    public class ApplicationSettingsCollection : ObservableCollectionWithChildNotifications<ApplicationSetting>
    {
        /// <summary>
        /// This prefix is combined with the file's name, not its full path, so same-named files in
        /// different folders share one mutex.
        /// </summary>
        private const string mWriteXmlMutexName = "9911B6211CD0471D8B1AB70C0A66F04E";

        /// <summary>
        /// Set by every change and cleared by loading and by a successful write. WriteToXml does
        /// nothing while it is false.
        /// </summary>
        public bool HasChanges { get; set; }

        protected override void OnChildPropertyChanged(ChildPropertyChangedEventArgs<ApplicationSetting> childelement)
        {
            HasChanges = true;
            base.OnChildPropertyChanged(childelement);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            HasChanges = true;
            base.OnCollectionChanged(e);
        }

        public static ApplicationSettingsCollection LoadFromXml(string aFileName)
        {
            ApplicationSettingsCollection Result;
            // A missing or unreadable file throws from here, and this method does not catch it.
            using (var Stream = File.OpenRead(aFileName))
            {
                var Serializer = new XmlSerializer(typeof (ApplicationSettingsCollection));
                Result = (ApplicationSettingsCollection) Serializer.Deserialize(Stream);
                // XmlSerializer fills the collection through Add, which raises CollectionChanged
                // and sets HasChanges. Resetting it here marks a fresh load as unchanged.
                Result.HasChanges = false;
            }

            return Result;
        }

        public void WriteToXml(string aFileName)
        {
            // Errors are not ignored: serialization failures are logged and then rethrown to the
            // caller.
            WriteToXml(aFileName, false);
        }

        public void WriteToXml(string aFileName, bool aIgnoreErrors)
        {
            // An unchanged collection is never written, even if the file does not exist yet.
            if (!HasChanges)
            {
                return;
            }

            var file = new FileInfo(aFileName);
            var mutexName = mWriteXmlMutexName + file.Name;
            var wroteFile = MutexUtil.AcquireAndAct(mutexName,
                                                    () =>
                                                        {
                                                            try
                                                            {
                                                                using (var Stream = File.CreateText(aFileName))
                                                                {
                                                                    var Serializer = new XmlSerializer(typeof (ApplicationSettingsCollection));
                                                                    Serializer.Serialize(Stream, this);
                                                                    // Cleared only after Serialize returns. If
                                                                    // serializing throws, HasChanges stays true, so a
                                                                    // later call writes again.
                                                                    HasChanges = false;
                                                                }
                                                            }
                                                            catch (Exception e)
                                                            {
                                                                Logger.Log(Level.Error, "ApplicationsSettingsCollection failed to save file {0}. The error was: {1}", aFileName, e);
                                                                // With aIgnoreErrors the exception is swallowed
                                                                // after logging and the lambda completes normally;
                                                                // otherwise it is rethrown with its original stack.
                                                                if (!aIgnoreErrors)
                                                                {
                                                                    throw;
                                                                }
                                                            }
                                                        });

            // A false result is logged as a mutex that was not acquired. HasChanges is still true,
            // so the next call retries the write.
            if (!wroteFile)
            {
                Logger.Log(Level.Info, "ApplicationsSettingsCollection unable to aquire mutex to write this file {0}. This is normal when multiple applications are writting this and can be ignored.", aFileName);
            }
                                                                
        }
    }
}
