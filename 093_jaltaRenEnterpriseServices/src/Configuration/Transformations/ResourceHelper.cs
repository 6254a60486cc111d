/*
 * Looks up strings in the executing assembly's resources, keyed by the ToString value of an id.
 */
using System;
using System.Resources;
using System.Reflection;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
	public sealed class ResourceHelper
	{
		static ResourceManager resManager;  

		static ResourceHelper()
		{
			try 
			{
				//Main ResourceManager, Resources are loaded on demand as needed
				resManager = new ResourceManager("jaltaRen.DAL.Transformations.strings",Assembly.GetExecutingAssembly());  
			}
			catch(Exception)
			{
			}
		}

		public static string GetString(object id)
		{
			// The result stays "?" when the manager failed to load or the lookup throws, since
			// both exceptions are swallowed; a name with no resource gives null.
			string sResult = "?";
			if (resManager != null)
			{
				try
				{
					sResult = resManager.GetString(id.ToString());
				}
				catch (Exception)
				{
				}
			}
			return sResult;
		}
	}
}
