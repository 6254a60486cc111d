using jaltaRen.WinForm_Applications.ClientShell;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The shell's default profile load (SolnoVanForm.DefaultProfileLoadAction) opens the profile
    // its command line names: the one argument that is not a /name:value login option, the
    // program's own path skipped.
    public class ShellCommandLineTests
    {
        [Fact]
        public void TheProfileIsTheArgumentThatIsNoOption()
        {
            var args = new ShellCommandLine();
            Assert.True(args.ParseAndContinue(new[] { "ClientShell.exe", "/address:127.0.0.1", "/username:agent7", "Supervisor.profile" }, true));
            Assert.Equal("Supervisor.profile", args.profileName);

            Assert.True(args.ParseAndContinue(new[] { "ClientShell.exe", "/address:127.0.0.1" }, true));
            Assert.Null(args.profileName);
        }
    }
}
