namespace jaltaRen.BAL.DataAnalysis.FtpCollector
{
	/// <summary>
	/// Traffic records are filed by the file's date only, without parsing, into
	/// T&lt;yyyyMMdd&gt;.txt.
	/// </summary>
	internal class TrafficFiler
		: RecordFiler
	{

		public TrafficFiler(Node node)
			: base(node)
		{
			m_filePrefix = "T";
		}

		/// <summary>
		/// files the traffic record into the correct directory
		/// </summary>
		/// <param name="record">traffic record</param>
		/// <param name="anchorDate">date of file</param>
		public override void File(string record, System.DateTime anchorDate)
		{
			InitWriter(anchorDate);
			if (m_currentWriter != null)
			{
				// Write, not WriteLine, is used, so any line breaks must already be part of the
				// record.
				m_currentWriter.Write(record);
			}
		}
	}
}
