/*
 * Writes and deletes a queue's dial plan and hold-music settings on FreeSwitch through the base
 * device adapter's WriteToFreeSwitchWebServer, supplying the query builders that the base calls.
 * Write loads the queue's playlist into mPlayListName and mSiteRefID before the write, and the MOH
 * query depends on those fields. The server adapter also creates this class to delete or rebuild
 * queue dial plans, passing the media server as parent.
 */
using System;
using System.Collections;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    internal class SipQueueWriteBackAdapter : SipDeviceWriteBackAdapter, IMediaSync<QueueBase>
    {
        private string mPlayListName = string.Empty;
        private Guid mSiteRefID = Guid.Empty;

        #region IMediaSync Members

        public void Write(QueueBase entity)
        {

            Logger.Log(this, Level.Info, string.Format("SIP Queue Write Back {0}", entity));

            // The playlist fields are cleared first, so a queue with no hold-music playlist
            // sends none.
            mPlayListName = string.Empty;
            mSiteRefID = Guid.Empty;
            if (entity.FKMusicOnHoldPlaylist != Guid.Empty)
            {
                var fplaylist = Playlist.GetByID(entity.FKMusicOnHoldPlaylist);
                // Unlike the server adapter, the playlist is named here by its folder name, not
                // its ID.
                mPlayListName = fplaylist.FolderName;
                mSiteRefID = fplaylist.SiteRefId;
            }

            WriteToFreeSwitchWebServer(entity);
            
            // Set only when the write returns without throwing.
            entity.ExistsOnMediaServer = true;
        }

        public void Delete(QueueBase entity)
        {
            Logger.Log(this, Level.Info, string.Format("SIP Queue Write Back {0} - Deleting", entity));
            WriteToFreeSwitchWebServer(entity, ActionType.Delete);
        }

        #endregion

        protected override string GetDialPlanConfigurationQueryString<T>(T entity, ActionType actionType, T parentEntity)
        {
            var tempMedEntity = ((IMediaEntity)entity);
            var tempParentEntity = parentEntity as BusinessObjects.SIP.SIPMediaServer;
            string tempRingbackTone = null;
            // A SIPMediaServer parent is used directly; otherwise the queue's media server is
            // loaded by its reference ID, so the old server that the server adapter passes during
            // a site move supplies the old tenant.
            var pms = tempParentEntity ?? (MediaServerBase.GetByID(tempMedEntity.MediaServerRefId));
            var pmsSiteRefId = pms.SiteRefId;

            if (!String.IsNullOrEmpty(pms.RingtoneAudioFile))
            {
                // A configured ringtone gives the site's song root path, a backslash and the file
                // name; without one the country's default ringback tone is used.
                tempRingbackTone = Song.GetFullPath(string.Empty,pmsSiteRefId) + "\\" +  pms.RingtoneAudioFile;
            }
            else
            {
                tempRingbackTone = SIPAdapterHelper.GetRingbackTone(pms.CountryRefID);
            }



            if (actionType == ActionType.Update)
            {
                // The stored queue supplies the old dialable expression, so the web server can
                // replace it with the new one.
                var oldEntity = SIPQueue.GetByID(entity.ID);

                return string.Format(
                    "?DialPlanConfiguration Action={0}&oldname={1}&oldexpression={2}&newname={3}&newexpression={4}&playlist={5}&dialplan={6}&tenant={7}&newalternateringtone={8}",
                    actionType, oldEntity.ID, oldEntity.Dialable, entity.ID,
                    ((IMediaEntity)entity).Dialable, mPlayListName, @"default", pmsSiteRefId, tempRingbackTone);
            }

            // Queue dial plans go in the "default" dial plan, not the "public" one used for
            // endpoints.
            return string.Format(
                "?DialPlanConfiguration Action={0}&name={1}&expression={2}&playlist={3}&dialplan={4}&tenant={5}&alternateringtone={6}",
                actionType, entity.ID, ((IMediaEntity)entity).Dialable,
                mPlayListName, @"default", pmsSiteRefId, tempRingbackTone);
        }

        protected override string GetMohConfigurationQueryString(ActionType actionType)
        {
            // We do not want to carry out any actions that require this information if this is a delete.
            if (actionType != ActionType.Delete && !String.IsNullOrEmpty(mPlayListName))
            {
                // Unlike the server version, no context parameter is sent.
                return string.Format("?MohConfiguration Action={0}&name={1}&playlistfolder={2}",
                                     "Update", mPlayListName,Song.GetFullPath(mPlayListName,mSiteRefID));
            }

            return string.Empty;
        }
    }
}
