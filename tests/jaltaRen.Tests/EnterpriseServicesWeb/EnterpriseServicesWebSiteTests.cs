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

namespace jaltaRen.Tests.EnterpriseServicesWeb
{
    /// <summary>
    /// The enterprise services site folder (projects/EnterpriseServicesWeb/bin/site) hosted by ASP.NET in an application
    /// domain of its own at /EnterpriseServicesWeb (System.Web.Hosting.ApplicationHost), with its Web.config and the
    /// .ashx/.asmx files of 284, 009 and 352. The site's Global.asax is left out of the copy: 284's Global.Application_Start
    /// does not return until the configuration service accepts its login, and that login (security service, then the
    /// messaging service's registration, on one net.tcp port, which Mono's ServiceHost cannot share) cannot succeed here.
    /// </summary>
    public sealed class EnterpriseServicesWebSiteFixture : IDisposable
    {
        // Mono's System.Web puts its configuration system in the process's place: the test host's is put back.
        private static readonly FieldInfo sConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object mHostConfigSystem = sConfigSystem.GetValue(null);
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "eswebsite-" + Guid.NewGuid().ToString("N"));
        private readonly EnterpriseServicesWebHost mHost;

        public EnterpriseServicesWebSiteFixture()
        {
            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/EnterpriseServicesWeb/bin/site
            var testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string site = Path.Combine(testBin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "EnterpriseServicesWeb", "bin", "site");
            foreach (string file in Directory.GetFiles(site, "*.as?x", SearchOption.AllDirectories))
            {
                if (Path.GetFileName(file) == "Global.asax") continue;
                string relative = file.Substring(site.Length + 1);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(mDir, relative)));
                File.Copy(file, Path.Combine(mDir, relative));
            }
            File.Copy(Path.Combine(site, "Web.config"), Path.Combine(mDir, "Web.config"));
            // bin/: the site's assemblies linked in, and this one, which holds the host class
            Directory.CreateDirectory(Path.Combine(mDir, "bin"));
            using (var p = Process.Start(new ProcessStartInfo("/bin/sh", "-c 'cp -s \"" + site + "/bin/\"*.dll \"" + mDir + "/bin/\"'") { UseShellExecute = false })) p.WaitForExit();
            File.Copy(typeof(EnterpriseServicesWebHost).Assembly.Location, Path.Combine(mDir, "bin", Path.GetFileName(typeof(EnterpriseServicesWebHost).Assembly.Location)));

            try
            {
                mHost = (EnterpriseServicesWebHost)ApplicationHost.CreateApplicationHost(typeof(EnterpriseServicesWebHost), "/EnterpriseServicesWeb", mDir);
            }
            finally
            {
                sConfigSystem.SetValue(null, mHostConfigSystem);
            }
        }

        public SiteAnswer Get(string path, string query = "")
        {
            return mHost.Send("GET", path, query, null, null);
        }

        public SiteAnswer PostSoap(string path, string action, string body)
        {
            return mHost.Send("POST", path, "", action, body);
        }

        public void Dispose()
        {
            try { mHost.Unload(); } catch (AppDomainUnloadedException) { }
            sConfigSystem.SetValue(null, mHostConfigSystem);
            if (Directory.Exists(mDir)) Directory.Delete(mDir, true);
        }
    }

    [Serializable]
    public class SiteAnswer
    {
        public int Status;
        public string Reason;
        public string Body;
    }

    /// <summary>Runs in the site's application domain: one request through HttpRuntime, its answer captured.</summary>
    public class EnterpriseServicesWebHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public SiteAnswer Send(string verb, string path, string query, string soapAction, string body)
        {
            var output = new StringWriter();
            var request = new Request(verb, path, query, soapAction, body, output);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(60000);
            return new SiteAnswer { Status = request.Status, Reason = request.Reason, Body = output.ToString() };
        }

        public void Unload() { HttpRuntime.UnloadAppDomain(); }

        private class Request : SimpleWorkerRequest
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public int Status = 200;
            public string Reason;
            private readonly string mVerb;
            private readonly string mPath;
            private readonly string mSoapAction;
            private readonly byte[] mBody;

            public Request(string verb, string path, string query, string soapAction, string body, TextWriter output) : base(path, query, output)
            {
                mVerb = verb;
                mPath = path;
                mSoapAction = soapAction;
                mBody = body == null ? new byte[0] : Encoding.UTF8.GetBytes(body);
            }

            public override string GetHttpVerbName() { return mVerb; }
            // SimpleWorkerRequest takes what follows a path's first '/' as path info: a file in a folder is named here
            public override string GetUriPath() { return HttpRuntime.AppDomainAppVirtualPath + "/" + mPath; }
            public override string GetFilePath() { return GetUriPath(); }
            public override string GetPathInfo() { return ""; }
            public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, mPath); }
            public override byte[] GetPreloadedEntityBody() { return mBody; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                if (mBody.Length == 0) return base.GetKnownRequestHeader(index);
                if (index == HeaderContentType) return "text/xml; charset=utf-8";
                if (index == HeaderContentLength) return mBody.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }

            public override string GetUnknownRequestHeader(string name)
            {
                return mSoapAction != null && name == "SOAPAction" ? "\"" + mSoapAction + "\"" : base.GetUnknownRequestHeader(name);
            }

            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; Reason = statusDescription; }
            public override void EndOfRequest() { Done.Set(); }
        }
    }

    [CollectionDefinition("EnterpriseServicesWeb site")]
    public class EnterpriseServicesWebSiteCollection : ICollectionFixture<EnterpriseServicesWebSiteFixture> { }

    /// <summary>
    /// What the site routes where: the alarm feed, an ASMX service, and a path that nothing serves. No alarm service
    /// listens on localhost:8000 and no enterprise services run here, so both answer with their own errors.
    /// </summary>
    [Collection("EnterpriseServicesWeb site")]
    public class EnterpriseServicesWebRoutingTests
    {
        private readonly EnterpriseServicesWebSiteFixture mSite;

        public EnterpriseServicesWebRoutingTests(EnterpriseServicesWebSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void The_alarm_feed_answers_with_its_error_document_when_the_alarm_service_is_away()
        {
            SiteAnswer answer = mSite.Get("ActiveAlarms.ashx");
            Assert.Equal(200, answer.Status);
            Assert.StartsWith("<Exception>Error occured connecting to the alarm feed:", answer.Body);
        }

        [Fact]
        public void The_security_service_describes_its_login_and_a_login_without_the_enterprise_services_ends_in_a_soap_fault()
        {
            SiteAnswer wsdl = mSite.Get("Management/SecurityService.asmx", "wsdl");
            Assert.Equal(200, wsdl.Status);
            Assert.Contains("name=\"Login\"", wsdl.Body);

            SiteAnswer login = mSite.PostSoap("Management/SecurityService.asmx", "http://www.jaltaren.com/es/2005/07/management/Login",
                "<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<LoginRequest xmlns=\"http://www.jaltaren.com/es/2005/07/management/messages/\" /></soap:Body></soap:Envelope>");
            Assert.Equal(500, login.Status);
            Assert.Contains("<soap:Fault>", login.Body);
        }

        [Fact]
        public void A_handler_the_site_does_not_have_is_not_found()
        {
            Assert.Equal(404, mSite.Get("nosuch.ashx").Status);
        }
    }

    /// <summary>
    /// 009's file handlers as the site serves them: the names they refuse before any folder is read, and what they
    /// answer for a file that is not there.
    /// </summary>
    [Collection("EnterpriseServicesWeb site")]
    public class EnterpriseServicesWebFileHandlerTests
    {
        private readonly EnterpriseServicesWebSiteFixture mSite;

        public EnterpriseServicesWebFileHandlerTests(EnterpriseServicesWebSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void The_media_handler_refuses_a_missing_name_a_folder_path_and_a_missing_language()
        {
            SiteAnswer noName = mSite.Get("media.ashx");
            Assert.Equal(400, noName.Status);
            Assert.Equal("Invalid filename: ", noName.Body);

            SiteAnswer path = mSite.Get("media.ashx", "names=x.wav&language=en-US&folderName=System%2F..%2F..");
            Assert.Equal(400, path.Status);
            Assert.Equal("Invalid folderName: System/../..", path.Body);

            SiteAnswer noLanguage = mSite.Get("media.ashx", "names=x.wav");
            Assert.Equal(400, noLanguage.Status);
            Assert.Equal("Invalid language: ", noLanguage.Body);
        }

        [Fact]
        public void The_flex_report_download_refuses_a_name_with_a_folder()
        {
            SiteAnswer answer = mSite.Get("flexreport.ashx", "filename=..%2Freport.xls");
            Assert.Equal(400, answer.Status);
            Assert.Equal("Invalid filename: ../report.xls", answer.Body);
        }

        [Fact]
        public void The_report_handler_asks_for_a_name_and_does_not_find_a_report_that_is_not_there()
        {
            SiteAnswer noName = mSite.Get("ReportHandler.ashx");
            Assert.Equal(400, noName.Status);
            Assert.StartsWith("No report name was specified", noName.Body);

            SiteAnswer absent = mSite.Get("ReportHandler.ashx", "FILE=" + Guid.NewGuid().ToString("N") + ".xls");
            Assert.Equal(404, absent.Status);
            Assert.StartsWith("File report does not exist:", absent.Body);
        }

        [Fact]
        public void The_file_downloader_denies_a_folder_that_is_not_one_of_the_servers_own()
        {
            Assert.Equal(500, mSite.Get("FileDownloader.ashx", "FILE=passwd&FOLDER=%2Fetc").Status);
        }

        [Fact]
        public void The_updater_download_of_a_file_the_server_does_not_have_is_not_found()
        {
            SiteAnswer answer = mSite.Get("Applications/UpdaterService/UpdaterService.zip");
            Assert.Equal(404, answer.Status);
            Assert.Equal("unable to find ~/Applications/UpdaterService/UpdaterService.zip", answer.Reason);
        }
    }
}
