/*
 * Removes leftover CC For Lync shortcuts from the jaltaRen Software Inc Start Menu folder by
 * running one DeleteShortcutTask per name, configured only through its parameter list. Three
 * shortcuts are removed from the Start Menu alone. The management shortcut is then removed
 * together with its desktop copy. Failures are logged as friendly warnings and never added to
 * mErrors, because the log text treats a shortcut that is already gone as acceptable.
 */
using System;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// This class is used to delete old CC For Lync shortcuts.
    /// </summary>
    public class DeleteCcForLyncStartMenuShortcuts : BaseActionTask
    {
        /// <summary>
        /// Processes this instance.
        /// </summary>
        public override void Process()
        {
            NotifyTaskProgressStatus("Deleting old CC For Lync Shortcuts", andLog: true);
            foreach (var shortcutName in new string[] { "Ignite", "YourSite Explorer","Contact Center Client" })
            {
                // Each deletion has its own try, so one failing name does not stop the rest of the
                // loop.
                try
                {
                    var action = new DeleteShortcutTask
                    {
                        Parameters = new System.Collections.Generic.List<TaskParameter>
                        {
                            new TaskParameter("shortcutPath", "jaltaRen Software Inc"),
                            new TaskParameter("shortcutName", shortcutName)
                        }
                    };

                    action.Process();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning,"Friendly Warning: exception caught while attempting to delete old CC For Lync Start Menu Shortcut {0}. If it does not exist then this is okay. Exception: {1}", shortcutName, ex);
                }
            }

            try
            {
                // Differs from the loop only in the alsoDeleteDesktopShortcut parameter, which is
                // passed as the string True.
                var action2 = new DeleteShortcutTask
                {
                    Parameters = new System.Collections.Generic.List<TaskParameter>
                    {
                        new TaskParameter("shortcutPath", "jaltaRen Software Inc"),
                        new TaskParameter("shortcutName", "jaltaRen Contact Center Management"),
                        new TaskParameter("alsoDeleteDesktopShortcut","True")
                    }
                };

                action2.Process();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning,"Friendly Warning: exception caught while attempting to delete old CC For Lync Start Menu Shortcut {0}. If it does not exist then this is okay. Exception: {1}", "jaltaRen Contact Center Management", ex);
            }
        }
    }
}
