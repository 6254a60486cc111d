/*
 * Runs the Windows msinfo32 tool from Common Program Files\Microsoft Shared\MSInfo and waits for
 * it to exit. The tool writes a text report into the working directory, named after the machine,
 * so a computer called PC01 yields PC01.txt. The state then comes from SetStateToPassedIfPossible.
 * Any exception while building the path or starting the process is logged, stored, and turns the
 * task to FAIL.
 */
using System;
using System.IO;
using ClientSupportPackage.Properties;

namespace ClientSupportPackage
{
	internal class Task_MSInfo : BaseTask
	{
		public Task_MSInfo(string Name , string Description , bool RequiresAdminRights , bool IsSystem, bool IsRecommended) : base (Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
		{
		}

		public override STATE Process()
		{
			try
			{		
				System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
				String fileName = System.Environment.MachineName + ".txt";
				String commonProgramFiles;

				commonProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
				commonProgramFiles = Utility.AddSlashToFolderPath(commonProgramFiles);	

				commonProgramFiles += @"Microsoft Shared" + "\\" + @"MSInfo" + "\\" + @"msinfo32.exe"; 

				info.FileName = commonProgramFiles;
				// The report path is wrapped in quotes so a working directory containing spaces
				// stays one argument.
				info.Arguments = @"/report " + "\"" + Utility.AddSlashToFolderPath(m_WorkingDirectory) + fileName + "\"";
				info.UseShellExecute = false;

				using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(info))
				{
					proc.WaitForExit();
				}

				AddStatusMsg("File [" + fileName + "] saved to Client Support Package", true);

				SetStateToPassedIfPossible();	
			}
			catch(Exception e)
			{
                Logger.GetInstance().LogExceptionToFile("Unable to capture msinfo32 nfo file", e);
                m_TaskException = e;
                m_State = BaseTask.STATE.FAIL;
				return m_State;
			}

			return m_State;
		}		
	}
}
