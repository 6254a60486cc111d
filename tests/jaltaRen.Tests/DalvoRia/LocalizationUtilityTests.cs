using jaltaRen.Framework.Common.Registry;
using jaltaRen.Lookup;
using jaltaRen.Server.Registry;
using Microsoft.Win32;
using Xunit;

namespace jaltaRen.Tests.DalvoRia
{
    /// <summary>
    /// A session with no language of its own takes the site's default language from the registry
    /// as a culture code, the form the session's language codes have.
    /// </summary>
    public class LocalizationUtilityTests
    {
        [Fact]
        public void TheSiteDefaultLanguageComesAsItsCultureCode()
        {
            RegistryKey common = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common");
            object saved = common.GetValue("Language");
            new V46110ZENVAFENCommon().DefaultLanguage = (int)Languages.French_France;
            try { Assert.Equal("fr-FR", global::DalvoRia.LocalizationUtility.GetSiteDefaultLanguageCodeFromRegistry()); }
            finally { if (saved == null) common.DeleteValue("Language", false); else common.SetValue("Language", saved); }
        }
    }
}
