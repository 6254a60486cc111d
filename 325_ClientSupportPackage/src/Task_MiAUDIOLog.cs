/*
 * Collects four groups of MiAUDIO-related files into the working directory. The first group is the
 * logs under Program Files plus a folder name from settings, searched recursively. The next two
 * are the PFMi* logs and the *.RTP files from the client directory under the registry's
 * installation folder. The last is the files in the service directory under that same folder. Each
 * group sets its own state, and the four are combined at the end. If the installation folder
 * cannot be read or the client directory is missing, the client and service steps are skipped and
 * the task fails.
 */
using System;
using System.IO;
using ClientSupportPackage.Properties;

namespace ClientSupportPackage
{
    internal class Task_MiAUDIOLog : BaseTask
    {
        public Task_MiAUDIOLog(string Name, string Description, bool RequiresAdminRights, bool IsSystem, bool IsRecommended ) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public override STATE Process()
        {
            try
            {
                // state1 tracks the Program Files logs, state2 the installation lookup plus the
                // PFMi* logs, state3 the RTP files, and state4 the service logs. state3 and state4
                // stay UNKNOWN only when state2 is FAIL, which already forces the overall result
                // to FAIL.
                STATE state1 = STATE.UNKNOWN;
                STATE state2 = STATE.UNKNOWN;
                STATE state3 = STATE.UNKNOWN;
                STATE state4 = STATE.UNKNOWN;

                String miAUDIOLogPath = Utility.AddSlashToFolderPath(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                String installationPath = string.Empty;
                String installationMiAUDIOPath = string.Empty;

                miAUDIOLogPath += Settings.Default.MiAUDIOLogsFolder;

                if(!Directory.Exists(miAUDIOLogPath))
                {
                    AddStatusMsg("MiAUDIO logs directory [" + miAUDIOLogPath + "] does not exist.", true);
                    AddStatusMsg("This is acceptable as not all client machines are using SoftPhone which requires MiAUDIO.", false);
                    // A missing folder here is a WARNING rather than a failure, so this group
                    // alone can lower the result to WARNING but never to FAIL.
                    state1 = STATE.WARNING;
                }
                else
                {
                    AddStatusMsg("MiAUDIO log files from [" + miAUDIOLogPath + "]", true);
                    // Subfolders are searched too, but CopyFiles puts everything directly into the
                    // working directory by file name. Two files with the same name in different
                    // subfolders therefore end with the later copy overwriting the earlier one.
                    String[] FilesToCopy = Directory.GetFiles(miAUDIOLogPath, "*.*", SearchOption.AllDirectories);
                    state1 = Utility.CopyFiles(m_WorkingDirectory, m_StatusMessages, FilesToCopy);
                }

                // An empty string is treated as failing to locate the client. The branch below
                // marks state2 FAIL, which also skips the PFMi*, RTP and service-log steps.
                installationPath = CISCommonRegistry.GetInstance().InstallationFolder;

                //if we retrieved nothing back - just error
                if(installationPath.Equals(string.Empty))
                {
                    AddStatusMsg(Environment.NewLine, true);
                    Logger.GetInstance().LogEventToFile(Logger.LOG_LEVEL.ERROR, "Could not obtain installation directory for the Contact Center Client");
                    AddStatusMsg("Could not obtain installation directory for the Contact Center Client", true);
                    state2 = STATE.FAIL;
                }
                else
                {
                    // Both paths start from the same installation folder and have their subfolder
                    // names from settings joined by plain concatenation. The trailing backslash is
                    // added only after the join.
                    installationMiAUDIOPath = installationPath;
                    installationPath += Settings.Default.ContactCenterClientDirectory;
                    installationPath = Utility.AddSlashToFolderPath(installationPath);

                    installationMiAUDIOPath += Settings.Default.MiAUDIOServiceDirectory;
                    installationMiAUDIOPath = Utility.AddSlashToFolderPath(installationMiAUDIOPath);
                }

                //if there was no error finding the installation path there continue with PFMi* Logs, and .RTP files
                if(state2 != STATE.FAIL)
                {
                    if(!Directory.Exists(installationPath))
                    {
                        AddStatusMsg(Environment.NewLine, true);
                        AddStatusMsg("Contact Center Client directory [" + installationPath + "] does not exist.", false);
                        state2 = STATE.FAIL;
                    }
                    else
                    {
                        // Only the top level is searched. Zero matches is set to PASS directly
                        // instead of passing an empty array to CopyFiles, which would return
                        // WARNING for zero files copied.
                        String[] FilesPFMiToFind = Directory.GetFiles(installationPath, "PFMi*.*", SearchOption.TopDirectoryOnly);
                        AddStatusMsg(Environment.NewLine, true);
                        AddStatusMsg("MiAUDIO log files from [" + installationPath + "]", true);
                        if(FilesPFMiToFind.Length == 0)
                        {
                            AddStatusMsg("No MiAUDIO log files found inthe Contact Center Client directory to copy to the Client Support Package, this is acceptable as SoftPhone may never have been run, or SoftPhone is running in version 5.6.", false);
                            state2 = STATE.PASS;
                        }
                        else
	                    {
                            state2 = Utility.CopyFiles(m_WorkingDirectory, m_StatusMessages, FilesPFMiToFind);
	                    }

                        //SOFTPHONE RTP FILES
                        String[] FilesRTPToFind = Directory.GetFiles(installationPath, "*.RTP", SearchOption.TopDirectoryOnly);
                        AddStatusMsg(Environment.NewLine, true);
                        AddStatusMsg("RTP files from [" + installationPath + "]", true);
                        if(FilesRTPToFind.Length == 0)
                        {
                            AddStatusMsg("No .RTP files found to copy to the Client Support Package, this is acceptable as .RTP files will not always exist.", false);
                            state3 = STATE.PASS;
                        }
                        else
                        {
                            state3 = Utility.CopyFiles(m_WorkingDirectory, m_StatusMessages, FilesRTPToFind);
                        }
	                }
                }

                //Added miAUDIO Service log file to client support pack.
                if(state2 != STATE.FAIL)
                {
                    // Reached only when state2 is not FAIL, that is, when the installation folder
                    // was found and the client directory existed. A missing service folder gives
                    // WARNING.
                    if(!Directory.Exists(installationMiAUDIOPath))
                    {
	                    AddStatusMsg(Environment.NewLine, true);
                        AddStatusMsg("jaltaRen MiAudio Emulation Server service logs directory [" + installationMiAUDIOPath + "] does not exist.  This is acceptable as the service may not have been run yet", false);
                        state4 = STATE.WARNING;
                    }
                    else
                    {
	                    AddStatusMsg(Environment.NewLine, true);
                        AddStatusMsg("jaltaRen MiAudio Emulation Server service log files from [" + installationMiAUDIOPath + "]", true);
                        String[] FilesToCopy = Directory.GetFiles(installationMiAUDIOPath, "*.*", SearchOption.TopDirectoryOnly);
                        state4 = Utility.CopyFiles(m_WorkingDirectory, m_StatusMessages, FilesToCopy);
                    }
                }

                // Any FAIL wins, PASS needs all four to be PASS, and otherwise any WARNING gives
                // WARNING. For example, PASS, PASS, PASS, WARNING gives WARNING, while WARNING
                // plus one FAIL gives FAIL.
                if(state1 == STATE.FAIL || state2 == STATE.FAIL || state3 == STATE.FAIL || state4 == STATE.FAIL)
                {
                    m_State = STATE.FAIL;
                }
                else if(state1 == STATE.PASS && state2 == STATE.PASS && state3 == STATE.PASS && state4 == STATE.PASS)
                {
                    m_State = STATE.PASS;
                }
                else if(state1 == STATE.WARNING || state2 == STATE.WARNING || state3 == STATE.WARNING || state4 == STATE.WARNING)
                {
                    m_State = STATE.WARNING;
                }

                return m_State;
            }
            catch(Exception e)
            {
                // Exceptions from the directory searches or registry access land here and fail the
                // whole task, discarding the per-group states gathered so far.
                Logger.GetInstance().LogExceptionToFile("Could not obtain MiAUDIO logs" , e);
                m_TaskException = e;
                m_State = BaseTask.STATE.FAIL;
                return m_State;
            }
        }
    }
}
