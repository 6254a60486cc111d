namespace jaltaRen.Reporting.Properties
{
    internal partial class Resources
    {
        internal static string TgrpAvgACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgACDTimeToAnswer
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string TgrpAvgACDTimeToAnswer_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgACDTimeToAnswer_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgExternalACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgExternalACDDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgExternalACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgExternalACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgExternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgExternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgExternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgExternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgExternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgExternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgExternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgExternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgInternalACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgInternalACDDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgInternalACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgInternalACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgInternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgInternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgInternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgInternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgInternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgInternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgInternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgInternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgNonACDTimeToAnswer
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgNonACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string TgrpAvgNonACDTimeToAnswer_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgOutDuration", resourceCulture);
            }
        }

        internal static string TgrpAvgOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpAvgTimeToAbandon
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgTimeToAbandon", resourceCulture);
            }
        }

        internal static string TgrpAvgTimeToAbandon_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }

        internal static string TgrpBusyPeak1
        {
            get
            {
                return ResourceManager.GetString("TgrpBusyPeak1", resourceCulture);
            }
        }

        internal static string TgrpBusyPeak1_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpBusyPeak1_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAbandonCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAbandonCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAbandonCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAbandonCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAccountCodes
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAccountCodes", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAccountCodes_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAccountCodes_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkACDCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkACDTimeToAnswer
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string TgrpByTrunkACDTimeToAnswer_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkACDTimeToAnswer_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgACDTimeToAnswer
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgACDTimeToAnswer_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgACDTimeToAnswer_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgExternalACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgExternalACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgExternalACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgExternalACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgExternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgExternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgExternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgExternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgExternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgExternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgExternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgExternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgInternalACDDuraiton
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgInternalACDDuraiton", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgInternalACDDuraiton_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgInternalACDDuraiton_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgInternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgInternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgInternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgInternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgInternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgInternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgInternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgInternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgNonACDTimeToAnswer
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgNonACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgNonACDTimeToAnswer_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgOutDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgTimeToAbandon
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgTimeToAbandon", resourceCulture);
            }
        }

        internal static string TgrpByTrunkAvgTimeToAbandon_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkAvgTimeToAbandon_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkBusyPeak1
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkBusyPeak1", resourceCulture);
            }
        }

        internal static string TgrpByTrunkBusyPeak1_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkBusyPeak1_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkConference
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkConference", resourceCulture);
            }
        }

        internal static string TgrpByTrunkConference_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkConference_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalACDCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalNonACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalNonACDCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalNonACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalOutCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalOutCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalOutCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalOutCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkExternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkExternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalACDCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalNonACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalNonACDCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalNonACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalOutCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalOutCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalOutCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalOutCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkInternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkInternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkName
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkName", resourceCulture);
            }
        }

        internal static string TgrpByTrunkName_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkName_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkNonACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkNonACDCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkNonACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkNonACDTimeToAnswer
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkNonACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string TgrpByTrunkNonACDTimeToAnswer_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkOutAccountCodes
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkOutAccountCodes", resourceCulture);
            }
        }

        internal static string TgrpByTrunkOutAccountCodes_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkOutAccountCodes_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkOutCount
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkOutCount", resourceCulture);
            }
        }

        internal static string TgrpByTrunkOutCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkOutCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkOutDuration", resourceCulture);
            }
        }

        internal static string TgrpByTrunkOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkReporting
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkReporting", resourceCulture);
            }
        }

        internal static string TgrpByTrunkReporting_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkReporting_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkRequeue
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkRequeue", resourceCulture);
            }
        }

        internal static string TgrpByTrunkRequeue_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkRequeue_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkShortACD
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkShortACD", resourceCulture);
            }
        }

        internal static string TgrpByTrunkShortACD_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkShortACD_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkShortNonACD
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkShortNonACD", resourceCulture);
            }
        }

        internal static string TgrpByTrunkShortNonACD_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkShortNonACD_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkShortOut
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkShortOut", resourceCulture);
            }
        }

        internal static string TgrpByTrunkShortOut_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkShortOut_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkTimeToAbandon
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkTimeToAbandon", resourceCulture);
            }
        }

        internal static string TgrpByTrunkTimeToAbandon_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkTimeToAbandon_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkTransferIn
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkTransferIn", resourceCulture);
            }
        }

        internal static string TgrpByTrunkTransferIn_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkTransferIn_tooltip", resourceCulture);
            }
        }

        internal static string TgrpByTrunkTransferOut
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkTransferOut", resourceCulture);
            }
        }

        internal static string TgrpByTrunkTransferOut_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpByTrunkTransferOut_tooltip", resourceCulture);
            }
        }

        internal static string TgrpConference
        {
            get
            {
                return ResourceManager.GetString("TgrpConference", resourceCulture);
            }
        }

        internal static string TgrpConference_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpConference_tooltip", resourceCulture);
            }
        }

        internal static string TgrpExternalACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalACDCount", resourceCulture);
            }
        }

        internal static string TgrpExternalACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpExternalACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalACDDuration", resourceCulture);
            }
        }

        internal static string TgrpExternalACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpExternalNonACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalNonACDCount", resourceCulture);
            }
        }

        internal static string TgrpExternalNonACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpExternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpExternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpExternalOutCount
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalOutCount", resourceCulture);
            }
        }

        internal static string TgrpExternalOutCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalOutCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpExternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpExternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpExternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpInternalACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalACDCount", resourceCulture);
            }
        }

        internal static string TgrpInternalACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpInternalACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalACDDuration", resourceCulture);
            }
        }

        internal static string TgrpInternalACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpInternalNonACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalNonACDCount", resourceCulture);
            }
        }

        internal static string TgrpInternalNonACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpInternalNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpInternalNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpInternalOutCount
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalOutCount", resourceCulture);
            }
        }

        internal static string TgrpInternalOutCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalOutCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpInternalOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalOutDuration", resourceCulture);
            }
        }

        internal static string TgrpInternalOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpInternalOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpNonACDCount
        {
            get
            {
                return ResourceManager.GetString("TgrpNonACDCount", resourceCulture);
            }
        }

        internal static string TgrpNonACDCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpNonACDCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpNonACDDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpNonACDDuration", resourceCulture);
            }
        }

        internal static string TgrpNonACDDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpNonACDDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpNonACDTimeToAnswer
        {
            get
            {
                return ResourceManager.GetString("TgrpNonACDTimeToAnswer", resourceCulture);
            }
        }

        internal static string TgrpNonACDTimeToAnswer_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpNonACDTimeToAnswer_tooltip", resourceCulture);
            }
        }

        internal static string TgrpOutAccountCodes
        {
            get
            {
                return ResourceManager.GetString("TgrpOutAccountCodes", resourceCulture);
            }
        }

        internal static string TgrpOutAccountCodes_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpOutAccountCodes_tooltip", resourceCulture);
            }
        }

        internal static string TgrpOutCount
        {
            get
            {
                return ResourceManager.GetString("TgrpOutCount", resourceCulture);
            }
        }

        internal static string TgrpOutCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpOutCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpOutDuration
        {
            get
            {
                return ResourceManager.GetString("TgrpOutDuration", resourceCulture);
            }
        }

        internal static string TgrpOutDuration_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpOutDuration_tooltip", resourceCulture);
            }
        }

        internal static string TgrpRequeueCount
        {
            get
            {
                return ResourceManager.GetString("TgrpRequeueCount", resourceCulture);
            }
        }

        internal static string TgrpRequeueCount_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpRequeueCount_tooltip", resourceCulture);
            }
        }

        internal static string TgrpShortACD
        {
            get
            {
                return ResourceManager.GetString("TgrpShortACD", resourceCulture);
            }
        }

        internal static string TgrpShortACD_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpShortACD_tooltip", resourceCulture);
            }
        }

        internal static string TgrpShortNonACD
        {
            get
            {
                return ResourceManager.GetString("TgrpShortNonACD", resourceCulture);
            }
        }

        internal static string TgrpShortNonACD_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpShortNonACD_tooltip", resourceCulture);
            }
        }

        internal static string TgrpShortOut
        {
            get
            {
                return ResourceManager.GetString("TgrpShortOut", resourceCulture);
            }
        }

        internal static string TgrpShortOut_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpShortOut_tooltip", resourceCulture);
            }
        }

        internal static string TgrpTimeToAbandon
        {
            get
            {
                return ResourceManager.GetString("TgrpTimeToAbandon", resourceCulture);
            }
        }

        internal static string TgrpTimeToAbandon_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpTimeToAbandon_tooltip", resourceCulture);
            }
        }

        internal static string TgrpTransferIn
        {
            get
            {
                return ResourceManager.GetString("TgrpTransferIn", resourceCulture);
            }
        }

        internal static string TgrpTransferIn_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpTransferIn_tooltip", resourceCulture);
            }
        }

        internal static string TgrpTransferOut
        {
            get
            {
                return ResourceManager.GetString("TgrpTransferOut", resourceCulture);
            }
        }

        internal static string TgrpTransferOut_tooltip
        {
            get
            {
                return ResourceManager.GetString("TgrpTransferOut_tooltip", resourceCulture);
            }
        }

        internal static string Then
        {
            get
            {
                return ResourceManager.GetString("Then", resourceCulture);
            }
        }

        internal static string today
        {
            get
            {
                return ResourceManager.GetString("today", resourceCulture);
            }
        }

        internal static string TombstoneHeader_ToolTipBody
        {
            get
            {
                return ResourceManager.GetString("TombstoneHeader_ToolTipBody", resourceCulture);
            }
        }

        internal static string TombstoneHeader_ToolTipHeader
        {
            get
            {
                return ResourceManager.GetString("TombstoneHeader_ToolTipHeader", resourceCulture);
            }
        }

        internal static string toolTip_FreezeColumn
        {
            get
            {
                return ResourceManager.GetString("toolTip_FreezeColumn", resourceCulture);
            }
        }

        internal static string toolTip_UnFreezeColumn
        {
            get
            {
                return ResourceManager.GetString("toolTip_UnFreezeColumn", resourceCulture);
            }
        }

        internal static string ToolTipLabelDeviceType
        {
            get
            {
                return ResourceManager.GetString("ToolTipLabelDeviceType", resourceCulture);
            }
        }

        internal static string ToolTipLabelField
        {
            get
            {
                return ResourceManager.GetString("ToolTipLabelField", resourceCulture);
            }
        }

        internal static string ToolTipLabelName
        {
            get
            {
                return ResourceManager.GetString("ToolTipLabelName", resourceCulture);
            }
        }

        internal static string ToolTipLabelStreamType
        {
            get
            {
                return ResourceManager.GetString("ToolTipLabelStreamType", resourceCulture);
            }
        }

        internal static string TooMuchData
        {
            get
            {
                return ResourceManager.GetString("TooMuchData", resourceCulture);
            }
        }

        internal static string TooMuchData_Title
        {
            get
            {
                return ResourceManager.GetString("TooMuchData_Title", resourceCulture);
            }
        }
    }
}
