/*
 * Maps presence availability and status values to icons and resource display strings. The static
 * constructor fills two nine-image lists, small and large, choosing the Lync set or the generic
 * set by whether CommunicatorClientProvider returns a LyncClientCcc the first time the type is
 * used. That choice then holds for the rest of the application domain's life. GetImageIndex turns
 * an availability into a list slot, so the order of the Add calls must match the indices it
 * returns. The two GetStateString overloads translate availability and status enums into resource
 * strings, folding several values into shared labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.CustomControls.Properties;

namespace jaltaRen.Interop.OfficeCommunicator
{
    using Resources = jaltaRen.CustomControls.Properties.Resources;

    /// <summary>
    /// Used for returning presence state information for messenger and the currently installed presence clients
    /// </summary>
    public static class CommunicatorPresenceStateInformationProvider
    {
        // Created since these are used alot
        private static List<Image> m_smallStateImages;
        /// <summary>
        /// Both lists are filled once by the static constructor and only read afterwards; slot N of
        /// each list is the image for index N from GetImageIndex.
        /// </summary>
        private static List<Image> m_largeStateImages;


        /// <summary>
        /// Statically constructs PresenceStateInformationProvider 
        /// </summary>
        static CommunicatorPresenceStateInformationProvider()
        {
            m_smallStateImages = new List<Image>();
            m_largeStateImages = new List<Image>();

            // GetInstance returns null when neither client registry key is found, so such machines
            // use the generic images below. Because this runs once, a client installed later is
            // not seen until the process restarts.
            if(CommunicatorClientProvider.GetInstance() is LyncClientCcc)
            {
                // The Lync set repeats images so its nine slots line up with GetImageIndex: slots
                // 1 and 3 both show LyncDND, 2 and 4 LyncBusy, 5 and 7 LyncIdle, and 6 and 8
                // LyncUnknown, so Online shows LyncIdle and Offline shows LyncUnknown.
                m_smallStateImages.Add(Resources.LyncAway);
                m_smallStateImages.Add(Resources.LyncDND);
                m_smallStateImages.Add(Resources.LyncBusy);
                m_smallStateImages.Add(Resources.LyncDND);
                m_smallStateImages.Add(Resources.LyncBusy);
                m_smallStateImages.Add(Resources.LyncIdle);
                m_smallStateImages.Add(Resources.LyncUnknown);
                m_smallStateImages.Add(Resources.LyncIdle);
                m_smallStateImages.Add(Resources.LyncUnknown);

                // The large Lync images repeat in the same pattern, with slots 5 and 7 both
                // Lyncstatus_available and 6 and 8 both Lyncstatus_unknown.
                m_largeStateImages.Add(Resources.Lyncstatus_away);
                m_largeStateImages.Add(Resources.Lyncstatus_dnd);
                m_largeStateImages.Add(Resources.Lyncstatus_busy);
                m_largeStateImages.Add(Resources.Lyncstatus_dnd);
                m_largeStateImages.Add(Resources.Lyncstatus_busy);
                m_largeStateImages.Add(Resources.Lyncstatus_available);
                m_largeStateImages.Add(Resources.Lyncstatus_unknown);
                m_largeStateImages.Add(Resources.Lyncstatus_available);
                m_largeStateImages.Add(Resources.Lyncstatus_unknown);
            }
            else
            {
                // The generic set has a distinct image in each slot, in the same order as the Lync
                // set.
                m_smallStateImages.Add(Resources.presenceAwaySmall);
                m_smallStateImages.Add(Resources.presenceBlockSmall);
                m_smallStateImages.Add(Resources.presenceBusySmall);
                m_smallStateImages.Add(Resources.presenceDNDSmall);
                m_smallStateImages.Add(Resources.presenceIdleBusySmall);
                m_smallStateImages.Add(Resources.presenceIdleOnlineSmall);
                m_smallStateImages.Add(Resources.presenceOfflineSmall);
                m_smallStateImages.Add(Resources.presenceOnlineSmall);
                m_smallStateImages.Add(Resources.presenceUnknownSmall);

                m_largeStateImages.Add(Resources.presenceAwayLarge);
                m_largeStateImages.Add(Resources.presenceBlockLarge);
                m_largeStateImages.Add(Resources.presenceBusyLarge);
                m_largeStateImages.Add(Resources.presenceDNDLarge);
                m_largeStateImages.Add(Resources.presenceIdleBusyLarge);
                m_largeStateImages.Add(Resources.presenceIdleOnlineLarge);
                m_largeStateImages.Add(Resources.presenceOfflineLarge);
                m_largeStateImages.Add(Resources.presenceOnlineLarge);
                m_largeStateImages.Add(Resources.presenceUnknownLarge);
            }
        }

        /// <summary>
        /// Returns the proper index for the input <paramref name="availability"/>.
        /// </summary>
        /// <param name="availability">Availability being mapped</param>
        /// <returns>An integer</returns>
        private static int GetImageIndex(CommunicatorAvailability availability)
        {
            int index;

            // BeRightBack shares Away's slot 0. Unknown and any value not listed go to slot 8, so
            // the result is always 0 or 2–8 and stays inside both nine-item lists.
            switch(availability)
            {
                case CommunicatorAvailability.BeRightBack:
                case CommunicatorAvailability.Away:
                    index = 0;
                    break;

                case CommunicatorAvailability.Busy:
                    index = 2;
                    break;

                case CommunicatorAvailability.DoNotDisturb:
                    index = 3;
                    break;

                case CommunicatorAvailability.BusyIdle:
                    index = 4;
                    break;

                case CommunicatorAvailability.OnlineIdle:
                    index = 5;
                    break;

                case CommunicatorAvailability.Offline:
                    index = 6;
                    break;

                case CommunicatorAvailability.Online:
                    index = 7;
                    break;

                case CommunicatorAvailability.Unknown:
                    index = 8;
                    break;

                default:
                    index = 8;
                    break;
            }

            return index;
        }

        /// <summary>
        /// Gets the corresponding presence state image for the given <paramref name="presenceAvailability"/> type.
        /// </summary>
        /// <param name="presenceAvailability">Type of presence <see cref="CommunicatorAvailability"/></param>
        /// <param name="useLargeStateIcons">Denotes wehter to use large state image <c>true</c> or small state image <c>false</c></param>
        /// <returns>A <see cref="Image"/> containing the presnece symbol for the given input</returns>
        public static Image GetStateImage(CommunicatorAvailability presenceAvailability, bool useLargeStateIcons)
        {
            // GetImageIndex is applied to whichever list the flag picks; for example, DoNotDisturb
            // maps to slot 3, which is presenceDNDLarge for large icons in the generic set and
            // LyncDND for small icons in the Lync set.
            return useLargeStateIcons ? m_largeStateImages[GetImageIndex(presenceAvailability)] : m_smallStateImages[GetImageIndex(presenceAvailability)];
        }

        /// <summary>
        /// Method is used to return a string representation of the given Availability state.
        /// </summary>
        /// <param name="presenceAvailability"><paramref name="presenceAvailability"/> being converted.</param>
        /// <returns>Presence string instance.</returns>
        public static string GetStateString(CommunicatorAvailability presenceAvailability)
        {
            // The labels group values differently from the icons: BusyIdle reads as Busy and
            // OnlineIdle as Inactive, while BeRightBack gets its own label even though it shares
            // Away's icon. Any value not listed reads as Unknown.
            switch (presenceAvailability)
            {
                case CommunicatorAvailability.Away:
                    return Resources.Away;

                case CommunicatorAvailability.BeRightBack:
                    return Resources.BeRightBack;

                case CommunicatorAvailability.Busy:
                    return Resources.Busy;

                case CommunicatorAvailability.DoNotDisturb:
                    return Resources.DoNotDisturb;

                case CommunicatorAvailability.BusyIdle:
                    return Resources.Busy;

                case CommunicatorAvailability.OnlineIdle:
                    return Resources.Inactive;

                case CommunicatorAvailability.Offline:
                    return Resources.Offline;

                case CommunicatorAvailability.Online:
                    return Resources.Available;

                default:
                    return Resources.Unknown;
            }
        }

        /// <summary>
        /// Converts the given Communicator client status enum value to its corresponding string
        /// </summary>
        /// <param name="presenceStatus">Presence status being converted.</param>
        /// <returns>presence string instance.</returns>
        public static string GetStateString(CommunicatorStatus presenceStatus)
        {
            // Idle and Online both read as Available, and the Local* values report the client's
            // own server connection steps. Values not listed fall back to Unknown, the same as the
            // explicit Unknown case.
            switch(presenceStatus)
            {
                case CommunicatorStatus.Away:
                    return Resources.Away;

                case CommunicatorStatus.BeRightBack:
                    return Resources.BeRightBack;

                case CommunicatorStatus.Busy:
                    return Resources.Busy;

                case CommunicatorStatus.DoNotDisturb:
                    return Resources.DoNotDisturb;

                case CommunicatorStatus.Idle:
                    return Resources.Available;

                case CommunicatorStatus.InAConference:
                    return Resources.InAConference;

                case CommunicatorStatus.Inactive:
                    return Resources.Inactive;

                case CommunicatorStatus.InAMeeting:
                    return Resources.InAMeeting;

                case CommunicatorStatus.Invisible:
                    return Resources.Invisible;

                case CommunicatorStatus.LocalConnectingToServer:
                    return Resources.ConnectingToServer;

                case CommunicatorStatus.LocalDisconnectingFromServer:
                    return Resources.DisconnectingFromServer;

                case CommunicatorStatus.LocalFindingServer:
                    return Resources.FindingServer;

                case CommunicatorStatus.LocalSynchronizingWithServer:
                    return Resources.SynchronizingWithServer;

                case CommunicatorStatus.Offline:
                    return Resources.Offline;

                case CommunicatorStatus.Online:
                    return Resources.Available;

                case CommunicatorStatus.OnThePhone:
                    return Resources.OnThePhone;

                case CommunicatorStatus.OutOfOffice:
                    return Resources.OutOfOffice;

                case CommunicatorStatus.OutToLunch:
                    return Resources.OutToLunch;

                case CommunicatorStatus.Unknown:
                    return Resources.Unknown;

                case CommunicatorStatus.UrgentInterruptionsOnly:
                    return Resources.UrgentInterruptionsOnly;

                default:
                    return Resources.Unknown;
            }
        }
    }
}
