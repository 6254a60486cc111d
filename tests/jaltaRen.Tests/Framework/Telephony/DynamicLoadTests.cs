using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using jaltaRen.IQFramework;
using Microsoft.CSharp;
using Xunit;

namespace jaltaRen.Tests.Framework.Telephony
{
    /// <summary>
    /// The telephony engine's plug-in factories load the drivers through DynamicLoad from every
    /// library file of the drivers folder: a file there that is no .NET assembly (a native library)
    /// is skipped, and the files after it are still loaded.
    /// </summary>
    public class DynamicLoadTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "drivers-" + Guid.NewGuid().ToString("N"));

        public DynamicLoadTests()
        {
            Directory.CreateDirectory(mFolder);
        }

        public void Dispose()
        {
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void ALibraryThatIsNoAssemblyIsSkipped_AndTheFilesAfterItAreStillLoaded()
        {
            string lNative = Path.Combine(mFolder, "native.dll");
            File.WriteAllText(lNative, "not an assembly");
            string lDriver = Path.Combine(mFolder, "driver.dll");
            CompilerResults lResults = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { OutputAssembly = lDriver }, "public class Driver { }");
            Assert.False(lResults.Errors.HasErrors);

            var lAssemblies = DynamicLoad.GetAssemblies(new List<FileInfo> { new FileInfo(lNative), new FileInfo(lDriver) });

            Assert.NotNull(Assert.Single(lAssemblies).GetType("Driver"));
        }
    }
}
