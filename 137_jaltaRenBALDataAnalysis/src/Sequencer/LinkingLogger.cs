/*
 * Keeps a static in-memory table of how SMDR records were linked to their previous records, and
 * can write that table out as CSV. LogLinking does nothing unless GenerateLinkageMap is set.
 * InitLinkingMap restarts the sequence counter and replaces the table, so it begins a fresh log.
 * With OnlyKeepLastLinkInformation on, which is the default, a record key seen before has its
 * existing row updated; otherwise every call adds a row. DumpToFile writes all rows held at that
 * moment.
 */
namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
	using System.IO;

	public class LinkingLogger
	{
		private static bool m_generateLinkageMap = false;

		private static LinkingLoggerData loggingData = new LinkingLoggerData();

		private static long m_logSequence;

		private static bool m_onlyKeepLastLinkInformation = true;

		public static bool OnlyKeepLastLinkInformation
		{
			get { return m_onlyKeepLastLinkInformation; }
			set { m_onlyKeepLastLinkInformation = value; }
		}

		public static bool GenerateLinkageMap
		{
			get { return m_generateLinkageMap; }
			set { m_generateLinkageMap = value; }
		}

		public static void InitLinkingMap()
		{
			LinkingLogger.m_logSequence = 0;
			loggingData = new LinkingLoggerData();
		}

		public static void LogLinking(string location, ISMDRRecord current, ISMDRRecord previous)
		{
			if (GenerateLinkageMap)
			{
				ulong currentRecordKey = RecordKeyGenerator.GetRecordKey(current);
				ulong previousRecordKey = RecordKeyGenerator.GetRecordKey(previous);
				// current must not be null because its Parser is read here; a null parser or a
				// null previous record is logged as the text "NULL".
				string currentRecord = current.Parser == null ? "NULL" : current.Parser.Record.ToString();
				string previousRecord = previous == null || previous.Parser == null ? "NULL" : previous.Parser.Record.ToString();

				bool isSameLogged = false;

				if (OnlyKeepLastLinkInformation)
				{
					// Linear scan of all rows on each call, so logging slows as the table grows.
					foreach (LinkingLoggerData.LinkLogsRow row in loggingData.LinkLogs.Rows)
					{
						if (row.RecordKey == currentRecordKey)
						{
							//outcome matters, no need to track function path anymore
							row.Seq = m_logSequence;
							// The function path accumulates, e.g. "A" then location "B" gives "A
							// -> B".
							row.Function = row.Function + " -> " + location;

							//don't forget updating remaining keys
							row.RecordKey = currentRecordKey;
							row.PreviousRecordKey = previousRecordKey;
							row.CurrentRecord = currentRecord.TrimEnd();
							row.PreviousRecord = previousRecord.TrimEnd();

							isSameLogged = true;
							break;
						}
					}
				}
				if (!isSameLogged || !OnlyKeepLastLinkInformation)
				{
					loggingData.LinkLogs.AddLinkLogsRow(m_logSequence, location, currentRecordKey, previousRecordKey, currentRecord.TrimEnd(), previousRecord.TrimEnd());
				}

				// Advances on updates too, so Seq values in the table can have gaps.
				LinkingLogger.m_logSequence++;
			}
		}

		public static void DumpToFile(string location){
            StreamWriter writer = null;
			// Any exception from opening or writing is swallowed, so a failed dump gives the
			// caller no signal.
			try{
				writer = new StreamWriter(location);
				writer.WriteLine("Seq,Function,RecordKey,PreviousRecordKey,CurrentRecord,PreviousRecord");
				foreach (LinkingLoggerData.LinkLogsRow row in loggingData.LinkLogs.Rows)
				{
					//write data in CSV format
					writer.WriteLine(row.Seq.ToString() + "," + row.Function + "," + row.RecordKey.ToString() + "," + row.PreviousRecordKey.ToString() + "," + row.CurrentRecord + "," + row.PreviousRecord);
				}
				writer.Flush();
			}
			catch
			{}
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
		}

	}
}
