/*
 * Sends music-on-hold commands to FreeSwitch for a Playlist. It reuses the device adapter's write
 * path but overrides the dial-plan query builder, so that step sends MohConfiguration commands
 * that name the playlist ID and the folder Song.GetFullPath gives for it.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    internal class SIPMOHWriteBackAdapter
        : SipDeviceWriteBackAdapter, IMediaSync<Playlist>
    {
        private string LogHeader = "SIPMOHWriteBackAdapter";

        public SIPMOHWriteBackAdapter()
        {

        }

        #region IMediaSync Members

        /// <summary>
        /// The Unknown passed here is not used as is: for any call other than Delete, the inherited
        /// write path recomputes the action from the playlist's new, deleted and dirty state.
        /// </summary>
        public void Write(Playlist aEntity)
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, LogHeader, string.Format("SIP MOH Write Back {0}", aEntity.ToString()));
            WriteToFreeSwitchWebServer(aEntity, ActionType.Unknown);
        }

        public void Delete(Playlist aEntity)
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, LogHeader, string.Format("SIP MOH Write Back {0} - Deleting", aEntity.ToString()));
            WriteToFreeSwitchWebServer(aEntity, ActionType.Delete);
        }

        #endregion

        /// <summary>
        /// The old folder uses the old entity's SiteRefId and the new folder the entity's own. The name is the playlist
        /// ID, so an update moves nothing unless ID or site change.
        /// </summary>
        protected override string GetDialPlanConfigurationQueryString<T>(T entity, ActionType actionType, T parentEntity)
        {
            // Action is written as the enum name, such as Add or Delete. For Update, the stored
            // playlist is loaded again by ID to supply the old values.
            string queryString = string.Empty;
            if (actionType == ActionType.Update)
            {
                Playlist oldEntity = Playlist.GetByID(entity.ID);
                queryString = string.Format("?MohConfiguration Action={0}"
                                + "&oldname={1}"
                                + "&oldplaylistfolder={2}"
                                + "&newname={3}"
                                + "&newplaylistfolder={4}"
                                , new object[] { actionType
                                                , oldEntity.ID
                                                , Song.GetFullPath(oldEntity.ID.ToString(), oldEntity.SiteRefId)
                                                , entity.ID
                                                , Song.GetFullPath(entity.ID.ToString(), (entity as Playlist).SiteRefId)});
            }
            else
            {
                // Add, Delete and Unknown send a single name, which is the playlist ID, and a
                // playlistfolder, which is its full path for the playlist's SiteRefId.
                queryString = string.Format("?MohConfiguration Action={0}"
                                        + "&name={1}"
                                        + "&playlistfolder={2}"
                                        , new object[] { actionType
                                                        , entity.ID
                                                        , Song.GetFullPath(entity.ID.ToString(), (entity as Playlist).SiteRefId)});
            }
            return queryString;
        }
    }
}
