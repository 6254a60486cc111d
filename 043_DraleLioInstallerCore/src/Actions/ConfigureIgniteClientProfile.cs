/*
 * When the Ignite feature is selected, builds an Ignite tab profile for this install. It loads the
 * ExtendedTabs.xml template from the install directory, fills the format placeholders in three
 * element texts, and saves the result as ExtendedTabsProfile.xml in the same folder. The selection
 * comes from the EnableFeatureData that the UI placed in the global configuration data. Every
 * exception ends in the catch, including the one thrown when selection data is missing; the catch
 * only logs it, and ConfigureErrorDetail runs in the finally block either way.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    public class ConfigureIgniteClientProfile : BaseActionTask
    {
        public override void Process()
        {
            try
            {
                var configData = GlobalData.ConfigurationData.GetDataForType<EnableFeatureData>();
                // Missing selection data counts as a failure, but the throw below lands in this
                // method's own catch, so it is only logged and nothing is appended to mErrors.
                if (configData?.SelectorData == null) //The UI did not supply any selection data to use....
                {
                    Logger.Log(Level.Info, "CreateShortcutTask couldn't fetch any SelectionData");
                    throw new Exception("CreateShortcutTask couldn't fetch any SelectionData");
                }

                // True when at least one item with the Ignite identifier is selected; with no such
                // item the whole XML step is skipped.
                bool igniteSelected = configData.SelectorData.ItemDetails
                    .Where(detail => detail.Identifier == DraleLioFeature.Ignite)
                    .Any(detail => detail.Selected);

                if (igniteSelected)
                {
                    Logger.Log(Level.Info, "Modifying Ignite profile configuration");

                    var document = new XmlDocument();
                    var originalProfilePath = Path.Combine(Client.InstallDir, @"Applications\Ignite\ExtendedTabs.xml");
                    var profilePath = Path.Combine(Client.InstallDir, @"Applications\Ignite\ExtendedTabsProfile.xml");
                    Logger.Log(Level.Info, string.Format("Attempting to convert {0} to {1}", originalProfilePath, profilePath));

                    if (File.Exists(originalProfilePath))
                    {
                        document.Load(originalProfilePath);

                        // Each template text is used as a format string with a single argument, so
                        // it may only reference {0}. A higher index throws FormatException, and a
                        // missing node makes SelectSingleNode return null, which fails on
                        // InnerText. Both cases end in the catch below.
                        XmlNode image = document.SelectSingleNode("/tabdata/tab/image");
                        image.InnerText = string.Format(image.InnerText, Path.Combine(Client.InstallDir, @"Applications\Ignite"));       //[0] The location on the file system

                        XmlNode tooltip = document.SelectSingleNode("/tabdata/tab/tooltip");
                        tooltip.InnerText = string.Format(tooltip.InnerText, "Ignite");                                             //[1] Used to create the local channel

                        XmlNode contentURL = document.SelectSingleNode("/tabdata/tab/contenturl");
                        contentURL.InnerText = string.Format(contentURL.InnerText, Common.EnterpriseIPAddress);                     //[2] The enterprise ip address

                        // An existing profile is made writable before it is deleted, because a
                        // read-only file would make File.Delete throw; the template file itself is
                        // never overwritten.
                        if (File.Exists(profilePath))
                        {
                            File.SetAttributes(profilePath, FileAttributes.Normal);
                            File.Delete(profilePath);
                        }

                        document.Save(profilePath);
                    }
                    else
                    {
                        Logger.Log(Level.Info, "{0} does not exist.", originalProfilePath);
                    }

                    // This message is logged even when the template was absent and nothing was
                    // written.
                    Logger.Log(Level.Info, "Finished modifying Ignite profile configuration");
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Info, "Exception caught while attempting to configure the Ignite: " + exception);
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }
    }
}
