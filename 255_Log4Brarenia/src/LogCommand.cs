/*
 * Formats one log entry and writes it on the command processor's thread; Logger.log sets the four
 * properties below before queueing it. execute builds the text, drops it if its level is above
 * Logger.logLevel, and otherwise appends it to the current log file. After a file write fails,
 * Logger.isUnableToWriteLogFile is set and later entries go to the event log instead.
 */
using System;
using Log4Brarenia;
using System.IO;

namespace Log4Brarenia
{
    class LogCommand : Command
    {
        #region Public Properties

        /// <summary>
        /// Compared as an integer against Logger.logLevel, so lower values are more severe.
        /// </summary>
        public Logger.LevelEnum level { get; set; }
        public int threadId { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }

        #endregion

        #region Command Implementation

        public override string name
        {
            get
            {
                return "Log Command";
            }
        }

        public override void execute()
        {
            //Check if the log is being called properly
            if (Logger.logDirectoryPath == string.Empty)
            {
                // The path is empty only if it was never set, because the setter appends a
                // backslash. The processor discards this exception, so the entry is lost.
                throw (new Exception("Invalid property: 'logDirectoryPath'"));
            }

            //This section formats the log entry
            string strLog = Environment.NewLine;
            switch (this.level)
            {
                case Logger.LevelEnum.Audit:
                    strLog += "AUDIT ";
                    break;

                case Logger.LevelEnum.Fatal:
                    strLog += "FATAL ";
                    break;

                case Logger.LevelEnum.Error:
                    strLog += "ERROR ";
                    break;

                case Logger.LevelEnum.Warn:
                    strLog += "WARN  ";
                    break;

                case Logger.LevelEnum.Info:
                    strLog += "INFO  ";
                    break;

                case Logger.LevelEnum.Debug:
                    strLog += "DEBUG ";
                    break;
            }
            strLog += this.timeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff ");
            strLog += "<ThreadID=" + this.threadId.ToString() + "> ";
            // Indents every continuation line by eight spaces so it sits under its entry.
            strLog += this.message.Replace(Environment.NewLine, Environment.NewLine + "        ");

            try
            {
                // With logLevel Info (3), Warn (2) is written and Debug (4) is dropped; Audit (-1)
                // passes every defined level.
                if ((int)this.level <= (int)Log4Brarenia.Logger.logLevel)
                {
                    if (false == Logger.isUnableToWriteLogFile)
                    { 
                        File.AppendAllText(Logger.logFilePath, strLog); 
                    }
                    else
                    {
                        Logger.writeEventLog(strLog, this.level);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.writeEventLog(ex.ToString(), Logger.LevelEnum.Error);

                // Only the first failure sets the flag and sends this entry to the event log.
                if (false == Logger.isUnableToWriteLogFile)
                {
                    Logger.isUnableToWriteLogFile = true;
                    Logger.writeEventLog(strLog, this.level);
                }
                return;
            }
        }
        #endregion
    }
}
