/*
 * Generates an RSA key pair for the UnifyPhone feature and stores it in a named key container when
 * the configuration asks for it. Process checks two independent triggers, the UnifyPhone feature
 * selection and the ForceRunUP flag, and each one calls CreateKeys, so both can fire in one run.
 * CreateKeys always generates new keys for the "Rotate Client Credentials" deployment and
 * otherwise creates them only if the container is missing. In silent mode it also writes the
 * public key to unifyPhone.txt in the install directory.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

using DraleLio.Installer.Core.Data;

using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    public class CreateUnifyPhoneKeysTask : BaseActionTask
    {
        /// <summary>
        /// Static and shared by every instance; the existence check, the store and the public-key
        /// read all use this one container name.
        /// </summary>
        private static string containerName = "KeyContainerUP";

        public override void Process()
        {
            Logger.Log(this, Level.Info, "Starting CreateUnifyPhoneKeysTask...");

            try
            {
                EnableFeatureData enableFeatureData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();

                if (enableFeatureData != null && enableFeatureData.SelectorData != null)
                {
                    // Any selected item with the UnifyPhone identifier triggers key creation; with
                    // no such item, or none of them selected, this branch only logs.
                    if (enableFeatureData.SelectorData.ItemDetails.Where(detail => detail.Identifier == DraleLioFeature.UnifyPhone).Any(detail => detail.Selected))
                    {
                        Logger.Log(this, Level.Info, "CreateUnifyPhoneKeysTask was forced to generate new UnifyPhone credentials on demand.");
                        CreateKeys();
                    }
                    else
                    {
                        Logger.Log(this, Level.Info, "UnifyPhone feature set to false.");
                    }
                }


                // Checked even when the feature branch has already called CreateKeys. Outside the
                // rotate deployment the second call finds the container and reuses it, but in the
                // rotate deployment it generates and stores a second new pair.
                ClientCredsData ccData = GlobalData.ConfigurationData.GetDataForType<ClientCredsData>();
                if (ccData != null)
                {
                    if (ccData.ForceRunUP)
                    {
                        Logger.Log(this, Level.Info, "CreateUnifyPhoneKeysTask was forced to rotate UnifyPhone credentials on demand.");
                        CreateKeys();
                    }
                    else
                    {
                        Logger.Log(this, Level.Info, "Skipping CreateUnifyPhoneKeysTask as ForceRunUP is set to false.");
                    }
                }
                else
                {
                    Logger.Log(this, Level.Info, "Rotate UnifyPhone set to false.");
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and then passed on, so the installer sees this step fail.
                Logger.Log(this, Level.Severe, ex.ToString());
                throw;
            }
        }

        public void CreateKeys()
        {
            RSAKeyHandler rsaKeyHandler = new RSAKeyHandler();
            RSAParameters privateKey;

            //Always generate keys for rotate client credentials flow
            if ((StringUtil.EqualsIgnoreCase(GlobalData.ConfigurationData.DeploymentName, "Rotate Client Credentials")))
            {
                Logger.Log(this, Level.Info, "Generating new UP keys for rotate client credentials flow");
                privateKey = rsaKeyHandler.GenerateRSAKeys();
                rsaKeyHandler.StoreKeyInContainer(containerName, privateKey);
                Logger.Log(this, Level.Info, "New UnifyPhone keys successfully stored on key container");
            }
            else if (!(rsaKeyHandler.KeyContainerExists(containerName)))
            {
                Logger.Log(this, Level.Info, "Key container {0} not found. Generating new UP keys for install/repair flow.", containerName);
                privateKey = rsaKeyHandler.GenerateRSAKeys();
                rsaKeyHandler.StoreKeyInContainer(containerName, privateKey);
                Logger.Log(this, Level.Info, "New UnifyPhone keys successfully stored on key container");
            }
            else
            {
                Logger.Log(this, Level.Info, "Using already existing UP key container {0}.", containerName);
            }

            // The public key is read back from the container rather than taken from the in-memory
            // privateKey, so the file is written even when an existing container was reused and no
            // keys were generated.
            if (GlobalData.ConfigurationData.SilentMode)
            {
                CreateFileTask createFile = new CreateFileTask(SettingsCommonWrapper.InstallDir, rsaKeyHandler.RetrieveAndSerializePublicKeyFromContainer(containerName), "unifyPhone.txt");
                createFile.Execute();
            }
        }
    }
}
