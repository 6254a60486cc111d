/*
 * Rewrites an existing class-of-service row in the PBX table SX2K_COS from the given settings, and
 * does nothing when no row matches the given number. The current row is cloned, every field is set
 * on the clone, and the original and the clone are passed together to UpdateRow. The two
 * call-control and monitor columns are written only when the licence table reports Mitai/Tapi
 * computer integration. Otherwise they keep their current PBX values.
 */
namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades {
    using System.Data;
    using System.Linq;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
    using jaltaRen.Framework.Common.Data;
    using jaltaRen.Framework.Common.Utils;

    public class ClassOfServiceFacade : MixmlConnectorFacade {
        public ClassOfServiceFacade(string aIpAddress, string aUsername, string aPassword, bool aIsInGdmMode)
            : base(aIpAddress, aUsername, aPassword, aIsInGdmMode) {
        }

        /// <summary>
        /// aName is matched against the Class Of Service Number column. Booleans are converted with
        /// ToPbxBool, the comment passes through TrimToLength(15), and every TimeSpan is stored as
        /// whole seconds. aCallControlAllowed and aMonitorAllowed are ignored without the licence.
        /// </summary>
        public void UpdateCos(string aName,
                              string aComment,
                              bool aCallControlAllowed,
                              bool aMonitorAllowed,
                              bool aSmdrExternal,
                              bool aSmdrInternal,
                              System.TimeSpan aCallForwardDelay,
                              System.TimeSpan aCallForwardNoAnswerTimer,
                              bool aMessageWaiting,
                              bool aMessageWaitingAudibleToneNotification,
                              bool aDoNotDisturb,
                              bool aDoNotDisturbPermanent,
                              bool aPublicNetworkAccess,
                              bool aSuppressSimulatedCallControlMessage,
                              bool aRecordedAnnouncementDevice,
                              bool aAccepHotDeskLogin,
                              bool aVoiceMailPort,
                              System.TimeSpan aMessageLengthTimer,
                              System.TimeSpan aExpectedOffHookTimer,
                              bool aExternalHotDeskUserAnswerConfirmation,
                              System.TimeSpan aWorkTimer) {
            var cosRow = GetClassOfService(aName);
            if (cosRow != null) {
                // The clone carries over every column not set below and leaves cosRow intact to
                // serve as the current value for UpdateRow.
                var clonedRow = DataSetUtil.Clone(cosRow);
                clonedRow["Comment"] = aComment.TrimToLength(15);
                clonedRow["SMDR External"] = MixmlUtility.ToPbxBool(aSmdrExternal);
                clonedRow["SMDR Internal"] = MixmlUtility.ToPbxBool(aSmdrInternal);
                // Casting TotalSeconds to int truncates toward zero, so 2.9 seconds stores 2 and
                // 90.5 seconds stores 90.
                clonedRow["Call Forward - Delay"] = (int)aCallForwardDelay.TotalSeconds;
                clonedRow["Call Forward No Answer Timer"] = (int)aCallForwardNoAnswerTimer.TotalSeconds;
                clonedRow["Message Waiting"] = MixmlUtility.ToPbxBool(aMessageWaiting);
                clonedRow["Message Waiting Audible Tone Notification"] = MixmlUtility.ToPbxBool(aMessageWaitingAudibleToneNotification);
                clonedRow["Do Not Disturb"] = MixmlUtility.ToPbxBool(aDoNotDisturb);
                clonedRow["Do Not Disturb Permanent"] = MixmlUtility.ToPbxBool(aDoNotDisturbPermanent);
                clonedRow["Public Network Access via DPNSS"] = MixmlUtility.ToPbxBool(aPublicNetworkAccess);
                clonedRow["Suppress Simulated ZENVAFEN after ISDN Progress"] = MixmlUtility.ToPbxBool(aSuppressSimulatedCallControlMessage);
                clonedRow["Recorded Announcement Device"] = MixmlUtility.ToPbxBool(aRecordedAnnouncementDevice);
                clonedRow["Hot Desk Login Accept"] = MixmlUtility.ToPbxBool(aAccepHotDeskLogin);
                clonedRow["COV/ONS/E&amp;M Voice Mail Port"] = MixmlUtility.ToPbxBool(aVoiceMailPort);
                clonedRow["Answer Plus Message Length Timer"] = (int)aMessageLengthTimer.TotalSeconds;
                clonedRow["Answer Plus Expected Off-hook Timer"] = (int)aExpectedOffHookTimer.TotalSeconds;
                clonedRow["Hot Desk External User - Answer Confirmation"] = MixmlUtility.ToPbxBool(aExternalHotDeskUserAnswerConfirmation);
                clonedRow["Work Timer"] = (int)aWorkTimer.TotalSeconds;

                // Without the licence, these two columns keep the values copied from the current
                // row.
                if (HasLicenseForMitaiTapi()) {
                    clonedRow["HCI/CTI/TAPI Call Control Allowed"] = MixmlUtility.ToPbxBool(aCallControlAllowed);
                    clonedRow["HCI/CTI/TAPI Monitor Allowed"] = MixmlUtility.ToPbxBool(aMonitorAllowed);
                }
                mMixmlNode.UpdateRow("SX2K_COS", cosRow, clonedRow);
            }
        }

        /// <summary>
        /// Returns the first matching row, or null when the search finds none. A null result makes
        /// UpdateCos skip the update entirely.
        /// </summary>
        private DataRow GetClassOfService(string aNumber) {
            const string TABLE_TO_QUERY = "SX2K_COS";
            var SearchPair = new SearchPair("Class Of Service Number", aNumber);
            return SearchTableFor(TABLE_TO_QUERY, SearchPair).FirstOrDefault();
        }

        private bool HasLicenseForMitaiTapi() {
            // Reads only the first row of the licence table. Rows[0] throws when the table has no
            // rows, so the licence query must return at least one row.
            var licenseRow = mMixmlNode.ReadTable("CUS_LICENSE_AND_OPTIONS_SELECT").Rows[0];
            return MixmlUtility.ReadPbxBool(licenseRow, "Mitai/Tapi Computer Integration");
        }
    }
}
