/*
 * Validates email settings and sends mail, returning ResultInfo values that pair a success flag, a
 * message and a 1 or 0 score. One method rejects an alias already used by an SMTP queue. Another
 * checks that a template directory can be created and listed. The third builds a message with an
 * HTML view and sends it through an SmtpClient built from the given server settings. The methods
 * share no state.
 */
using Ccmwa.Common;
using Ccmwa.Models;
using Ccmwa.Properties;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using jaltaRen.Configuration;

namespace Ccmwa.Services
{
    public class EmailService : IEmailService
    {
        /// <summary>
        /// The alias is invalid when an SMTP queue among the configuration's MCC and voice queues
        /// has it as its Dialable value. A null query result counts as no match.
        /// </summary>
        public ResultInfo IsAliasEmailAddressValid(string emailAddress, IDeviceConfiguration config)
        {
            ResultInfo result;
            //serves as a validation method to both the view and backing code code-behind scripts. Returns a ccmwa.common.result entity.
            var listofQueuesUsingThisAlias = config.GetMccAndVoiceQueues().Query(
                queueBases => queueBases.Where(q => q.MediaServerType == NodeTypes.SMTP && q.Dialable == emailAddress).ToList());

            if (listofQueuesUsingThisAlias != null  && listofQueuesUsingThisAlias.Count > 0)
            {
                result = new ResultInfo(false, Properties.Resources.CouldNotSendMessageInvalidAlias, 0d);
                // The log names the first conflicting queue, while the returned message comes from
                // resources.
                Logger.Log(Level.Fatal, "Email address {0} belongs to queue {1} and cannot be used as the SmtpAliasAddress", emailAddress, listofQueuesUsingThisAlias.FirstOrDefault().ID);
            }
            else
            {
                result = new ResultInfo(true, "", 1d);
                Logger.Log(Level.Info, "Email address {0} not found to be associated with any current queue and can be used as the SmtpAliasAddress.", emailAddress);
            }
            return result;
        }

        /// <summary>
        /// A null or empty path returns false without touching the file system. Otherwise any
        /// exception, such as denied access, is swallowed and also yields false.
        /// </summary>
        public ResultInfo CanReadTemplateDirectory(string fileDirectory)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(fileDirectory))
            {
                try
                {
                    if (!System.IO.Directory.Exists(fileDirectory))
                    {
                        System.IO.Directory.CreateDirectory(fileDirectory);
                    }
                    // The file list is discarded; the call only proves the directory can be read.
                    System.IO.Directory.GetFiles(fileDirectory);
                    result = true;
                }
                catch
                {
                    //do nothing;
                }
            }
            return new ResultInfo(result, "", result ? 1d : 0d);
        }

        /// <summary>
        /// Null arguments throw. Otherwise a send exception becomes a failed result carrying its
        /// message, and a completed send returns success with score 1.
        /// </summary>
        public ResultInfo SendSMTPMessage(EmailMessage msg, EmailSMTPServer smtp, string aliasSenderAddress)
        {
            if (msg == null || smtp == null)
            {
                throw new Exception(Properties.Resources.MessageOrSMTPSettingsCannotBeNull);
            }

            // Reply-To keeps the original sender, so replies still reach them when From is
            // replaced by the alias below.
            MailMessage mail = new MailMessage(msg.From, msg.To, msg.Subject, msg.MessageBody);
            //create reply-to header
            mail.ReplyToList.Add(msg.From);
            

            // A non-blank alias replaces the sender address but keeps msg.Name as the display
            // name.
            if (!string.IsNullOrWhiteSpace(aliasSenderAddress))
            {
                mail.From = new MailAddress(aliasSenderAddress, msg.Name);
                Logger.Log(Level.Debug, "Mail being sent from alias: {0}", mail.From.Address);
            }
            else
            {
                mail.From = new MailAddress(msg.From, msg.Name);
                Logger.Log(Level.Debug, "No SmtpAlias address was set, so the message may be submitted using the queue address. The address set via the message currently is: {0}. Check for no-repy email.", mail.From.Address);
            }

            // The body is added again as an HTML alternate view, so HTML-capable clients render
            // it.
            AlternateView av1 = AlternateView.CreateAlternateViewFromString(msg.MessageBody, new ContentType("text/html"));
            mail.AlternateViews.Add(av1);

            SmtpClient smtpClient = new SmtpClient(smtp.Host, smtp.Port);
            smtpClient.EnableSsl = smtp.EnableSSL;

            // Explicit credentials need the authentication flag plus a non-empty user name and
            // password, and the domain is added only when set. Otherwise the process's default
            // network credentials are used.
            if (smtp.AuthenticationRequired && !string.IsNullOrEmpty(smtp.UserName) && !string.IsNullOrEmpty(smtp.Password))
            {
                if (!string.IsNullOrEmpty(smtp.Domain))
                {
                    smtpClient.Credentials = new NetworkCredential(smtp.UserName, smtp.Password, smtp.Domain);
                }
                else
                {
                    smtpClient.Credentials = new NetworkCredential(smtp.UserName, smtp.Password);
                }
            }
            else
            {
                smtpClient.Credentials = CredentialCache.DefaultNetworkCredentials;
            }

            smtpClient.SendCompleted += (s, e) =>
            {
                try
                {
                    smtpClient.Dispose();
                    mail.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Fatal, "Error during cleanup: {0}", ex);
                }
            };

            // The finally block disposes the client and message whether the send succeeds or
            // fails.
            try
            {
                smtpClient.Send(mail);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, ex);
                return new ResultInfo(false, ex.Message, 0d);
            }
            finally
            {
                smtpClient.Dispose();
                mail.Dispose();
            }

			return new ResultInfo(true, "", 1d);
        }
    }
}
