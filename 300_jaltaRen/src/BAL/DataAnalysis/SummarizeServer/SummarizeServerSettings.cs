/*
 * Keeps the summarize server's tuning values in static fields. The static constructor fills them
 * with fixed defaults, and Load then overwrites them from appSettings, key by key. The read-only
 * properties return whatever the fields hold, so a read made before Load, or without it, sees the
 * defaults. GetLoggingLevel reads its key on each call instead of caching it. Three delegate types
 * taking acquire-work-item responses are declared alongside.
 */
using System;
using System.Configuration;

namespace jaltaRen.BAL.DataAnalysis.SummarizeServer
{
	//--------------------------------------------
	public class SummarizeServerSettings
	{
		//-----------------------------------------
		private static int m_ServiceTimeout;
		public static int ServiceTimeout
		{
			get
			{
				return m_ServiceTimeout;
			}
		}
		private static int m_ThreadTick;
		public static int ThreadTick
		{
			get
			{
				return m_ThreadTick;
			}
		}
		private static int m_DaysBeforeFlush;
		public static int DaysBeforeFlush
		{
			get
			{
				return m_DaysBeforeFlush;
			}
		}
		private static int m_StatusUpdateInterval;
		public static int StatusUpdateInterval
		{
			get
			{
				return m_StatusUpdateInterval;
			}
		}
		private static int m_ThreadPoolMax;
		public static int ThreadPoolMax
		{
			get
			{
				return m_ThreadPoolMax;
			}
		}
		//--------------------------------------------
		public static void Load()
		{
			// Each key sits in its own try, so a bad or missing value for one setting does not
			// stop the others from loading. Text that is not a whole number within Int32 range
			// also keeps the current value.
			try
			{
				// A missing key gives null, and int.Parse(null) throws, so an absent setting
				// keeps its default.
				m_ServiceTimeout = int.Parse(ConfigurationManager.AppSettings["ServiceTimeout"]);
			}
			catch
			{
			}

			try
			{
				m_ThreadTick = int.Parse(ConfigurationManager.AppSettings["ThreadTick"]);
			}
			catch
			{
			}

			try
			{
				m_DaysBeforeFlush = int.Parse(ConfigurationManager.AppSettings["DaysBeforeFlush"]);
			}
			catch
			{
			}

			try
			{
				m_StatusUpdateInterval = int.Parse(ConfigurationManager.AppSettings["StatusUpdateInterval"]);
			}
			catch
			{
			}

			try
			{
				m_ThreadPoolMax = int.Parse(ConfigurationManager.AppSettings["ThreadPoolMax"]);
			}
			catch { }
		}
		//--------------------------------------------
		static SummarizeServerSettings()
		{
			// Runs before any static member is touched, so the defaults are in place before Load.
			// Load never resets them, so calling it again keeps earlier values for keys that have
			// since been removed.
			SetDefaults();
		}
		//--------------------------------------------
		private SummarizeServerSettings()
		{
		}
		//--------------------------------------------
		private static void SetDefaults()
		{
			m_ServiceTimeout = 1000 * 120;
			m_ThreadTick = 10 * 1000;
			m_DaysBeforeFlush = -1;
			m_StatusUpdateInterval = 10 * 1000;
			m_ThreadPoolMax = 5;
		}
		//--------------------------------------------
		public static int GetLoggingLevel()
		{
			try
			{
				// Convert.ToInt32 returns 0 for a null string, so a missing key yields 0. Only
				// text that fails to parse, such as "abc", falls through to 3.
				return Convert.ToInt32(ConfigurationManager.AppSettings["LoggingLevel"]);
			}
			catch
			{
				return 3;
			}
		}
	}


	public delegate void ACDSearch(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireACDInspectorSearchWorkItemResponse response);
	public delegate void SMDRSearch(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSMDRInspectorSearchWorkItemResponse response);
	public delegate void Summarize(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.AcquireSummarizeWorkItemResponse response);
}
