/*
 * Finds the directory holding an assembly's file, either the one passed in or the assembly that
 * called the parameterless overload.
 */
using System;
using System.IO;
using System.Reflection;

namespace jaltaRen.WinForms.Monitors.Reusable
{
	public static class AssemblyUtil
	{
		#region Methods

		///////////////////////////////////////////////////////////////////////////////////////////
		public static DirectoryInfo Location()
		{
			// GetCallingAssembly is evaluated inside this method, so the directory returned is
			// that of the code calling Location().
			return Location(Assembly.GetCallingAssembly());
		}

		///////////////////////////////////////////////////////////////////////////////////////////
		public static DirectoryInfo Location(Assembly aAssembly)
		{
			String assemblyPath = (aAssembly ?? Assembly.GetExecutingAssembly()).Location;
			int fileNamePathSeparatorIndex = assemblyPath.LastIndexOf("\\");
			// Cuts the path at its last backslash, so C:\app\bin\x.dll becomes C:\app\bin.
			return new DirectoryInfo(assemblyPath.Remove(fileNamePathSeparatorIndex,
			                                                   assemblyPath.Length - fileNamePathSeparatorIndex));
		}

		#endregion
	}
}
