using System.Configuration;

namespace jaltaRen.Realtime
{
	/// <summary>
	/// The "RTStreamSettings" section of the application's config file, which RealtimeFactory reads.
	/// An attribute left out takes the factory's own default.
	/// </summary>
	public class RTStreamConfiguration : ConfigurationSection
	{
		[ConfigurationProperty("BenchmarkModeEnabled", DefaultValue = false)]
		public bool BenchmarkModeEnabled { get { return (bool)this["BenchmarkModeEnabled"]; } }

		[ConfigurationProperty("ConnectUsingNewStream", DefaultValue = true)]
		public bool ConnectUsingNewStream { get { return (bool)this["ConnectUsingNewStream"]; } }

		[ConfigurationProperty("RealtimePort", DefaultValue = 5030)]
		public int RealtimePort { get { return (int)this["RealtimePort"]; } }
	}
}
