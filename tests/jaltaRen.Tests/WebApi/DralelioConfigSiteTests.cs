using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    /// <summary>
    /// The configuration site folder (projects/DralelioConfig/bin/site) hosted by ASP.NET in an application domain of its
    /// own at / (System.Web.Hosting.ApplicationHost), with its Global.asax (Startup.Register: the Web API routes) and
    /// Web.config (the OWIN start: the site's kernel, the bearer tokens, the connection and licence middlewares).
    /// </summary>
    public sealed class DralelioConfigSiteFixture : SiteFixture
    {
        public DralelioConfigSiteFixture() : base("DralelioConfig")
        {
        }
    }

    /// <summary>A site folder (projects/&lt;project&gt;/bin/site) hosted by ASP.NET in an application domain of its own at /.</summary>
    public abstract class SiteFixture : IDisposable
    {
        // Mono's System.Web puts its configuration system in the process's place: the test host's is put back.
        private static readonly FieldInfo sConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object mHostConfigSystem = sConfigSystem.GetValue(null);
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
        private readonly SiteHost mHost;

        protected SiteFixture(string project)
        {
            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/<project>/bin/site
            var testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string site = Path.Combine(testBin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", project, "bin", "site");
            Directory.CreateDirectory(Path.Combine(mDir, "bin"));
            File.Copy(Path.Combine(site, "Global.asax"), Path.Combine(mDir, "Global.asax"));
            File.Copy(Path.Combine(site, "Web.config"), Path.Combine(mDir, "Web.config"));
            // bin/: the site's assemblies and API documentation (091's help page reads it) linked in, and this one, which holds
            // the host class
            using (var p = Process.Start(new ProcessStartInfo("/bin/sh", "-c 'cp -s \"" + site + "/bin/\"*.dll \"" + site + "/bin/\"*.XML \"" + mDir + "/bin/\" 2>/dev/null'") { UseShellExecute = false })) p.WaitForExit();
            File.Copy(typeof(SiteHost).Assembly.Location, Path.Combine(mDir, "bin", Path.GetFileName(typeof(SiteHost).Assembly.Location)));
            try
            {
                mHost = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", mDir);
            }
            finally
            {
                sConfigSystem.SetValue(null, mHostConfigSystem);
            }
        }

        public SiteHost.Answer Send(string verb, string path, string json = null)
        {
            return mHost.Send(verb, path, json);
        }

        public void Dispose()
        {
            try { mHost.Unload(); } catch (AppDomainUnloadedException) { }
            sConfigSystem.SetValue(null, mHostConfigSystem);
            if (Directory.Exists(mDir)) Directory.Delete(mDir, true);
        }
    }

    /// <summary>Runs in the site's application domain: one request through HttpRuntime, its answer captured.</summary>
    public class SiteHost : MarshalByRefObject
    {
        [Serializable]
        public class Answer
        {
            public int Status;
            public string Body;
        }

        public override object InitializeLifetimeService() { return null; }

        public Answer Send(string verb, string path, string json)
        {
            var output = new StringWriter();
            var request = new Request(verb, path, json, output);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(60000);
            return new Answer { Status = request.Status, Body = output.ToString() };
        }

        public void Unload() { HttpRuntime.UnloadAppDomain(); }

        private class Request : SimpleWorkerRequest
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public int Status = 200;
            private readonly string mVerb;
            private readonly string mPath;
            private readonly byte[] mBody;

            public Request(string verb, string path, string json, TextWriter output) : base(path, "", output)
            {
                mVerb = verb;
                mPath = path;
                mBody = json == null ? new byte[0] : Encoding.UTF8.GetBytes(json);
            }

            public override string GetHttpVerbName() { return mVerb; }
            public override string GetUriPath() { return "/" + mPath; }
            public override string GetFilePath() { return GetUriPath(); }
            public override string GetPathInfo() { return ""; }
            public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, mPath); }
            public override byte[] GetPreloadedEntityBody() { return mBody; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                if (mBody.Length == 0) return base.GetKnownRequestHeader(index);
                if (index == HeaderContentType) return "application/json; charset=utf-8";
                if (index == HeaderContentLength) return mBody.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }

            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
            public override void EndOfRequest() { Done.Set(); }
        }
    }

    /// <summary>
    /// The site as a new caller meets it: its process login to the enterprise server finds no server here, so the
    /// connection middleware refuses the API (503, retry later) while the status route stays open to tell when to log in.
    /// </summary>
    public class DralelioConfigSiteTests : IClassFixture<DralelioConfigSiteFixture>
    {
        private readonly DralelioConfigSiteFixture mSite;

        public DralelioConfigSiteTests(DralelioConfigSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void The_api_is_refused_until_the_sites_enterprise_login_succeeds()
        {
            var employees = mSite.Send("GET", "api/v1/employees/me");
            Assert.Equal(503, employees.Status);
        }
    }
}
