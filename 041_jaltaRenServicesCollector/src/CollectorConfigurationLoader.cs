/*
 * Turns raw string settings from a derived class's LoadConfigValue into int, double and bool
 * values, each falling back to a supplied default.
 */
namespace jaltaRen.Services.Collector
{
	public abstract class CollectorConfigurationLoader
	{
		public abstract string LoadConfigValue(string key);
		public int LoadInt(string key, int defaultValue)
		{
			int val = defaultValue;
			string parameter = this.LoadConfigValue(key);
			// A null or empty setting keeps the default, and text that fails to parse also returns
			// it, e.g. "abc" with default 5 gives 5.
			if (!string.IsNullOrEmpty(parameter))
			{
				if (!int.TryParse(parameter, out val))
				{
					val = defaultValue;
				}
			}
			return val;
		}

		public double LoadDouble(string key, double defaultValue)
		{
			double val = defaultValue;
			string parameter = this.LoadConfigValue(key);
			if (!string.IsNullOrEmpty(parameter))
			{
				// On a parse failure TryParse leaves val at 0, not at defaultValue, so it is reset
				// to the default.
				if (!double.TryParse(parameter, out val))
				{
					val = defaultValue;
				}
			}
			return val;
		}

		public bool LoadBool(string key, bool defaultValue)
		{
			bool val = defaultValue;
			string parameter = this.LoadConfigValue(key);
			if (!string.IsNullOrEmpty(parameter))
			{
				if (!bool.TryParse(parameter, out val))
				{
					val = defaultValue;
				}
			}
			return val;
		}
	}
}
