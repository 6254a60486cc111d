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

namespace jaltaRen.Tests.Ccmwa
{
    /// <summary>
    /// The Ccmwa site folder (projects/Ccmwa/bin/site) hosted by ASP.NET in an application domain of its own at /
    /// (System.Web.Hosting.ApplicationHost), with its Global.asax (MvcApplication: Web API routes, the site's kernel)
    /// and Web.config (the OWIN start that maps the hubs).
    /// </summary>
    public sealed class CcmwaSiteFixture : IDisposable
    {
        // Mono's System.Web puts its configuration system in the process's place: the test host's is put back.
        private static readonly FieldInfo sConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object mHostConfigSystem = sConfigSystem.GetValue(null);
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "ccmwasite-" + Guid.NewGuid().ToString("N"));
        private readonly CcmwaSiteHost mHost;

        public CcmwaSiteFixture()
        {
            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/Ccmwa/bin/site
            var testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string site = Path.Combine(testBin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "Ccmwa", "bin", "site");
            Directory.CreateDirectory(Path.Combine(mDir, "bin"));
            File.Copy(Path.Combine(site, "Global.asax"), Path.Combine(mDir, "Global.asax"));
            File.Copy(Path.Combine(site, "Web.config"), Path.Combine(mDir, "Web.config"));
            // bin/: the site's assemblies linked in, and this one, which holds the host class
            using (var p = Process.Start(new ProcessStartInfo("/bin/sh", "-c 'cp -s \"" + site + "/bin/\"*.dll \"" + mDir + "/bin/\"'") { UseShellExecute = false })) p.WaitForExit();
            File.Copy(typeof(CcmwaSiteHost).Assembly.Location, Path.Combine(mDir, "bin", Path.GetFileName(typeof(CcmwaSiteHost).Assembly.Location)));
            try
            {
                mHost = (CcmwaSiteHost)ApplicationHost.CreateApplicationHost(typeof(CcmwaSiteHost), "/", mDir);
            }
            finally
            {
                sConfigSystem.SetValue(null, mHostConfigSystem);
            }
        }

        public CcmwaSiteHost.Answer Send(string verb, string path, string json = null)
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
    public class CcmwaSiteHost : MarshalByRefObject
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
    /// The site's sign-in as a new user meets it: no SQL Server holds the enterprise here, so the account controller
    /// (built by the site's kernel with its authentication and configuration services) refuses the login.
    /// </summary>
    public class CcmwaSiteTests : IClassFixture<CcmwaSiteFixture>
    {
        private readonly CcmwaSiteFixture mSite;

        public CcmwaSiteTests(CcmwaSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void A_login_that_no_enterprise_confirms_is_refused_through_the_sites_own_start()
        {
            var login = mSite.Send("POST", "api/account/post", "{\"UserName\":\"agent\",\"Password\":\"secret\"}");
            Assert.Equal(401, login.Status);
            Assert.Equal("false", login.Body);
        }

        [Fact]
        public void A_culture_route_reaches_the_sites_own_home_controller_whose_view_is_not_shipped()
        {
            var home = mSite.Send("GET", "en/home/index");
            Assert.Equal(500, home.Status);
            Assert.Contains("The view &#39;index&#39; or its master was not found", home.Body);
        }
    }
}
