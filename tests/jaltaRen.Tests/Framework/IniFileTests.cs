using System.IO;
using jaltaRen.Common.INIParser;
using Xunit;

namespace jaltaRen.Tests.Framework
{
    // The MBG connector keeps its tunnel table in an INI file through INIFile:
    // values set under a section are saved and read back from the file.
    public class IniFileTests
    {
        [Fact]
        public void SetValuesAreSavedAndReadBackFromTheFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            try
            {
                var ini = new INIFile { File = new FileInfo(path) };
                ini.SetValue("10.0.0.1", "state", "approved");
                ini.SetValue("pkg1", "listen", "127.0.0.1:5000");
                ini.SaveFile();

                var read = new INIFile(path);
                Assert.Equal("approved", read.GetValue("10.0.0.1", "state"));
                Assert.Equal("127.0.0.1:5000", read.GetValue("pkg1", "listen"));
                Assert.Null(read.FindKey("pkg1", "missing"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void StaticSetValueCreatesAMissingFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            try
            {
                INIFile.SetValue("pkg1", "listen", "127.0.0.1:5000", path);

                Assert.Equal("127.0.0.1:5000", new INIFile(path).GetValue("pkg1", "listen"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RenamingTheGlobalSectionToGlobalKeepsItsKeys()
        {
            var ini = new INIFile { Contents = "mode=tunnel\r\n[pkg1]\r\nlisten=127.0.0.1:5000\r\n" };

            ini.RenameSection(null, null);

            Assert.Equal("tunnel", ini.GetValue(null, "mode"));
            Assert.Equal("127.0.0.1:5000", ini.GetValue("pkg1", "listen"));
        }
    }
}
