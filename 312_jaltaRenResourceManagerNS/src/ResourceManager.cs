using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using System.Reflection;
using jaltaRen.BAL.Settings;

namespace jaltaRen.ResourceManagerNS
{
	[ComVisible(true),
	Guid("C037C31A-9ED8-4625-BB71-817BEDF22A56"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]    
	public interface IResourceManager
	{
		[DispId(1)]
		string GetLanguageString(string StringKey);
		[DispId(2)]
		string GetLanguageCulture();
		[DispId(3)]
		void SetLanguageCultureUsingLCID(int LanguageLCID);
		[DispId(4)]
		void SetLanguageCulture();
	}

	[ComVisible(true),
	Guid("E87EC53B-2721-4e83-9C8B-1324E2F8D172"),
	ClassInterface(ClassInterfaceType.None),
	ProgId("jaltaRen.ResourceManagerNS")]
	public class COMResourceManager : IResourceManager
	{
		/// <summary>
		/// Each COM object owns its own instance rather than the shared one from GetInstance.
		/// </summary>
		PFResourceManager m_RM;

		public COMResourceManager()
		{
			m_RM = new PFResourceManager();
		}

		public string GetLanguageString(string StringKey)
		{
			return m_RM.GetString(StringKey);
		}

		public string GetLanguageCulture()
		{
			return m_RM.GetLanguageCulture();
		}

		public void SetLanguageCultureUsingLCID(int LanguageLCID)
		{
			m_RM.SetLanguageCultureUsingLCID(LanguageLCID);
		}

		public void SetLanguageCulture()
		{
			m_RM.SetLanguageCulture();
		}
	}
	public class PFResourceManager
	{
		// For user initiated data conversion, lookup errors must not throw by default.
		private bool m_ThrowExceptionOnGetStringError = false;
		public bool ThrowExceptionOnGetStringError 
		{
			set{m_ThrowExceptionOnGetStringError = value;}
			get{return m_ThrowExceptionOnGetStringError;}
		}

		public const string c_INVALIDSTRING = "?";

		ResourceManager _RM;

		private static PFResourceManager s_instance;

		public PFResourceManager()
		{
			// Resources are looked up by the base name "jaltaRen.Strings" in this assembly; a
			// culture without its own resources falls back to the neutral set.
			_RM = new System.Resources.ResourceManager("jaltaRen.Strings",System.Reflection.Assembly.GetExecutingAssembly());
		}

		public static PFResourceManager GetInstance()
		{
			// The check and assignment are not locked, so two threads arriving together can each
			// build an instance.
			if (s_instance == null)
			{
				s_instance = new PFResourceManager();
			}

			return s_instance;
		}

		/// <summary>
		/// YOU MUST CALL SETLANGUAGECULTURE or SETLANGUAGECULTUREUSINGLCID
		/// </summary>

		public void SetLanguageCulture()
		{
			string ClientLastLoginCulture = jaltaRen.BAL.Settings.Client.LastLoginCulture;

			if (ClientLastLoginCulture != null)
			{
				if (ClientLastLoginCulture != String.Empty)
				{
					// It is a valid language class.
					if ((ClientLastLoginCulture == "en-US")
						|| (ClientLastLoginCulture == "es-CL"))												
					{
						// Only the current thread's UI culture changes, so each thread that looks
						// up strings must set it first; the result of GetString depends on which
						// thread calls it.
						Thread.CurrentThread.CurrentUICulture = new CultureInfo(ClientLastLoginCulture);
					}
					else // otherwise, default this to be English culture.
					{
						Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
					}
				}
				else // otherwise, default this to be English culture.
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
				}
			}
			else // otherwise, default this to be English culture.
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
			}
		}
		public void SetLanguageCulture(string LanguageCulture)
		{
			// A null culture fails this empty check and then fails the name comparisons, so it
			// also ends in English.
			if (LanguageCulture != String.Empty)
			{
				// It is a valid language class.
				if ((LanguageCulture == "en-US")
					|| (LanguageCulture == "es-CL"))
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(LanguageCulture);
				}
				else // otherwise, default this to be English culture.
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
				}
			}
			else // otherwise, default this to be English culture.
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
			}
		}
		public void SetLanguageCultureUsingLCID(int LanguageLCID)
		{
			switch(LanguageLCID)
			{
				case 1033:
					SetLanguageCulture("en-US");
					break;
				// The LCID 13322 selects Chilean Spanish and 1033 selects US English; any other
				// number falls back to English, the same as the default case.
				case 13322:
					SetLanguageCulture("es-CL");
					break;
				default:
					SetLanguageCulture("en-US");
					break;
			}
		}
		public string GetString(string stringToGet)
		{
			try
			{
				// ResourceManager.GetString returns null, not an exception, for a key absent from
				// every culture, so only lookup failures such as a missing resource file reach the
				// catch.
				return _RM.GetString(stringToGet);
			}
			catch
			{
				if (m_ThrowExceptionOnGetStringError == true)
				{
					throw;
				}
				else
				{
					return c_INVALIDSTRING;
				}
			}
		}

		public string GetLanguageCulture()
		{
			return Thread.CurrentThread.CurrentUICulture.ToString();
		}

#region OVERLOADS FOR STRING, INT?
		/// <summary>
		/// The number is turned into its decimal text and used as the resource key, so 42 looks up
		/// "42".
		/// </summary>
		public string GetString(int stringToGet)
		{
			return GetString(stringToGet.ToString());
		}
#endregion
	}
}
