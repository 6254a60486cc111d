/*
 * Outgoing mail protocols, bound to a LocalizedEnumConverter and numbered 0 to 9. Names shared
 * with IncommingMailServerProtocol have different numbers (EWS is 1 here and 2 there). None is 9,
 * so the default is SMTP.
 */
using System.ComponentModel;
using Csla;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects
{
    [TypeConverter(typeof(LocalizedEnumConverter<OutgoingMailServerProtocol>))]
    public enum OutgoingMailServerProtocol
    {
        SMTP,
        EWS,
        Microsoft_OAuth,
        Gmail_OAuth,
        GoogleAppsSMTPSWithOAuth = 4,
        Http = 5,
        RebexGoogle = 6,
        RebexMicrosoft = 7,
        SMTPSWithOAuth = 8,
        None = 9,
    };
}
