using System;
using System.Collections.Specialized;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	public delegate void TrafficStatus(object sender, TrafficStatusEventEventArgs e);

	public class TrafficStatusEventEventArgs : EventArgs
	{
		private string _strMsg;
		private DateTime _When;
		private string _Who;

		public string Status { get { return _strMsg; } }

		public TrafficStatusEventEventArgs(string strStatusMsg, string strWho)
		{
			this._strMsg = strStatusMsg;
			_When = DateTime.Now;
			_Who = strWho;
		}
	}

    /// <summary>
	///  The ProcessTrafficFile class.<para />
	/// </summary>

	public class ProcessTrafficFile
	{
		// reader of raw binary data
		private RawDataFileReader m_rawDataFile;

		// data parsers extracters and writters
		private TrafficFormCollection m_cForms;

		/// <summary>
		/// This holds every line accepted so far, across forms and across files, until
		/// ClearAllFileDataCollection is called, so duplicates are detected between files too.
		/// </summary>
		protected StringCollection m_scAllFileData;

		// count of all data writen to all files
		private Int32 m_iWriteFormData;

		// event members
		public event TrafficStatus m_Status;

		/// <summary>
		///		A TrafficStatusEventEventArgs object is passed
		///		as the parameter
		/// </summary>
		/// <param name="E">TrafficStatusEventEventArgs</param>
		private void OnTrafficStatusEvent(TrafficStatusEventEventArgs E)
		{
			if(m_Status != null)
				m_Status(this, E);
		}

		/// <summary>
		/// character that splits multiple forms within a single file
		/// </summary>
		private Char C_C_SPLIT_DELIMITER = Convert.ToChar(12);

		/// <summary>
		/// default constructor
		/// </summary>
		public ProcessTrafficFile()
		{
			m_scAllFileData = new StringCollection();
		}

		/// <summary>
		/// The finalizer only drops the form list; nothing unmanaged is held here.
		/// </summary>
		~ProcessTrafficFile()
		{
			if(m_cForms != null)
			{
				m_cForms.Clear();
				m_cForms = null;
			}
		}

		/// <summary>
		/// Call this between unrelated batches, otherwise lines from earlier files keep rejecting
		/// later ones as duplicates.
		/// </summary>
		public void ClearAllFileDataCollection()
		{
			this.m_scAllFileData.Clear();
		}

		/// <summary>
		/// read the data from the forms in the selected file
		/// </summary>
		/// <param name="strFile"></param>
		/// <returns></returns>
		public bool ReadDataFile(Guid mediaServer, string strFile)
		{
			if(strFile.Length <= 0)
			{
				Logger.Log(Level.Warning, new Token("ReadDataFile"), "Nothing to read.  File name is empty.");

				return false;
			}
			else
			{
				if(OpenFile(strFile))
				{
					// split file contents in to forms
					string[] strForms;

					// The form-feed character (code 12) separates forms; a file with no form feed
					// yields one form holding the whole file, so the count is never zero.
					strForms = m_rawDataFile.FileContents.Split((char)C_C_SPLIT_DELIMITER);
						// get the number of forms
					int iFormCount = strForms.Length;

					if(iFormCount <= 0)
					{
						Logger.Log(Level.Warning, new Token("ReadDataFile"), "There were no forms found in the selected file: {0}", strFile);
					}
					else
					{
						// loop through every form
						for(int i=0; i<iFormCount; i++)
						{
							// skip empty forms
							if((strForms[i].Length <= 0))
							{
								// Empty pieces come from a leading, trailing or doubled form feed
								// and are dropped here, but the status index still counts them.
								continue;
							}

							// add the form to the collection
							AddForm(strForms[i], mediaServer);

							OnTrafficStatusEvent(new TrafficStatusEventEventArgs(
								String.Format("Handling form {0} of {1}", i, iFormCount), "ProcessTrafficFile.ReadDataFile"));
						}
					}
				}
				else
				{
					Logger.Log(Level.Fault, new Token("ReadDataFile"),"Open file {0} failed.", strFile);
				}
			}

			// no file is open and we actually are 
			// interested in every form, so close the 
			// file
			CloseFile(strFile);

			// This returns true even when opening failed, so callers cannot tell a bad file from a
			// read one.
			return true;
		}

		/// <summary>
		/// This walks the forms in file order. A Date form sets the date and interval that apply to
		/// every data form after it, until the next Date form. Returns the rows written by this
		/// call only.
		/// </summary>
		public int GenerateData(string strOutput)
		{
			this.m_iWriteFormData = 0;

			if(m_cForms != null)
			{
				Logger.Log(Level.Debug, new Token("GenerateData"), "Extract data from all {0} forms read from the file.", m_cForms.Count);

				// store one day at a time and omit blank date forms
				DateTime dtDate								= DateTime.MinValue;

				// store interval and omit blank interval
				int iInterval								= -1;

				// This keeps the log to one fault entry per call even when many Date forms fail.
				bool bErrorFound							= false;

				// loop through each form
				foreach(TrafficForm frmData in m_cForms)
				{
					// looking for date - need to store date to store when unified traffic is creating data
					if(frmData.FormType == TrafficForm.eFormType.Date)
					{
						try
						{
							Dates frmDate	= new Dates(frmData.FormData);

							if(frmDate != null)
							{
								// Status and log lines are raised only when the date or interval
								// changes, so repeated Date forms stay quiet.
								if(dtDate != frmDate.FormDate)
								{
									OnTrafficStatusEvent(new TrafficStatusEventEventArgs(String.Format("*** Date and time interval for data is {0} {1} ***", frmDate.FormDate.ToString("d"), frmDate.IntervalString), "ProcessTrafficFile.GenerateData"));
								
									Logger.Log(Level.Debug, new Token("GenerateData"), "*** Date and time interval for data is {0} {1} ***", frmDate.FormDate.ToString("d"), frmDate.IntervalString);
								}

								if(iInterval != frmDate.Interval)
									Logger.Log(Level.Debug, new Token("GenerateData"), "*** New time interval {0}", frmDate.Interval);

								dtDate						= frmDate.FormDate;
								iInterval					= frmDate.Interval;

								OnTrafficStatusEvent(new TrafficStatusEventEventArgs(
									String.Format("*** Current Date {0} and interval {1} - {2} ***.", dtDate.ToString("d"), iInterval, frmDate.IntervalString), "ProcessTrafficFile.GenerateData"));
							}
							else
							{
								// When no date is known, the following data forms are skipped
								// until a good Date form appears.
								dtDate						= DateTime.MinValue;
								iInterval					= -1;
								
                                Logger.Log(Level.Warning,new Token("GenerateData"), "Can't determine date from form.");
							}
						}
						catch(Exception ex)
						{
							if(!bErrorFound)
							{
								Logger.Log(Level.Fault, new Token("GenerateData"),  "An exception was encountered while generating data from the forms. {0}", ex);
								// reset so it doesn't affect other forms
								//	but will serve as an indication that there were issues.
								bErrorFound = true;
							}

							// should we skip all the forms as a result of a bad date??!!
							dtDate						= DateTime.MinValue;
							// A bad Date form clears the date as well, so data is never written
							// under the previous form's date.
							iInterval					= -1;
						}
					}
					else 
					{
						// Data forms that come before any Date form, or after a failed one, are
						// ignored without a message.
						if(dtDate != DateTime.MinValue)
						{
							// parse the data
							ParseForm(frmData, dtDate, iInterval, strOutput);
						}
					}
				}
			}
			else
			{
				Logger.Log(Level.Warning, new Token("GenerateData"), "Form collection is empty - nothing to do.");
			}

			OnTrafficStatusEvent(new TrafficStatusEventEventArgs(
				String.Format("Total data rows written {0}.", this.m_iWriteFormData), "ProcessTrafficFile.GenerateData"));

            return m_iWriteFormData;
        }

		/// <summary>
		/// parse data from the specified form
		/// </summary>
		/// <param name="frmData"></param>
		/// <param name="dtDate"></param>
		/// <param name="iInterval"></param>
		/// <param name="strBulkInsertLocation"></param>
		private void ParseForm(TrafficForm frmData, DateTime dtDate, Int32 iInterval, string strBulkInsertLocation)
		{
			if(frmData != null)
			{
				// only continue if you can create a data parser
				Traffic baseParser		= frmData.GetDeviceParser(dtDate, iInterval);
				if(baseParser != null)
				{
					// subscribe to status events of this instance only
					baseParser.m_Status += new TrafficStatus( baseParser_m_Status );

					// bubble event up
					OnTrafficStatusEvent(new TrafficStatusEventEventArgs(
						String.Format("Parsing Traffic Analysis form."), "ProcessTrafficFile.ParseForm"));

					// parse the data from the form
					baseParser.ParseForm(frmData.FormData);

					// bubble event up
					OnTrafficStatusEvent(new TrafficStatusEventEventArgs(
						String.Format("Writing Traffic Analysis data"), "ProcessTrafficFile.ParseForm"));

					// store rejected lines to remove from the collection
					StringCollection strRejected = new StringCollection();

					// check the collection for duplicates
					foreach(String strLine in baseParser.GetDataCollection())
					{
						// A line that matches an earlier one on its first five fields is kept out
						// of the output.
						if(AddtoAllFileDataCollection(strLine))
						{
							strRejected.Add(strLine);
							Logger.Log(Level.Warning, new Token("ParseForm"), "Duplicate traffic line detected.{0}{1}{2}The form type {3} might contain incorrect data.",
								Environment.NewLine, strLine, Environment.NewLine, baseParser.GetType());
						}
					}

					// remove the duplicates
					StringCollection strAllLines = baseParser.GetDataCollection();
					if(strAllLines != null)
					{
						foreach(string strRejectedLine in strRejected)
						{
							// StringCollection.Remove deletes only the first equal entry, once per
							// rejected copy.
							strAllLines.Remove(strRejectedLine);
						}
					}

					// get the data and write it to a file
					Int32 iFormDataWritten	= baseParser.WriteBulkInsertFile(strBulkInsertLocation);

					// keep a count of all data written to files
					this.m_iWriteFormData += iFormDataWritten;

					// bubble event up
					OnTrafficStatusEvent(new TrafficStatusEventEventArgs(
						String.Format("{0} rows of {1} data", iFormDataWritten, frmData.FormType), "ProcessTrafficFile.ParseForm"));
				}
			}
			else
			{
				Logger.Log(Level.Warning, new Token("ParseForm"), "Form is null - nothing to parse!");
			}
		}

		/// <summary>
		/// Returns true when the line is a duplicate. The key is the first five pipe-separated
		/// fields, each followed by a pipe; for example "1|7|srv|date|3|..." gives the key
		/// "1|7|srv|date|3|". In the layout written by the device parsers these are the device
		/// type, reporting number, media server, date and interval. The key must match the start
		/// of a stored line. Lines that are not duplicates are stored.
		/// </summary>
		private bool AddtoAllFileDataCollection(string newLine)
		{
			System.Text.StringBuilder sbNewLine
				= new System.Text.StringBuilder();

			string[] elements = newLine.Split('|');

			int iDuplicateElements = 0;

			foreach(string element in elements)
			{
				sbNewLine.Append(element + "|");

				iDuplicateElements ++;
				if(iDuplicateElements >= 5)
					break;
			}

			// This is a linear scan over every stored line, so the cost grows with the square of
			// the number of lines.
			foreach(string strLine in this.m_scAllFileData)
			{
				if(strLine.StartsWith(sbNewLine.ToString(), StringComparison.Ordinal))
				{
					return true;
				}
			}

			this.m_scAllFileData.Add(newLine);

			return false;
		}

		/// <summary>
		/// add form to the form collection
		/// </summary>
		/// <param name="strForm"></param>
		private void AddForm(string strForm, Guid mediaServer)
		{
			if(m_cForms == null)
			{
				m_cForms = new TrafficFormCollection();
			}

			OnTrafficStatusEvent(new TrafficStatusEventEventArgs("Adding form to collection.", "ProcessTrafficFile.AddForm"));

			if(m_cForms != null)
				m_cForms.Add(new TrafficForm(strForm, mediaServer));
		}

		/// <summary>
		/// A reader is reused when one exists. The method always returns true, so a failed open
		/// shows only as empty contents.
		/// </summary>
		private bool OpenFile(string strFile)
		{
			if(Logger.ShouldLog(Level.Trace))
				Logger.Log(Level.Trace, new Token("OpenFile"), "Opening file {0}", strFile);
			OnTrafficStatusEvent(
				new TrafficStatusEventEventArgs(String.Format("Opening file {0}", strFile), 
				"ProcessTrafficFile.OpenFile"));

			if(m_rawDataFile != null)
			{
				m_rawDataFile.ReadFile(strFile);
			}
			else
			{
				m_rawDataFile = new RawDataFileReader(strFile);
			}

			return true;
		}

		private void CloseFile(string strFile)
		{
			if(m_rawDataFile == null)
			{
				return;
			}

			if(Logger.ShouldLog(Level.Trace))
				Logger.Log(Level.Trace, new Token("CloseFile"), "Closing file {0}", strFile);
			OnTrafficStatusEvent(
				new TrafficStatusEventEventArgs(
				String.Format("Closing file {0}", strFile), "ProcessTrafficFile.CloseFile"));

			// Dropping the reader makes the next OpenFile build a new one.
			m_rawDataFile = null;
		}

		private void baseParser_m_Status(object sender, TrafficStatusEventEventArgs e)
		{
			OnTrafficStatusEvent(new TrafficStatusEventEventArgs(e.Status.ToString(), "ProcessTrafficFile.baseParser_m_Status"));
		}
	}

	/// <summary>
	/// The RawDataFileReader class.<para />
	/// </summary>
	public class RawDataFileReader
	{
		// the file to read
		private string m_strFileToRead;
		// store the uncompressed file contents
		private readonly System.Text.StringBuilder m_sbFileContents
			= new System.Text.StringBuilder();

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="strFile"></param>
		public RawDataFileReader(string strFile)
		{
			// Reading happens in the constructor, so a bad path leaves FileContents empty and does
			// not throw.
			this.m_strFileToRead	= string.Empty;

			ReadFile(strFile);
		}

		public void ReadFile(string strFile)
		{
			if(strFile.Length <= 0)
			{
				Logger.Log(Level.Warning, "Selected file name is empty. Nothing to read.");
				return;
			}

			this.m_strFileToRead	= strFile;

			using(RawDataFile rdFile	= new RawDataFile())
			{
				// reset uncompressed file string
				this.m_sbFileContents.Length = 0;

				// open the selected file
				if(rdFile.Open(this.m_strFileToRead))
				{
					// loop through the entire file
					string strLine		= string.Empty;
					while(rdFile.Pop(ref strLine))
					{
						// append the line to our string buffer
						this.m_sbFileContents.Append(strLine);
						// Each line gets a CRLF again so the regex anchors and the form-feed split
						// still see the line structure.
						this.m_sbFileContents.Append("\r\n");
					}
				}
				else
				{
					Logger.Log(Level.Warning, "Failed to open the raw data file: {0}", strFile);
				}
			}
		}

		/// <summary>
		/// the entire contents of the file
		/// </summary>
		public string FileContents
		{
			get
			{
				return this.m_sbFileContents.ToString();
			}
		}
	}
}
