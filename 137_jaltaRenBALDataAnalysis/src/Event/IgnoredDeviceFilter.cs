/*
 * Post filter that drops events involving helper participants, matched by substring against a
 * fixed list of identifiers. It checks the connection's device ID first, then every ID in the
 * event's device list. Any failure during the check lets the event pass.
 */
using System;
using System.Linq;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Event
{
    public class IgnoredDeviceFilter : PostFilter
    {
        private const string PARTCIPANT_CALL_CONTROL = "cElderixLyncControlParticipant";
        private const string PARTCIPANT_MUSIC = "cElderixLyncMusicParticipant";
        private const string PARTCIPANT_TONE_CONTROL = "cElderixLyncIvrToneController";
        private const string PARTCIPANT_ROUTER = "router@elderix.com";

        /// <summary>
        /// Matching uses String.Contains, so it is case-sensitive, and an identifier counts when it
        /// appears anywhere within a device ID.
        /// </summary>
        private readonly String[] PARTICIPANT_FILTER = { PARTCIPANT_CALL_CONTROL, PARTCIPANT_MUSIC, PARTCIPANT_TONE_CONTROL, PARTCIPANT_ROUTER };

        protected override bool DoInstanceFilter(ConvEvent cEvent)
        {
            bool foundParticipant = false;
            // The device list is examined only when ConnectionID is non-null, so an event without
            // one always passes, even if its device list holds a listed participant.
            try
            {
                // Check ConnectionID
                if (cEvent.ConnectionID != null)
                {
                    if (!String.IsNullOrEmpty(cEvent.ConnectionID.DeviceId))
                    {
                        if (PARTICIPANT_FILTER.Any(t => cEvent.ConnectionID.DeviceId.Contains(t)))
                        {
                            foundParticipant = true;
                        }
                    }

                    // Check Device Array
                    if (!foundParticipant && cEvent.DeviceIDs != null)
                    {
                        // Null or empty IDs are skipped; one match is enough to drop the event.
                        foreach (DeviceId id in cEvent.DeviceIDs)
                        {
                            if (id != null && !String.IsNullOrEmpty(id.Id) && PARTICIPANT_FILTER.Any(t => id.Id.Contains(t)))
                            {
                                foundParticipant = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "Ignored device filter had an issue.");
                Logger.Log(Level.Warning, e);
                foundParticipant = false;
            }

            return foundParticipant;
        }
    }
}
