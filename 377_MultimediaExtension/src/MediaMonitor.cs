/*
 * Waits a limited time for new media to appear in a folder and reports whichever comes first: a
 * new non-ticket media item or the timeout. The constructor hooks the folder's collection and
 * starts a one-shot timer together. Both paths raise their event and then call Cleanup, which
 * stops the timer and unhooks the collection.
 */
using static Ignite.Extensibility.UI.UniversalResources;
using MultimediaExtension.Controllers;
using MultimediaExtension.ViewModels;
using jaltaRen.Framework.Common.Collections;
using jalreVia;
using jaltaRen.Lookup;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Security.Cryptography;

namespace MultimediaExtension
{
    internal class MediaMonitor
    {
        /// <summary>
        /// Holds the one-shot timer subscription; disposing it in Cleanup stops a timeout that has
        /// not fired yet.
        /// </summary>
        private IDisposable _timer;

        internal event Action<MediaViewModel> MediaReceived;

        internal event Action<string> MonitorTimedOut;

        internal FolderContentViewModel ObservingFolder { get; private set; }

        internal string ObservingMediaID { get; private set; }

        internal bool TimedOut { get; private set; }

        internal MediaMonitor(string mediaID, FolderContentViewModel folder, TimeSpan monitorTimeOut)
        {
            this.ObservingFolder = folder;
            this.ObservingMediaID = mediaID;

            // Handlers must be attached to the events right after construction, because an added
            // item or the timeout can raise them at any later point.
            this.ObservingFolder.Content.CollectionChanged += this.OnContentChanged;

            this._timer =
                 Observable
                    .Timer(monitorTimeOut)
                    .Subscribe(t => {

                        // The folder's accepted id is cleared only if it still names the media
                        // this monitor was watching.
                        if (ObservingFolder.LastAcceptedConversationId == ObservingMediaID)
                        {
                            ObservingFolder.LastAcceptedConversationId = string.Empty;
                        }


                        this.FireMonitorTimedOut(mediaID);
                        this.Cleanup();
                    });

        }

        private void OnContentChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions count; any added MediaViewModel whose server is not Tickets is
            // reported, whatever its id.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                e.NewItems
                    .OfType<MediaViewModel>()
                    .ToList()
                    .ForEach(
                        media => {

                            if (media.MediaServer.MediaServerType != NodeTypes.Tickets)
                            {
                                this.FireMediaReceived(media);
                                // Several matching items in one batch are each reported, and
                                // Cleanup runs again for each of them.
                                this.Cleanup();
                            }
                           
                        }
                    );
            }
        }

        private void FireMonitorTimedOut(string mediaID)
        {
            this.TimedOut = true;

            if (this.MonitorTimedOut != null)
            {
                this.MonitorTimedOut(mediaID);
            }
        }

        private void FireMediaReceived(MediaViewModel media)
        {
            this.TimedOut = false;

            if (this.MediaReceived != null)
            {
                this.MediaReceived(media);
            }
        }

        private void Cleanup()
        {
            this._timer.Dispose();

            this.ObservingFolder.Content.CollectionChanged -= this.OnContentChanged;
        }
    }
}
