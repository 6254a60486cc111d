/*
 * Takes one snapshot of the running processes and reports each one's name, ID and three memory
 * figures in two places. The first is RunningProcesses.csv in the working directory, and the
 * second is lines added to the status messages. Both writers receive the same array, with the CSV
 * written first. Each returns a success flag, and Process maps the pair of flags to the task
 * state.
 */
using System;
using System.Diagnostics;
using System.IO;
using ClientSupportPackage.Properties;

namespace ClientSupportPackage
{
    internal class Task_RunningProcesses : BaseTask
    {
        private const String RUNNING_PROCESS_FILE_NAME = "RunningProcesses.csv";

        public Task_RunningProcesses(String Name , String Description , bool RequiresAdminRights , bool IsSystem, bool IsRecommended) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public override STATE Process()
        {
            bool m_CSVStatus = false;
            bool m_ResultsStatus = false;

            try
            {
                Process[] processList = System.Diagnostics.Process.GetProcesses();

                m_CSVStatus = WriteCSVFile(processList);
                m_ResultsStatus = CreateResultsString(processList);

                if(m_CSVStatus)
                {
                    AddStatusMsg(Environment.NewLine, false);
                    AddStatusMsg("CSV file RunningProcesses.csv has been saved to Client Support Package which can be used for further analysis in Microsoft Excel", false);
                }

                // Both false gives FAIL. Exactly one false gives WARNING, for example a CSV that
                // was written while the status lines failed. Both true defers to
                // SetStateToPassedIfPossible.
                if(!m_CSVStatus && !m_ResultsStatus)
                {
                    m_State = BaseTask.STATE.FAIL;
                }
                else if(!m_CSVStatus || !m_ResultsStatus)
                {
                    m_State = BaseTask.STATE.WARNING;
                }
                else if(m_CSVStatus && m_ResultsStatus)
                {
                    SetStateToPassedIfPossible();
                }
            }
            catch(Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Unable to capture running processes" , e);
                m_TaskException = e;
                m_State = BaseTask.STATE.FAIL;
                return m_State;
            }

            return m_State;
        }

        bool WriteCSVFile(Process [] processList)
        {
            StreamWriter writer = null;

            // Only the process name is wrapped in quotes; the ID and the three byte counts are
            // written as bare numbers.
            const string row = "\"{0}\",{1},{2},{3},{4}";

            try
            {
                writer = new StreamWriter(Utility.AddSlashToFolderPath(m_WorkingDirectory) + RUNNING_PROCESS_FILE_NAME);	

                //Force an autoflush after each write for *immediate* disk writing, so it is not held in buffer
                writer.AutoFlush = true;

                writer.WriteLine("Name,ID,\"Private Memory Size\",\"Virtual Memory Size\",\"Working Set\"");

                // Reading a memory property can throw for a process that has exited since the
                // snapshot. The catch then returns false, and because of AutoFlush the rows
                // written before that point stay in the file.
                foreach(Process nextOne in processList)
                {
                    writer.WriteLine(string.Format(row , nextOne.ProcessName, nextOne.Id.ToString(), nextOne.PrivateMemorySize64.ToString(), nextOne.VirtualMemorySize64.ToString(), nextOne.WorkingSet64.ToString()));
                }
                
                return true;
            }
            catch(Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Could not obtain running process information" , e);
                return false;
            }
            finally
            {
                // The file is closed on both the success and the exception path. writer is null
                // only when the StreamWriter constructor itself failed.
                if(writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        bool CreateResultsString(Process[] processList)
        {
            try
            {
                // Mirrors the CSV header without quotes. If this method fails partway, the lines
                // already added remain in the status messages.
                AddStatusMsg("Name,ID,Private Memory Size,Virtual Memory Size,Working Set",true);
                AddStatusMsg("-----------------------------------------------------------",true);

                foreach(Process nextOne in processList)
                {
                    const string row = "{0},{1},{2},{3},{4}";
                    AddStatusMsg(string.Format(row , nextOne.ProcessName, nextOne.Id.ToString(), nextOne.PrivateMemorySize64.ToString(), nextOne.VirtualMemorySize64.ToString(), nextOne.WorkingSet64.ToString()), true);
                }
                return true;
            }
            catch(Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Could not obtain running process information" , e);
                return false;
            }
        }
    }
}
