using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Ignite.Extensibility;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Utilities;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Enterprise;

namespace RealtimeExtension.ViewModels
{
    /// <summary>
    /// Exposes the ACD conversations handled today for one media type of one employee monitor, and
    /// raises change notices only when that media type's counter changes.
    /// </summary>
    public class MediaStatObserver : ImplNotifyPropertyChanged
    {
        /// <summary>
        /// The employee state Monitor this stat row is observing data for
        /// </summary>
        public IEmployeeStateMonitor Monitor { get; private set; }

        /// <summary>
        /// The media type row is present to display data about (e.g. Voice, Chat, Email, & etc.)
        /// </summary>
        public SystemMediaType MediaType { get; private set; }

        /// <summary>
        /// Binding property for ACD handled of the Media Type this stat row is associated with.
        /// </summary>
        public int TotalACDHandled
        {
            get { return GetACDCountForMediaType(); }
        }

        public MediaStatObserver(IEmployeeStateMonitor monitor, SystemMediaType mediaType)
        {
            this.MediaType = mediaType;
            this.Monitor = monitor;

            // The handler is never detached, so the monitor keeps this observer alive for as long
            // as the monitor lives.
            this.Monitor.PropertyChanged += (o, a) =>
                {
                    if (this.MatchesMediaType(a.PropertyName))
                        this.OnPropertyChanged("TotalACDHandled");
                };

            // Raised once at construction so that any early listener reads the current count.
            this.OnPropertyChanged("TotalACDHandled");
        }

        /// <summary>
        /// True if the property updated from the monitor is associated with this media type.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private bool MatchesMediaType(string propertyName)
        {
            // The names must match the monitor's counter property names exactly. A media type with
            // no case here never raises TotalACDHandled.
            switch (this.MediaType)
            {
                case SystemMediaType.Voice:
                    return propertyName == "AcdVoiceConversationsToday";
                case SystemMediaType.Chat:
                    return propertyName == "AcdChatConversationsToday";
                case SystemMediaType.SMS:
                    return propertyName == "AcdSmsConversationsToday";
                case SystemMediaType.Email:
                    return propertyName == "AcdEmailConversationsToday";
                case SystemMediaType.OpenMedia:
                    return propertyName == "AcdOpenMediaConversationsToday";
                default:
                    return false;
            }
        }

        private int GetACDCountForMediaType()
        {
            switch (this.MediaType)
            {
                case SystemMediaType.Voice:
                    return this.Monitor.AcdVoiceConversationsToday;
                case SystemMediaType.Chat:
                    return this.Monitor.AcdChatConversationsToday;
                case SystemMediaType.SMS:
                    return this.Monitor.AcdSmsConversationsToday;
                case SystemMediaType.Email:
                    return this.Monitor.AcdEmailConversationsToday;
                case SystemMediaType.OpenMedia:
                    return this.Monitor.AcdOpenMediaConversationsToday;
                default:
                    // Media types without a counter, such as None, show 0 rather than failing.
                    return 0;
            }
        }
    }
}
