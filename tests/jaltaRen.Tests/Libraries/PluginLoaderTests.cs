using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Extensions.PluginFramework;
using Microsoft.CSharp;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    /// <summary>
    /// Plug-ins as the client shell's splash form loads them after a login: GetPluginList finds the
    /// IProservPlugin types in the assemblies of the plug-ins folder and its subfolders, Load creates
    /// each and hands it the login settings, and the soft phone's Update hands them on again. The
    /// plug-in is compiled into a vendor subfolder for the test.
    /// </summary>
    public class PluginLoaderTests : IDisposable
    {
        private const string cPlugin = @"
public class ToasterPlugin : jaltaRen.Extensions.PluginFramework.IProservPlugin
{
    public void LoadPlugin(jaltaRen.Extensions.PluginFramework.ProservPluginSettings s) { System.AppDomain.CurrentDomain.SetData(""ToasterPlugin"", ""loaded "" + s.ProservUnifiedLoginData.Username); }
    public void UpdatePlugin(jaltaRen.Extensions.PluginFramework.ProservPluginSettings s) { System.AppDomain.CurrentDomain.SetData(""ToasterPlugin"", ""updated "" + s.Point); }
    public void UnloadPlugin() { System.AppDomain.CurrentDomain.SetData(""ToasterPlugin"", ""unloaded""); }
    public string GetPluginFriendlyName() { return ""Toaster""; }
    public void OpenPluginOptions() { }
}";

        private const string cClockPlugin = @"
public class ClockPlugin : jaltaRen.Extensions.PluginFramework.IProservPlugin
{
    public void LoadPlugin(jaltaRen.Extensions.PluginFramework.ProservPluginSettings s) { System.AppDomain.CurrentDomain.SetData(""ClockPlugin"", ""loaded""); }
    public void UpdatePlugin(jaltaRen.Extensions.PluginFramework.ProservPluginSettings s) { System.AppDomain.CurrentDomain.SetData(""ClockPlugin"", ""updated "" + s.Point); }
    public void UnloadPlugin() { System.AppDomain.CurrentDomain.SetData(""ClockPlugin"", ""unloaded""); }
    public string GetPluginFriendlyName() { return ""Clock""; }
    public void OpenPluginOptions() { }
}";

        private const string cBrokenPlugin = @"
public class BrokenPlugin : jaltaRen.Extensions.PluginFramework.IProservPlugin
{
    public void LoadPlugin(jaltaRen.Extensions.PluginFramework.ProservPluginSettings s) { throw new System.InvalidOperationException(""no device""); }
    public void UpdatePlugin(jaltaRen.Extensions.PluginFramework.ProservPluginSettings s) { }
    public void UnloadPlugin() { }
    public string GetPluginFriendlyName() { return ""Broken""; }
    public void OpenPluginOptions() { }
}";

        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));

        public PluginLoaderTests()
        {
            string lVendor = Path.Combine(mFolder, "Vendor");
            Directory.CreateDirectory(lVendor);
            var lParameters = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", typeof(IProservPlugin).Assembly.Location })
            {
                OutputAssembly = Path.Combine(lVendor, "ToasterPlugin.dll")
            };
            CompilerResults lResults = new CSharpCodeProvider().CompileAssemblyFromSource(lParameters, cPlugin);
            Assert.False(lResults.Errors.HasErrors);
            File.WriteAllText(Path.Combine(lVendor, "readme.txt"), "not an assembly");
        }

        // the loader adds the plug-in folders to the process's private path, which Ninject's
        // extension loading (SMS gateway tests) then searches in place of the base folder
#pragma warning disable 618
        public void Dispose() { AppDomain.CurrentDomain.ClearPrivatePath(); Directory.Delete(mFolder, true); }
#pragma warning restore 618

        [Fact]
        public void APluginInTheFolderIsFoundCreatedAndHandedTheLoginSettings()
        {
            var lLoader = ProservPluginLoader.Instance;
            lLoader.PluginLocation = mFolder + Path.DirectorySeparatorChar;
            var lSettings = ProservPluginSettings.Instance;
            lSettings.ProservUnifiedLoginData = new ProservUnifiedLoginData(false) { Username = "agent7" };

            var lPlugins = lLoader.GetPluginList();
            var lEntry = Assert.Single(lPlugins);
            Assert.Equal("ToasterPlugin", lEntry[1]);

            lLoader.Load(lPlugins, lSettings);
            Assert.Equal("loaded agent7", AppDomain.CurrentDomain.GetData("ToasterPlugin"));

            lSettings.Point = new Point(5, 6);
            lLoader.Update(lSettings);
            Assert.Equal("updated " + new Point(5, 6), AppDomain.CurrentDomain.GetData("ToasterPlugin"));

            lLoader.Unload(lLoader.ProservPluginInstanceList);
            Assert.Equal("unloaded", AppDomain.CurrentDomain.GetData("ToasterPlugin"));
        }

        private static void Compile(string aSource, string aPath)
        {
            var lParameters = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", typeof(IProservPlugin).Assembly.Location })
            {
                OutputAssembly = aPath
            };
            Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(lParameters, aSource).Errors.HasErrors);
        }

        [Fact]
        public void APluginThatFailsToLoadStopsNoOtherAndOnlyPluginsStillLoadedAreUpdated()
        {
            string lOther = Path.Combine(mFolder, "Other");
            Directory.CreateDirectory(lOther);
            Compile(cBrokenPlugin, Path.Combine(lOther, "BrokenPlugin.dll"));
            Compile(cClockPlugin, Path.Combine(lOther, "ClockPlugin.dll"));
            var lLoader = ProservPluginLoader.Instance;
            lLoader.PluginLocation = mFolder + Path.DirectorySeparatorChar;
            var lSettings = ProservPluginSettings.Instance;
            var lBroken = new[] { Path.Combine(lOther, "BrokenPlugin.dll"), "BrokenPlugin" };

            lLoader.Load(new List<string[]> { lBroken, new[] { Path.Combine(lOther, "ClockPlugin.dll"), "ClockPlugin" } }, lSettings);
            Assert.Equal("loaded", AppDomain.CurrentDomain.GetData("ClockPlugin"));

            // a later load, even a failing one, keeps the plug-ins loaded before it
            lLoader.Load(lBroken, lSettings);
            lSettings.Point = new Point(1, 2);
            lLoader.Update(lSettings);
            Assert.Equal("updated " + new Point(1, 2), AppDomain.CurrentDomain.GetData("ClockPlugin"));

            lLoader.Unload(lLoader.ProservPluginInstanceList);
            Assert.Equal("unloaded", AppDomain.CurrentDomain.GetData("ClockPlugin"));
            lLoader.Update(lSettings);
            Assert.Equal("unloaded", AppDomain.CurrentDomain.GetData("ClockPlugin"));
        }
    }
}
