/*
 * Holds the settings for the installer's closing page and builds the action that launches a
 * program when Finish is pressed. The constructor stores a lambda in LaunchAction, and the lambda
 * reads FinishedPageStyle, ProcessToStart and Common.InstallDir only when it runs. Values set
 * after construction, such as those filled in by XML deserialization, are therefore the ones used.
 * LaunchAction is excluded from XML, and because XmlSerializer builds objects through the
 * parameterless constructor, a deserialized instance gets the same lambda. ToString renders the
 * settings as a multi-line summary.
 */
using DraleLio.Installer.Core.Pages;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Text;
using System.Xml.Serialization;

namespace DraleLio.Installer.Core.Data
{
    public class FinishedData: BaseData
    {
        public string ProcessToStart { get; set; }
        public string ProcessCheckboxText { get; set; }
        public string ProcessOnStartupCheckboxText { get; set; }
        public string ProcessDescription { get; set; }
        public bool JoinCustomerExperienceProgram { get; set; }
        public bool DisplayCustomerExperienceProgram { get; set; }
        public bool ReviewReleaseNotes { get; set; }
        public bool DisplayReviewReleaseNotes { get; set; }
        public bool IsLaunchApplicationChecked { get; set; }
        public bool AddToStartup { get; set; }
        public FinishedPageType FinishedPageStyle { get; set; }

        /// <summary>
        /// Action performed when the Finish button is pressed on the finished page.
        /// </summary>
        [XmlIgnore()]
        public Action LaunchAction { get; set; }
        
        public FinishedData()
        {
            // The path is chosen in two rounds: first a primary path for the page style, then, if
            // no file exists there, a secondary one.
            LaunchAction = new Action(() =>
            {
                string fileName;
                // For the five named styles the path comes from a resource format string with the
                // install directory inserted; any other style uses ProcessToStart exactly as
                // given.
                switch (FinishedPageStyle)
                {
                    case FinishedPageType.ccc:
                        fileName = string.Format(Properties.Resources.FinishedPageCCCProcess, Common.InstallDir);
                        break;
                    case FinishedPageType.yse:
                        fileName = string.Format(Properties.Resources.FinishedPageYSEProcess, Common.InstallDir);
                        break;
                    case FinishedPageType.ignite:
                        fileName = string.Format(Properties.Resources.FinishedPageIgniteProcess, Common.InstallDir);
                        break;
                    case FinishedPageType.ccmweb:
                        fileName = string.Format(Properties.Resources.FinishedPageZenvafenWebProcess, Common.InstallDir);
                        break;
                    case FinishedPageType.archive:
                        fileName = string.Format(Properties.Resources.FinishedPageESMProcess, Common.InstallDir);
                        break;
                    default:
                        fileName = ProcessToStart;
                        break;
                }

                // This is only reached as a fallback when the primary path names no existing file.
                // For ccc, yse and ignite the secondary path uses the Core resource strings. For
                // ccmweb, archive and the default case the same path as before is recomputed, so
                // for them the fallback changes nothing.
                if (!System.IO.File.Exists(fileName))
                {
                    switch (FinishedPageStyle)
                    {
                        case FinishedPageType.ccc:
                            fileName = string.Format(Properties.Resources.FinishedPageCCCCoreProcess, Common.InstallDir);
                            break;
                        case FinishedPageType.yse:
                            fileName = string.Format(Properties.Resources.FinishedPageYSECoreProcess, Common.InstallDir);
                            break;
                        case FinishedPageType.ignite:
                            fileName = string.Format(Properties.Resources.FinishedPageIgniteCoreProcess, Common.InstallDir);
                            break;
                        case FinishedPageType.ccmweb:
                            fileName = string.Format(Properties.Resources.FinishedPageZenvafenWebProcess, Common.InstallDir);
                            break;
                        case FinishedPageType.archive:
                            fileName = string.Format(Properties.Resources.FinishedPageESMProcess, Common.InstallDir);
                            break;
                        default:
                            fileName = ProcessToStart;
                            break;
                    }
                }

                // Starts whichever path the two rounds settled on; no further existence check is
                // made before the call.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(fileName));
            });
        }

        /// <summary>
        /// Lists the settings one per line under a header line, with each bool printed as True or
        /// False.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendLine("The following Finished Data has been fetched:");
            retVal.AppendLine(string.Format("ProcessToStart: {0}", this.ProcessToStart));
            retVal.AppendLine(string.Format("ProcessCheckboxText: {0}", this.ProcessCheckboxText));
            retVal.AppendLine(string.Format("ProcessOnStartupCheckboxText: {0}", this.ProcessOnStartupCheckboxText));
            retVal.AppendLine(string.Format("ProcessDescription: {0}", this.ProcessDescription));
            retVal.AppendLine(string.Format("JoinCustomerExperienceProgram: {0}", this.JoinCustomerExperienceProgram));
            retVal.AppendLine(string.Format("DisplayCustomerExperienceProgram: {0}", this.DisplayCustomerExperienceProgram));
            retVal.AppendLine(string.Format("ReviewReleaseNotes: {0}", this.ReviewReleaseNotes));
            retVal.AppendLine(string.Format("FinishedPageStyle: {0}", this.FinishedPageStyle));
            retVal.AppendLine(string.Format("AddToStartup: {0}", this.AddToStartup));
            retVal.AppendLine(string.Format("IsLaunchApplicationChecked: {0}", this.IsLaunchApplicationChecked));
            return retVal.ToString();
        }
    }
}
