/*
 * Installs the performance counters at startup when PerformanceHelper reports that they are
 * missing. Any failure is logged rather than thrown, so console startup goes on either way.
 */
using System;
using System.Reflection;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace Storage.Services
{
	public static class PerformanceCounterInstaller
	{
		public static void InstallPerformanceCounters()
		{
			try
			{
				Logger.Log(Level.Info, "Checking if Performance Counters need to be installed...");
				if (PerformanceHelper.CheckCounterInstallation())
				{
					// GetCallingAssembly gives the assembly of the method that called
					// InstallPerformanceCounters, so the counters are read from the caller's
					// assembly.
					Logger.Log(Level.Info, "Performance Counters DO need to be installed. Using assembly [{0}]", Assembly.GetCallingAssembly().FullName);
					PerformanceHelper.Install(Assembly.GetCallingAssembly());
				}
				else
				{
					Logger.Log(Level.Info, "Performance Counters are already installed.");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}
	}
}
