/*
 * A stream data manager that backs its stream with a NullStream and runs no data alarm checks.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.Services.Collector
{
	internal class InternalStreamDataMgr : StreamDataMgr
	{
		internal InternalStreamDataMgr(Node node, StreamTypes streamType) : base(node, streamType)
		{}

		public override void InitCollectorStream(string connectionString, bool bIsRedundant)
		{
			BaseCollectorStream collectorStream = GetCollectorStream(bIsRedundant);
			// A NullStream is created and added only when GetCollectorStream returns none for this
			// flag.
			if (collectorStream == null)
			{
				collectorStream = new NullStream(this, connectionString);
				m_collectorStreams.Add(collectorStream);
			}
		}

		protected override void CheckDataAlarms()
		{}
	}
}
