/*
 * Creates Elasticsearch users during installation and does nothing in uninstall mode. It reads the
 * configured username and password, creates the default elastic user, then creates a user with
 * those values. Any exception is logged and turned into a retry message in mErrors instead of
 * propagating, and ConfigureErrorDetail runs on every exit, including the early return.
 */
using System;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions.Elasticsearch
{
    public class SetCredentials : BaseActionTask
    {
        public SetCredentials() : base() { }

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                Logger.Log(this, Level.Info, "Started SetCredentials task...");
                if (Data.GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(this, Level.Info, "This task will not execute in uninstall mode.");
                    return;
                }
                // When no ElasticsearchCredsData is configured, both values stay empty and are
                // still passed to CreateNewUser.
                var username = string.Empty;
                var password = string.Empty;
                Data.ElasticsearchCredsData creds = Data.GlobalData.ConfigurationData.GetDataForType<Data.ElasticsearchCredsData>();
                if (creds != null)
                {
                    username = creds.Username;
                    password = creds.Password;
                }

                jaltaRen.MCC.Server.Common.Elasticsearch.Security.CredentialManager.CreateDefaultElasticUser();
                jaltaRen.MCC.Server.Common.Elasticsearch.Security.CredentialManager.CreateNewUser(username, password);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error,
                        "Exception caught while attempting to set Elasticsearch credentials: {0}", ex);
                mErrors.AppendLine(
                    "Exception caught while attempting to set Elasticsearch credentials. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(this, Level.Info, "Finished SetCredentials task");
        }
    }
}
