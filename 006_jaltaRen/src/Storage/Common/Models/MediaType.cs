/*
 * Storage-side media kinds numbered 0 to 25; the default value 0 is Email, not None or Unknown.
 */
namespace jaltaRen.Storage.Common.Models
{
    public enum MediaType
    {
        Email = 0,
        Chat = 1,
        SMS = 2,
        OpenMedia = 3,
        Voice = 4,
        None = 5,
        /// <summary>
        /// The media of an item whose media is not known.
        /// </summary>
        Unknown = 6,
        Generic = 7,
        ShortMessageInbound = 8,
        /// <summary>
        /// Sms (9) is a separate member from SMS (2), so a comparison must name the one that was
        /// stored.
        /// </summary>
        Sms = 9,
        Social = 10,
        WebCallback = 11,
        Facebook = 12,
        Twitter = 13,
        Unspecified = 14,
        VoiceMail = 15,
        IM = 16,
        Mail = 17,
        UC = 18,
        WebForm = 19,
        Fax = 20,
        eFax = 21,
        Case = 22,
        Outbound = 23,
        Mobile = 24,
        Video = 25,
    }
}
