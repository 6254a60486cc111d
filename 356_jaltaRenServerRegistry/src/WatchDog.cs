/*
 * Holds the main server fault count under a fixed full path below HKEY_LOCAL_MACHINE, using
 * RegistryBase directly. The count defaults to 0 and is stored without clamping.
 */
using System;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Server.Registry
{
	public class WatchDog : RegistryBase
	{
		protected const string S_COMMON = @"SOFTWARE\jaltaRen Software Inc\WatchDog";
		protected const string S_MAINSERVERFAULTCOUNT = "MainServerFaultCount";

		public WatchDog () :base (S_COMMON)
		{
		}
		public int MainServerFaultCount
		{
			get
			{
				return Convert.ToInt32(GetValue(S_MAINSERVERFAULTCOUNT , 0));
			}
			set
			{
				SetValue(S_MAINSERVERFAULTCOUNT , value);
			}
		}
	}
}
