/*
 * Extension helpers for Rebex mail messages and for exceptions. CleanNonPrintableChars strips
 * ASCII control characters from a message's subject and from each address and display name in
 * From, To, CC and Bcc, rebuilding every MailAddress in place. CleanToFields rewrites To and CC
 * addresses that are wrapped in single quotes or end in a period. The exception helpers classify
 * failures: GetHttpStatusCode and HttpStatusCodeIsUnauthorized read an HTTP status stored in an
 * EwsException's Data, and IsInvalidAccessToken checks any exception's message or stored IMAP
 * status.
 */
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using System;
using System.Linq;
using System.Net;

namespace jaltaRen.MCC.Server.Common
{
    public static class EmailHelper
    {
        public static void CleanNonPrintableChars(this MailMessage mailMessage)
        {
            mailMessage.Subject = CleanNonPrintableChars(mailMessage.Subject);

            //-- Clean the from, to, cc, and bcc text of any non-printable character
            for (int i = 0; i < mailMessage.From.Count; i++)
            {
                // Each entry is replaced by index with a new MailAddress built from the cleaned
                // address and cleaned display name. Assigning an entry does not change Count, so
                // the loop visits each address exactly once.
                mailMessage.From[i] = new MailAddress(CleanNonPrintableChars(mailMessage.From[i].Address), CleanNonPrintableChars(mailMessage.From[i].DisplayName));
            }

            for (int i = 0; i < mailMessage.To.Count; i++)
            {
                mailMessage.To[i] = new MailAddress(CleanNonPrintableChars(mailMessage.To[i].Address), CleanNonPrintableChars(mailMessage.To[i].DisplayName));
            }

            for (int i = 0; i < mailMessage.CC.Count; i++)
            {
                mailMessage.CC[i] = new MailAddress(CleanNonPrintableChars(mailMessage.CC[i].Address), CleanNonPrintableChars(mailMessage.CC[i].DisplayName));
            }

            for (int i = 0; i < mailMessage.Bcc.Count; i++)
            {
                mailMessage.Bcc[i] = new MailAddress(CleanNonPrintableChars(mailMessage.Bcc[i].Address), CleanNonPrintableChars(mailMessage.Bcc[i].DisplayName));
            }
        }

        private static string CleanNonPrintableChars(string messageField)
        {
            // Null or empty input is returned as is, so a null subject or display name stays null
            // rather than becoming an empty string.
            if(string.IsNullOrEmpty(messageField))
            {
                return messageField;
            }

            // Removes every char code from 0 through 31 except 9, so tabs survive while newlines
            // and carriage returns are dropped. For example, "Re:\r\n Hello" becomes "Re: Hello".
            // Each Replace builds a new string, 31 passes in all.
            return messageField
                .Replace(((char)0).ToString(), string.Empty)    // 0
                .Replace(((char)1).ToString(), string.Empty)    // http://www.ascii-code.com/
                .Replace(((char)2).ToString(), string.Empty)
                .Replace(((char)3).ToString(), string.Empty)
                .Replace(((char)4).ToString(), string.Empty)
                .Replace(((char)5).ToString(), string.Empty)
                .Replace(((char)6).ToString(), string.Empty)
                .Replace(((char)7).ToString(), string.Empty)
                .Replace(((char)8).ToString(), string.Empty)
                .Replace(((char)10).ToString(), string.Empty)   // newline
                .Replace(((char)11).ToString(), string.Empty)
                .Replace(((char)12).ToString(), string.Empty)
                .Replace(((char)13).ToString(), string.Empty)   // carriage return
                .Replace(((char)14).ToString(), string.Empty)   // http://www.ascii-code.com/
                .Replace(((char)15).ToString(), string.Empty)
                .Replace(((char)16).ToString(), string.Empty)
                .Replace(((char)17).ToString(), string.Empty)
                .Replace(((char)18).ToString(), string.Empty)
                .Replace(((char)19).ToString(), string.Empty)
                .Replace(((char)20).ToString(), string.Empty)
                .Replace(((char)21).ToString(), string.Empty)
                .Replace(((char)22).ToString(), string.Empty)
                .Replace(((char)23).ToString(), string.Empty)
                .Replace(((char)24).ToString(), string.Empty)
                .Replace(((char)25).ToString(), string.Empty)
                .Replace(((char)26).ToString(), string.Empty)
                .Replace(((char)27).ToString(), string.Empty)   // 27
                .Replace(((char)28).ToString(), string.Empty)   // http://www.ascii-code.com/
                .Replace(((char)29).ToString(), string.Empty)
                .Replace(((char)30).ToString(), string.Empty)
                .Replace(((char)31).ToString(), string.Empty);  // 31
        }

