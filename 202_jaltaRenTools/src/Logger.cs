/*
 * Collects log messages in memory and writes them to a text file only when Save is called. Either
 * constructor fixes the file path once. WriteLine appends to the in-memory list, and Save
 * overwrites the file with a timestamp header followed by every message in the order added.
 */
using System;
using System.IO;
using System.Collections.Specialized;

namespace jaltaRen.Tools
{
    public class Logger
    {
        private StringCollection m_Messages;
        private string _LogFileName;

        public Logger(string sShortName)
        {
            m_Messages = new StringCollection();
            // GetTempPath ends with a separator, so the short name is appended directly.
            _LogFileName = Path.GetTempPath() + sShortName;
        }

        public Logger(string sShortName, string sDirectory)
        {
            m_Messages = new StringCollection();

            if (!sDirectory.EndsWith("\\"))
                sDirectory += "\\";

            _LogFileName = sDirectory + sShortName;
        }

        public string LogFileName
        {
            get
            {
                return _LogFileName;
            }
        }

        public void WriteLine(string sLogMessage)
        {
            m_Messages.Add(sLogMessage);
        }

        public void Save()
        {
            // Messages are not cleared after saving, so a second Save rewrites the whole list
            // again.
            StreamWriter myStreamWriter = File.CreateText(_LogFileName);
            StringEnumerator myStringEnumerator = m_Messages.GetEnumerator();

            StreamWriter mySW = myStreamWriter;

            mySW.WriteLine("Log created: " + DateTime.Now.ToString());
            while (myStringEnumerator.MoveNext())
                mySW.WriteLine(myStringEnumerator.Current);

            mySW.Close();
            mySW = null; myStringEnumerator = null;
        }
    }
}
