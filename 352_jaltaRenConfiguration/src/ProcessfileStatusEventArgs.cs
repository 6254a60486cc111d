/*
 * Event data that carries one string, set at construction and exposed read-only as CurrentFile.
 */
using System;

public class ProcessFileStatusEventArgs : EventArgs
{
	string m_strCurFile;

	public string CurrentFile
	{
		get { return m_strCurFile; }
	}


	public ProcessFileStatusEventArgs(string strFile)
	{
		m_strCurFile = strFile;
	}
}
