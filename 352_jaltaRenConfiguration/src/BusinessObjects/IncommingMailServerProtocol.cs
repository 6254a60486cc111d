/*
 * Incoming mail protocols, bound to a LocalizedEnumConverter. Values run from 0 to 9 with no gaps,
 * and IMAP (0) is the default.
 */
using Csla;
using jaltaRen.Lookup;
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
    [TypeConverter(typeof(LocalizedEnumConverter<IncommingMailServerProtocol>))]
    public enum IncommingMailServerProtocol
    {
        IMAP,
        POP3,
        EWS,
        Microsoft_OAuth,
        Gmail_OAuth,
        GoogleAppsIMAP4WithOAuth = 5,
        IMAP4WithOAuth = 6,
        POP3ISSUE19510 = 7,
        RebexGmail = 8,
        RebexOffice365 = 9,
    };
}
