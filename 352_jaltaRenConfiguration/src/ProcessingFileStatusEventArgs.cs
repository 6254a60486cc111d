/*
 * Event data that carries the constructor's strFile argument, exposed read-only as CurrentForm.
 */
using System;

public class ProcessingFileStatusEventArgs : EventArgs
{
	string m_strCurForm;

	public string CurrentForm
	{
		get { return m_strCurForm; }
	}


	public ProcessingFileStatusEventArgs(string strFile)
	{
		m_strCurForm = strFile;
	}
}
