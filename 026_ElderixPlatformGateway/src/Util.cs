/*
 * Static helpers: one method that constructs one instance of each CSTA event type and discards
 * them, and a pair that build and check MD5 digests as lowercase hexadecimal text. VerifyMd5Hash
 * runs the input through GetMd5Hash and compares the result with the expected digest, so both use
 * the caller's MD5 instance and the same UTF-8 encoding.
 */
using Elderix.PlatformGateway.CSTA;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway
{
    public static class Util
    {
        /// <summary>
        /// Creates each event object with its parameterless constructor and keeps no reference;
        /// nothing is returned or stored, so the only effect is whatever those constructors and the
        /// types' static initialization do.
        /// </summary>
        public static void Events()
        {
            OriginatedEvent originatedEvent = new OriginatedEvent();
            QueuedEvent queuedEvent = new QueuedEvent();
            OfferedEvent offeredEvent = new OfferedEvent();
            EstablishedEvent establishedEvent = new EstablishedEvent();
            PlayEvent playEvent = new PlayEvent();
            StartedEvent startedEvent = new StartedEvent();
            SuspendPlayEvent suspendPlayEvent = new SuspendPlayEvent();
            StopEvent stopEvent = new StopEvent();
            RecordEvent recordEvent = new RecordEvent();
            SuspendRecordEvent suspendRecordEvent = new SuspendRecordEvent();
            HeldEvent heldEvent = new HeldEvent();
            RetrievedEvent retrievedEvent = new RetrievedEvent();
            DigitsGeneratedEvent digitsGeneratedEvent = new DigitsGeneratedEvent();
            DtmfDetectedEvent dtmfDetectedEvent = new DtmfDetectedEvent();
            DigitsDialedEvent digitsDialedEvent = new DigitsDialedEvent();
            CallClearedEvent callClearedEvent = new CallClearedEvent();
            TransferedEvent transferedEvent = new TransferedEvent();
            ForwardingEvent forwardingEvent = new ForwardingEvent();
            DivertedEvent divertedEvent = new DivertedEvent();
            BackInServiceEvent backInServiceEvent = new BackInServiceEvent();
            OutOfServiceEvent outOfServiceEvent = new OutOfServiceEvent();
            PartiallyInServiceEvent partiallyInServiceEvent = new PartiallyInServiceEvent();
            CallerIDStatusEvent callerIDStatusEvent = new CallerIDStatusEvent();
            CallInformationEvent callInformationEvent = new CallInformationEvent();
            CompletedEvent completedEvent = new CompletedEvent();
            ConnectionClearedEvent connectionClearedEvent = new ConnectionClearedEvent();
            DeviceMaintenanceEvents deviceMaintenanceEvents = new DeviceMaintenanceEvents();
            DisplayUpdatedEvent displayUpdatedEvent = new DisplayUpdatedEvent();
            DoNotDisturbEvent doNotDisturbEvent = new DoNotDisturbEvent();
            FailedEvent failedEvent = new FailedEvent();
            InterruptionDetectedEvent interruptionDetectedEvent = new InterruptionDetectedEvent();
            MediaAttachedEvent mediaAttachedEvent = new MediaAttachedEvent();
            MediaAttachmentEvents mediaAttachmentEvents = new MediaAttachmentEvents();
            MediaDetachedEvent mediaDetachedEvent = new MediaDetachedEvent();
            MessageWaitingEvent messageWaitingEvent = new MessageWaitingEvent();
            NotRecognizedEvent notRecognizedEvent = new NotRecognizedEvent();
            PrivateEvent privateEvent = new PrivateEvent();
            RecognizedEvent recognizedEvent = new RecognizedEvent();
            ReviewEvent reviewEvent = new ReviewEvent();
            RingerStatusEvent ringerStatusEvent = new RingerStatusEvent();
            RouteingEvent routeingEvent = new RouteingEvent();
            ServiceInitiatedEvent serviceInitiatedEvent = new ServiceInitiatedEvent();
            VoiceAttributeChangedEvent voiceAttributeChangedEvent = new VoiceAttributeChangedEvent();
            VoiceErrorOccurredEvent voiceErrorOccurredEvent = new VoiceErrorOccurredEvent();
        }

        /// <summary>
        /// The caller supplies and owns the MD5 instance, and it is not disposed here. Input is
        /// encoded as UTF-8 before hashing, so the same text yields the same digest whatever the
        /// machine's code page; a null input throws ArgumentNullException from the encoder.
        /// </summary>
        public static String GetMd5Hash(MD5 md5Hash, String input)
        {
            // Convert the input string to a byte array and compute the hash.
            #pragma warning disable S4790
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            #pragma warning restore S4790
            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                #pragma warning disable S3220
                // The "x2" format gives two lowercase hex digits per byte with a leading zero,
                // e.g. byte 10 becomes "0a" and 255 becomes "ff", so a 16-byte MD5 digest always
                // yields a 32-character string.
                sBuilder.Append(data[i].ToString("x2"));
                #pragma warning restore S3220
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        // Verify a hash against a string.
        public static Boolean VerifyMd5Hash(MD5 md5Hash, String input, String hash)
        {
            // Hash the input.
            var hashOfInput = GetMd5Hash(md5Hash, input);

            // Create a StringComparer an comare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // Case is ignored, so an expected digest written with uppercase digits like "0A" still
            // matches the "0a" that GetMd5Hash emits; a null hash compares unequal and returns
            // false, while a null input throws in GetMd5Hash before this point.
            return comparer.Compare(hashOfInput, hash) == 0;
        }
    }
}
