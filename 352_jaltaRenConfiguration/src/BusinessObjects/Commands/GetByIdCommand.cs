/*
 * Fetches one media server by ID: the ID is stored at construction and queried against the media
 * server collection when the command executes.
 */
using System;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    internal class GetByIdCommand : CommandBase
    {
        private readonly Guid mId;

        internal GetByIdCommand(Guid aId)
        {
            this.mId = aId;
        }

        public MediaServerBase MediaServer { get; private set; }

        protected override void DataPortal_Execute()
        {
            // MediaServer stays null when no media server has this ID.
            MediaServer = new MediaServerCollection().Where(MediaServerBase.Properties.ID, mId).Load().FirstOrDefault();
        }
    }
}