        /// <summary>
        /// Fixes the To fields of an email message to make Rebex use NameColon header instead of the BracketColon header. BracketColon header causes DeliveryStatusCode.MailboxInvalid on Outlook imap when SMTP system tries to deliver receipts
        /// 
        /// BracketColon header (a quoted address with a trailing period): Invalid address, resent, failed
        /// NameColon header (plain addresses): Success
        /// </summary>
        /// <param name="mailMessage">MailMessage object to parse and clean</param>
        public static void CleanToFields(this MailMessage mailMessage)
        {
            // Each To address goes through two steps in order: strip one pair of wrapping single
            // quotes, then strip one trailing period. So a value of the form 'abc.' (quotes
            // included) becomes abc. and then abc. Only one character is removed at each end, so a
            // value ending in two periods keeps one.
            for (int i = 0; i < mailMessage.To.Count(); i++)
            {
                MailAddress parsedAddress = mailMessage.To[i];

                //-- Clean address of any wrapping single quotes
                if (!string.IsNullOrEmpty(parsedAddress.Address) && parsedAddress.Address.Length > 1 && parsedAddress.Address.StartsWith("'") && parsedAddress.Address.EndsWith("'"))
                {
                    // The Length > 1 check above stops a lone quote from counting as both the
                    // opening and closing quote. Substring(1, Length - 2) drops exactly the first
                    // and last characters, so two bare quotes become an empty address.
                    var newAddress = parsedAddress.Address.Substring(1, parsedAddress.Address.Length - 2);
                    mailMessage.To[i] = new MailAddress(newAddress, parsedAddress.DisplayName);
                    // Rereads the replaced entry so the period check below sees the unquoted
                    // address. Without this, a period sitting just before the closing quote would
                    // not be found.
                    parsedAddress = mailMessage.To[i];
                }

                //-- Clean trailing period
                if (!string.IsNullOrEmpty(parsedAddress.Address) && parsedAddress.Address.Length > 0 && parsedAddress.Address.EndsWith("."))
                {
                    var newAddress = parsedAddress.Address.Substring(0, parsedAddress.Address.Length - 1);
                    // The display name is carried over unchanged, and only the final character of
                    // the address is dropped.
                    mailMessage.To[i] = new MailAddress(newAddress, parsedAddress.DisplayName);
                }

            }

            // CC gets the same two-step treatment as To. From and Bcc are not touched by this
            // method.
            for (int i = 0; i < mailMessage.CC.Count(); i++)
            {
                MailAddress parsedAddress = mailMessage.CC[i];

                //-- Clean address of any wrapping single quotes
                if (!string.IsNullOrEmpty(parsedAddress.Address) && parsedAddress.Address.Length > 1 && parsedAddress.Address.StartsWith("'") && parsedAddress.Address.EndsWith("'"))
                {
                    var newAddress = parsedAddress.Address.Substring(1, parsedAddress.Address.Length - 2);
                    mailMessage.CC[i] = new MailAddress(newAddress, parsedAddress.DisplayName);
                    parsedAddress = mailMessage.CC[i];
                }

                //-- Clean trailing period
                if (!string.IsNullOrEmpty(parsedAddress.Address) && parsedAddress.Address.Length > 0 && parsedAddress.Address.EndsWith("."))
                {
                    var newAddress = parsedAddress.Address.Substring(0, parsedAddress.Address.Length - 1);
                    // Same single trailing-period removal as for To, keeping the display name.
                    mailMessage.CC[i] = new MailAddress(newAddress, parsedAddress.DisplayName);
                }
            }
        }

        #region Network Exception Extensions

        public static bool HttpStatusCodeIsUnauthorized(this EwsException ewsException)
        {
            // The ?. operators make a null exception give false. Otherwise the result is true when
            // the stored status is Unauthorized or the message contains "token has expired",
            // matched case-sensitively.
            return (ewsException?.GetHttpStatusCode() == HttpStatusCode.Unauthorized || ewsException?.Message != null && ewsException.Message.Contains("token has expired"));
        }

        public static HttpStatusCode? GetHttpStatusCode(this EwsException ewsException)
        {
            HttpStatusCode? result = null;
            // Returns null unless Data holds an entry under "HttpStatusCode" whose value is a
            // boxed HttpStatusCode. A value stored as an int or a string under that key is
            // ignored.
            if (ewsException.Data != null && ewsException.Data.Contains("HttpStatusCode") && ewsException.Data["HttpStatusCode"] is HttpStatusCode)
            {
                result = ewsException.Data["HttpStatusCode"] as HttpStatusCode?;
            }

            return result;
        }

        public static bool IsInvalidAccessToken(this Exception exception)
        {
            ImapExceptionStatus? imapExceptionStatus = null;

            if (exception != null)
            {
                // Matched as a case-sensitive substring. A null exception, or one with neither
                // this text nor the IMAP status below, yields false.
                if (exception.Message != null && exception.Message.Contains("Bad authentication request"))
                {
                    return true;
                }

                if (exception.Data != null)
                {
                    // Only a boxed ImapExceptionStatus under "ImapStatus" is considered, and only
                    // OperationFailure returns true. Any other status falls through to false.
                    if (exception.Data.Contains("ImapStatus") && exception.Data["ImapStatus"] is ImapExceptionStatus)
                    {
                        imapExceptionStatus = (ImapExceptionStatus?)exception.Data["ImapStatus"];
                        if (imapExceptionStatus != null && imapExceptionStatus.Value.Equals(ImapExceptionStatus.OperationFailure))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
