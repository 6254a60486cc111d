using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using TinyMCESpell;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    // The editor's spell checker (103) with a word list loaded as the RPC handler loads its
    // custom dictionary; no licence key, on a page that is not served from localhost.
    public class SpellCheckerTests : IDisposable
    {
        // Mono's System.Web puts its configuration system in the process's place once an HttpContext
        // is made: the test host's is put back, so later tests still read their App.config settings.
        private static readonly FieldInfo sConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object mHostConfigSystem = sConfigSystem.GetValue(null);

        public void Dispose()
        {
            HttpContext.Current = null;
            sConfigSystem.SetValue(null, mHostConfigSystem);
        }

        private static SpellChecker NewChecker()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://spell.example/editor/rpc.ashx", ""),
                new HttpResponse(new StringWriter()));
            var spell = new SpellChecker { IgnoreAllCaps = false, IgnoreNumeric = false, CaseSensitive = true };
            spell.AddCustomDictionaryFromArray(new[] { "world", "elephant", "hello" });
            return spell;
        }

        [Fact]
        public void MisspeltWordGetsTheWordThatSoundsAlike()
        {
            var spell = NewChecker();

            Assert.True(spell.SpellCheckWord("elephant"));
            Assert.False(spell.SpellCheckWord("elefent"));
            // Three edits away, so only the phonetic key finds it.
            Assert.Equal(new[] { "elephant" }, spell.Suggestions("elefent"));
        }

        [Fact]
        public void WithoutLicenceSomeWordsGetTheTrialNotice()
        {
            var spell = NewChecker();

            Assert.Equal(new[] { "*Unregistered Trial*", "Please register online" }, spell.Suggestions("elefant"));
            Assert.Equal('X', spell.ErrorTypeWord("elefant"));
        }
    }
}
