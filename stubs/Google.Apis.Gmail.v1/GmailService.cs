// Stand-in for Google.Apis.Gmail.v1: the Gmail OAuth scopes. The program reads mail by IMAP and
// SMTP with a token for MailGoogleCom; it makes no Gmail REST calls.
namespace Google.Apis.Gmail.v1
{
    public static class GmailService
    {
        public static class Scope
        {
            public const string MailGoogleCom = "https://mail.google.com/";
        }
    }
}
