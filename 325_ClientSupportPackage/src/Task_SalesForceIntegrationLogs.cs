/*
 * Copies the two Salesforce CTI integration log files into the working directory; their paths are
 * stored as values under a current-user registry key. Process first checks that the key exists,
 * then calls AttemptToCopySingleSalesForceLogFile once per value name. Each call reopens the key,
 * reads the path and returns PASS, WARNING or FAIL. Process combines the two results with FAIL
 * taking precedence, then all-PASS, then WARNING.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace ClientSupportPackage
{
	internal class Task_SalesForceIntegrationLogs : BaseTask
	{
        private const String SALESFORCE_REG_HIVE = @"Software\Salesforce.com\CTI";

		public Task_SalesForceIntegrationLogs(string Name , string Description , bool RequiresAdminRights , bool IsSystem, bool IsRecommended) : base (Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
		{
		}

		public override STATE Process()
		{
			try
			{
                STATE state1 = STATE.UNKNOWN;
                STATE state2 = STATE.UNKNOWN;
                
                RegistryKey rKey = Registry.CurrentUser.OpenSubKey(SALESFORCE_REG_HIVE);

                //first check if the overall hive exists
                //if not, it is probable that the integration has not been run, and this is acceptable
                //then we really cant proceed any further with the rest of the method
                if(rKey == null)
                {
                    AddStatusMsg("The SalesForce.com registry hive does not exist, this is acceptable as the integration may not have been run yet.", true);
                    state1 = STATE.WARNING;
                    state2 = STATE.WARNING;
                }
                else
                {
                    // This open only tests whether the key exists, so it is closed at once; each
                    // helper call reopens the key itself.
                    rKey.Close();
                    state1 = AttemptToCopySingleSalesForceLogFile("BrowserConnectorLogFile", "Browser Connector");
                    state2 = AttemptToCopySingleSalesForceLogFile("CtiConnectorLogFile", "CTI Connector");
                }

                //SalesForce logs
                if(state1 == STATE.FAIL || state2 == STATE.FAIL)
                {
                    m_State = STATE.FAIL;
                }
                else if(state1 == STATE.PASS && state2 == STATE.PASS)
                {
                    m_State = STATE.PASS;
                }
                else if(state1 == STATE.WARNING || state2 == STATE.WARNING )
                {
                    m_State = STATE.WARNING;
                }

                return m_State;
			}
			catch(Exception e)
			{
                Logger.GetInstance().LogExceptionToFile("General failure trying to obtain SalesForce.com Integration log files" , e);
                m_TaskException = e;
                m_State = BaseTask.STATE.FAIL;
				return m_State;
			}
        }

        /// <summary>
        /// Returns WARNING when either the registry value or the file it names is missing, PASS
        /// when the copy succeeds, and FAIL when the copy throws. The copy overwrites any file of
        /// the same name in the working directory.
        /// </summary>
        STATE AttemptToCopySingleSalesForceLogFile(String regKey , String logFriendlyName)
        {
            STATE returnState;

            RegistryKey rKey;
            String logFilePath = String.Empty;

            rKey = Registry.CurrentUser.OpenSubKey(SALESFORCE_REG_HIVE);

            try
            {
                // GetValue returns null for a missing value name, which leads to the warning
                // branch below. A value that is not a string makes the cast throw, and that
                // exception reaches the catch in Process.
                logFilePath = (string)rKey.GetValue(regKey);
            }
            finally
            {
                rKey.Close();
            }

            if(logFilePath != null)
            {
                if(File.Exists(logFilePath))
                {
                    try
                    {
                        FileInfo file = new FileInfo(logFilePath);

                        File.Copy(logFilePath , m_WorkingDirectory + "\\" + file.Name , true);
                        AddStatusMsg("Copied file [" + logFilePath + "] to client support package" , true);
                        returnState = STATE.PASS;
                    }
                    catch(Exception e)
                    {
                        Logger.GetInstance().LogExceptionToFile("Could not get copy SalesForce.com Integration log file " + logFilePath + " to working directory" , e);
                        // The exception is stored on the task, but the method still returns FAIL
                        // normally, so Process goes on to attempt the second file.
                        m_TaskException = e;
                        returnState = STATE.FAIL;
                    }
                }
                else
                {
                    String warnMsg = "The SalesForce.com " + logFriendlyName + " log file does not exist.";
                    warnMsg += Environment.NewLine;
                    warnMsg += "This is normal as the Integration may not have been run yet";
                    AddStatusMsg(warnMsg , true);
                    return STATE.WARNING;
                }
            }
            else
            {
                String warnMsg = "The SalesForce.com " + logFriendlyName + " log file registry key does not exist.";
                warnMsg += Environment.NewLine;
                warnMsg += "This is normal as the Integration may not be installed or has not been run yet.";
                AddStatusMsg(warnMsg , true);
                return STATE.WARNING;
            }

            return returnState;
        }
    }
}
