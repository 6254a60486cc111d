/*
 * Passes a set of redirect URIs to the CloudLink configuration helper when run through the CSLA
 * data portal and exposes the helper's boolean answer as Result.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    class UpdateCloudLinkRedirectUrisCommand : Csla.CommandBase
    {
        private string[] mRedirectUri;

        public UpdateCloudLinkRedirectUrisCommand(string[] redirectUris)
        {
            this.mRedirectUri = redirectUris;
        }

        /// <summary>
        /// Stays false until DataPortal_Execute runs, then holds whatever the helper returned.
        /// </summary>
        public bool Result { get; private set; }

        [Csla.ForceRunServerAttribute]
        protected override void DataPortal_Execute()
        {
            Result = CloudlinkConfigurationHelper.UpdateCloudLinkRedirectUris(mRedirectUri);
        }
    }
}
