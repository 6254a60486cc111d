/*
 * Adds email limits to the polling service settings: per-pulse processing and header download
 * caps, an active email cap, bounce handling flags and two timing spans.
 */
using jaltaRen.Framework.Common.BaseServices;
using System;

namespace jaltaRen.MCC.Server.Common
{
   public interface IEmailServiceConfiguration : IPollingServiceConfiguration
   {
      int MaxEmailsToProcessPerPulse { get; }
      int MaxHeadersToDownload { get; }
      bool BounceDetectionEnabled { get; }
      int MaxNumberOfActiveEmails { get; }
      bool JunkBouncedEmails { get; }
      TimeSpan SmtpServerChangesBufferLength { get; }
      TimeSpan ConnectionStaleTimeout { get; }
   }
}
