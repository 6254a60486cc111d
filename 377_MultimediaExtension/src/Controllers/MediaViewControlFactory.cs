/*
 * Picks the MediaViewControl to show for a media view model, reusing one cached control per media
 * type once Initialize has created them. pFSearchRecord models always get the email slot. When no
 * cached control applies, a fresh control is created, unless the media server is a dialer server;
 * in that case null is returned. The chosen control takes the model as its DataContext, so a
 * cached control shows only the model it was last handed.
 */
using static Ignite.Extensibility.UI.UniversalResources;
using MultimediaExtension.Controls;
using MultimediaExtension.ViewModels;
using jalreVia;
using jaltaRen.Lookup;

namespace MultimediaExtension.Controllers
{
    static class MediaViewControlFactory
    {
        private static MediaViewControl mMediaViewControlEmail;
        private static MediaViewControl mMediaViewControlChat;
        private static MediaViewControl mMediaViewControlVoice;
        private static MediaViewControl mMediaViewControlSMS;

        public static MediaViewControl GetMediaViewControl(SystemMediaType CurrentMediaType, MediaViewModel model)
        {
            MediaViewControl content = null;

            if (model.Model is pFSearchRecord)
                content = mMediaViewControlEmail;
            else
            {
                switch (CurrentMediaType)
                {
                    case SystemMediaType.Voice: content = mMediaViewControlVoice; break;
                    case SystemMediaType.Email: content = mMediaViewControlEmail; break;
                    case SystemMediaType.SMS: content = mMediaViewControlSMS; break;
                    case SystemMediaType.Chat: content = mMediaViewControlChat; break;
                    default: break;
                }
            }

            if (content == null && model.MediaServer.MediaServerType != NodeTypes.DialerServer)
                content = new MediaViewControl();

            if (content != null)
                content.DataContext = model;

            return content;
        }


        public static void Initialize()
        {
            try
            {
                // Creation runs only once: if any cached control already exists, the call returns
                // without replacing them.
                if (mMediaViewControlEmail != null || mMediaViewControlChat != null || mMediaViewControlVoice != null || mMediaViewControlSMS != null)
                    return;

                mMediaViewControlVoice = new MediaViewControl();
                mMediaViewControlEmail = new MediaViewControl();
                mMediaViewControlChat = new MediaViewControl();
                mMediaViewControlSMS = new MediaViewControl();
            }catch { }
        }

    }
}
