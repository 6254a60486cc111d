/*
 * A collector stream that always reports itself configured and connected, so Collect never calls
 * Connect.
 */
namespace jaltaRen.Services.Collector
{
	internal class NullStream : BaseCollectorStream
	{
		internal NullStream(StreamDataMgr dataMgr, string connString) : base (dataMgr, connString)
		{
			m_bConfigurationOK = true;
		}

		public override bool IsConnected
		{
			get { return (true); }
		}

		protected override void ParseConnectionString()
		{}
	}
}
