/*
 * Wraps the Twilio REST library's static calls behind ITwilioClientWrapper. Connect passes the
 * account credentials to TwilioClient.Init, and the later MessageResource Create and Read calls
 * run under them. SendMessage turns a reply that carries an error code into a SendSmsException.
 * GetMessages keeps only inbound messages, maps each one to a MessageEntity, normalizes its send
 * time, and returns the list in reversed order.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using jaltaRen.Framework.Common.Logging;
using Sms.Common.Attributes;
using Sms.Common.Exceptions;
using Sms.Common.Models;
using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace Sms.Providers.Twilio
{
    [SmsConnectionInjectableClass(TwilioConnection.TwilioProviderType)]
    public class TwilioClientWrapper : ITwilioClientWrapper
    {
        #region Public Methods

        public bool SendMessage(string from, string to, string body)
        {
            var messageResource = MessageResource.Create(
                from: new PhoneNumber(from),
                to: new PhoneNumber(to),
                body: body);

            // A reply that comes back with an ErrorCode counts as a failure, even though Create
            // itself returned without throwing.
            if (messageResource != null &&
                messageResource.ErrorCode != null)
            {
                throw new SendSmsException($"Error sending message ({messageResource}). Error (Code [{messageResource.ErrorCode}] Message [{messageResource.ErrorMessage}] Status [{messageResource.Status}])");
            }

            Logger.Log(this, Level.Trace, "Successfully sent message ({0}) with response code [{1}].", Mapper.Map<MessageEntity>(messageResource), messageResource.Status);

            return true;
        }

        public List<MessageEntity> GetMessages(ReadMessageOptions options)
        {
            var twilioMessages = new List<MessageEntity>();

            var twilioAccountMessageResources = MessageResource.Read(options);

            // If mapping or converting one message throws, the exception is logged and only that
            // message is dropped, so one bad record does not lose the rest of the results.
            foreach (var twilioAccountMessageResource in twilioAccountMessageResources)
            {
                try
                {
                    if (twilioAccountMessageResource.Direction == MessageResource.DirectionEnum.Inbound)
                    {
                        var message = Mapper.Map<MessageEntity>(twilioAccountMessageResource);

                        // make sure we force UTC time fo rthe date sent 
                        var day = (DateTime)message.DateSent;
                        var timeInUtc = day.ToUniversalTime();
                        // Rebuilding the value from Ticks keeps the UTC clock value but leaves
                        // Kind as Unspecified.
                        message.DateSent = new DateTime(timeInUtc.Ticks);

                        twilioMessages.Add(message);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                    continue;
                }
            }

            // The result is reversed relative to the order in which Read yielded the resources.
            twilioMessages.Reverse();

            return twilioMessages;
        }

        public void Connect(string accountSid, string authToken)
        {
            TwilioClient.Init(accountSid, authToken);
        }

        public void Disconnect()
        {
        }

        #endregion
    }
}
