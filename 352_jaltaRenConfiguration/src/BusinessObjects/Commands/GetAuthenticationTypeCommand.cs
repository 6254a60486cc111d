using System;

using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    [Serializable]
    public class GetAuthenticationTypeCommand : Csla.CommandBase
    {
        public Common.AuthenticationType GetAuthenticationType { get; private set; }

        /// <summary>
        /// Any failure reading the enterprise setting falls back to DraleLio, so callers always get a
        /// value rather than an exception.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            try
            {
                GetAuthenticationType = LookUpManager.Enterprise.AuthenticationType;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to determined the authentication type, default to DraleLio auth: {0}", e);
                GetAuthenticationType = Common.AuthenticationType.DraleLio;
            }
        }
    }
}
