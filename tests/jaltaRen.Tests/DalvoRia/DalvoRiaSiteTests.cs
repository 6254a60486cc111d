using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace jaltaRen.Tests.DalvoRia
{
    /// <summary>
    /// The DalvoRia site folder (projects/DalvoRia/bin/site) hosted by ASP.NET in an application domain of its own at
    /// /ZENVAFENWeb (System.Web.Hosting.ApplicationHost: Debian's xsp4 does not start on this Mono), so that the
    /// site's configuration and statics never reach the test process. Beside the site's markup stand the test's pages:
    /// pages whose class is one of 249's base pages, and one that signs an employee into the session as the login page
    /// does. No enterprise services run here, so the licence cannot be read and its check stays in force.
    /// </summary>
    public sealed class DalvoRiaSiteFixture : IDisposable
    {
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "dalvoria-site-" + Guid.NewGuid().ToString("N"));
        private readonly SiteHost mHost;

        public DalvoRiaSiteFixture()
        {
            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/DalvoRia/bin/site
            var testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string site = Path.Combine(testBin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "DalvoRia", "bin", "site");
            foreach (string file in Directory.GetFiles(site, "*", SearchOption.AllDirectories))
            {
                string relative = file.Substring(site.Length + 1);
                if (relative.StartsWith("bin" + Path.DirectorySeparatorChar)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(mDir, relative)));
                File.Copy(file, Path.Combine(mDir, relative));
            }
            // bin/: the site's assemblies linked in, and this one, which holds the host class
            Directory.CreateDirectory(Path.Combine(mDir, "bin"));
            Run("cp", "-s \"" + site + "/bin/\"*.dll \"" + mDir + "/bin/\"");
            File.Copy(typeof(SiteHost).Assembly.Location, Path.Combine(mDir, "bin", Path.GetFileName(typeof(SiteHost).Assembly.Location)));

            File.WriteAllText(Path.Combine(mDir, "test_security.aspx"), Page("DalvoRia.BaseSecurityManageSecurity"));
            File.WriteAllText(Path.Combine(mDir, "test_login.aspx"), Page("DalvoRia.BaseWebForm"));
            File.WriteAllText(Path.Combine(mDir, "test_securityfree.aspx"), Page("DalvoRia.SecurityFreeBaseWebForm"));
            File.WriteAllText(Path.Combine(mDir, "test_enterprisetree.aspx"),
                "<%@ Page Language=\"C#\" %>\n<%@ Register Src=\"~/enterprisetree.ascx\" TagName=\"EnterpriseTree\" TagPrefix=\"uc\" %>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><uc:EnterpriseTree ID=\"tree\" runat=\"server\" /></form></body></html>\n");
            File.WriteAllText(Path.Combine(mDir, "test_signin.aspx"),
                "<%@ Page Language=\"C#\" %>\n<script runat=\"server\">\nvoid Page_Load(object s, EventArgs e) { Session[\"EmployeeKey\"] = Guid.NewGuid(); Response.Write(\"signed in\"); }\n</script>\n");

            mHost = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/ZENVAFENWeb", mDir);
        }

        private static string Page(string inherits)
        {
            return "<%@ Page Language=\"C#\" Inherits=\"" + inherits + "\" %>\n<html><body><form id=\"form1\" runat=\"server\">page content</form></body></html>\n";
        }

        private static void Run(string file, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("/bin/sh", "-c '" + file + " " + args + "'") { UseShellExecute = false })) p.WaitForExit();
        }

        /// <summary>One request for a page at the site's root: status, Location, Set-Cookie lines, body.</summary>
        public SiteResponse Get(string page, string cookie = null, string query = "")
        {
            return mHost.Get(page, cookie, query);
        }

        public void Dispose()
        {
            try { mHost.Unload(); } catch (AppDomainUnloadedException) { }
            if (Directory.Exists(mDir)) Directory.Delete(mDir, true);
        }
    }

    [Serializable]
    public class SiteResponse
    {
        public int Status;
        public string Location;
        public string Cookies = "";
        public string Body;
    }

    /// <summary>Runs in the site's application domain: one request through HttpRuntime, its answer captured.</summary>
    public class SiteHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public SiteResponse Get(string page, string cookie, string query)
        {
            var output = new StringWriter();
            var request = new CapturingRequest(page, query, output, cookie);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(60000);
            request.Response.Body = output.ToString();
            return request.Response;
        }

        public void Unload() { HttpRuntime.UnloadAppDomain(); }

        private class CapturingRequest : SimpleWorkerRequest
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public readonly SiteResponse Response = new SiteResponse { Status = 200 };
            private readonly string mCookie;
            private readonly string mPage;

            public CapturingRequest(string page, string query, TextWriter output, string cookie) : base(page, query, output) { mPage = page; mCookie = cookie; }

            // SimpleWorkerRequest takes what follows a page's first '/' as path info: a page in a folder is named here
            public override string GetUriPath() { return HttpRuntime.AppDomainAppVirtualPath + "/" + mPage; }
            public override string GetFilePath() { return GetUriPath(); }
            public override string GetPathInfo() { return ""; }
            public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, mPage); }

            public override void SendStatus(int statusCode, string statusDescription) { Response.Status = statusCode; }
            public override void SendKnownResponseHeader(int index, string value) { Header(GetKnownResponseHeaderName(index), value); }
            public override void SendUnknownResponseHeader(string name, string value) { Header(name, value); }
            public override string GetKnownRequestHeader(int index) { return index == HeaderCookie ? mCookie : base.GetKnownRequestHeader(index); }
            public override void EndOfRequest() { Done.Set(); }

            private void Header(string name, string value)
            {
                if (string.Equals(name, "Location", StringComparison.OrdinalIgnoreCase)) Response.Location = value;
                if (string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase)) Response.Cookies += value.Split(';')[0] + "; ";
            }
        }
    }

    [CollectionDefinition("DalvoRia site")]
    public class DalvoRiaSiteCollection : ICollectionFixture<DalvoRiaSiteFixture> { }

    /// <summary>
    /// 249's base pages as the site runs them: who is let through to a page and who is sent to the login page or the
    /// site's error pages. Past the session check a page reads the licence, which cannot be had here, so it ends in its
    /// own Page_Error.
    /// </summary>
    [Collection("DalvoRia site")]
    public class DalvoRiaBasePageTests
    {
        private const string Token = "ZENVAFENWebEmployeePortalToken=token";
        private readonly DalvoRiaSiteFixture mSite;

        public DalvoRiaBasePageTests(DalvoRiaSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void A_visitor_without_the_portal_token_is_sent_to_the_login_page_with_the_page_to_come_back_to()
        {
            SiteResponse response = mSite.Get("test_security.aspx");
            Assert.Equal(302, response.Status);
            Assert.StartsWith("/ZENVAFENWeb/webforms/login.aspx?redirecturl=http", response.Location);
            Assert.EndsWith(WebUtility.UrlEncode("/ZENVAFENWeb/test_security.aspx"), response.Location, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void The_login_page_itself_is_sent_to_the_login_page_without_a_return_address()
        {
            SiteResponse response = mSite.Get("test_login.aspx");
            Assert.Equal(302, response.Status);
            Assert.Equal("/ZENVAFENWeb/webforms/login.aspx", response.Location);
        }

        [Fact]
        public void A_token_without_a_signed_in_employee_goes_back_to_the_login_page_when_the_page_fails()
        {
            SiteResponse response = mSite.Get("test_security.aspx", Token);
            Assert.Equal(302, response.Status);
            Assert.StartsWith("/ZENVAFENWeb/webforms/login.aspx?redirecturl=", response.Location);
        }

        [Fact]
        public void A_signed_in_employee_whose_page_fails_is_sent_to_the_site_error_page()
        {
            SiteResponse signin = mSite.Get("test_signin.aspx");
            Assert.Equal("signed in", signin.Body.Trim());
            SiteResponse response = mSite.Get("test_security.aspx", signin.Cookies + Token);
            Assert.Equal(302, response.Status);
            Assert.Equal("/ZENVAFENWeb/webforms/errorhandler.aspx", response.Location);
        }

        [Fact]
        public void A_security_free_page_skips_the_session_check_and_fails_to_the_error_page_without_header()
        {
            SiteResponse response = mSite.Get("test_securityfree.aspx");
            Assert.Equal(302, response.Status);
            Assert.Equal("/ZENVAFENWeb/webforms/errorhandler_noheader.aspx", response.Location);
        }

        [Fact]
        public void A_page_that_does_not_exist_ends_in_the_application_error_page()
        {
            SiteResponse response = mSite.Get("webforms/nosuchpage.aspx");
            Assert.Equal(302, response.Status);
            Assert.Equal("/webforms/errorhandler.aspx", response.Location);
        }
    }

    /// <summary>
    /// 278's enterprise tree (enterprisetree.ascx) on a page: its first load builds the tree from the enterprise summary
    /// that SQL Server holds, which cannot be had here, so the request ends in 108's Application_Error page.
    /// </summary>
    [Collection("DalvoRia site")]
    public class DalvoRiaEnterpriseTreeTests
    {
        private readonly DalvoRiaSiteFixture mSite;

        public DalvoRiaEnterpriseTreeTests(DalvoRiaSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void The_tree_reads_the_enterprise_on_first_load_and_without_the_database_ends_in_the_error_page()
        {
            SiteResponse response = mSite.Get("test_enterprisetree.aspx");
            Assert.Equal(302, response.Status);
            Assert.Equal("/webforms/errorhandler.aspx", response.Location);
        }
    }

    /// <summary>
    /// 276's report inbox (webforms/reportinbox/inbox.aspx, on 249's BaseSecurityAccessReporting) as a new visitor
    /// asks for it: without the portal token the visitor is sent to the login page, to come back to the inbox.
    /// </summary>
    [Collection("DalvoRia site")]
    public class DalvoRiaReportInboxTests
    {
        private readonly DalvoRiaSiteFixture mSite;

        public DalvoRiaReportInboxTests(DalvoRiaSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void A_visitor_without_the_portal_token_is_sent_to_the_login_page_to_come_back_to_the_inbox()
        {
            SiteResponse response = mSite.Get("webforms/reportinbox/inbox.aspx");
            Assert.Equal(302, response.Status);
            Assert.StartsWith("/ZENVAFENWeb/webforms/login.aspx?redirecturl=http", response.Location);
            Assert.EndsWith(WebUtility.UrlEncode("/ZENVAFENWeb/webforms/reportinbox/inbox.aspx"), response.Location, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// 105's synchronization report page (webforms/tools/rendersyncreport.aspx, where 126's RSS feed links each
    /// report) rendered through the site: it names the report in its query; an error the page leaves unhandled goes
    /// to 108's Application_Error, which sends the visitor to the error page.
    /// </summary>
    [Collection("DalvoRia site")]
    public class DalvoRiaSyncReportPageTests
    {
        private const string Page = "webforms/tools/rendersyncreport.aspx";
        private readonly DalvoRiaSiteFixture mSite;

        public DalvoRiaSyncReportPageTests(DalvoRiaSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void Without_a_report_name_the_page_renders_that_no_file_was_passed()
        {
            SiteResponse response = mSite.Get(Page);
            Assert.Equal(200, response.Status);
            Assert.Contains("<h2>No filename has been passed.</h2>", response.Body);
            Assert.Contains("id=\"form1\"", response.Body);
        }

        [Fact]
        public void A_query_without_the_report_name_renders_that_no_file_was_passed()
        {
            SiteResponse response = mSite.Get(Page, null, "refresh=1");
            Assert.Equal(200, response.Status);
            Assert.Contains("<h2>No filename has been passed.</h2>", response.Body);
        }

        [Fact]
        public void A_report_that_cannot_be_read_ends_in_the_application_error_page()
        {
            SiteResponse response = mSite.Get(Page, null, "syncreport=" + Guid.NewGuid().ToString("N"));
            Assert.Equal(302, response.Status);
            Assert.Equal("/webforms/errorhandler.aspx", response.Location);
        }
    }

    /// <summary>
    /// The employee portal's pages (058's StartPage on 339's Portal.master) as the site serves them: a visitor
    /// without the portal token is sent to the authorization server's sign-in, to come back to the portal.
    /// </summary>
    [Collection("DalvoRia site")]
    public class DalvoRiaEmployeePortalTests
    {
        private readonly DalvoRiaSiteFixture mSite;

        public DalvoRiaEmployeePortalTests(DalvoRiaSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void A_portal_page_without_the_portal_token_is_sent_to_the_authorization_server()
        {
            SiteResponse response = mSite.Get("StartPage.aspx");
            Assert.Equal(302, response.Status);
            Assert.Equal("/authorizationserver?ReturnUrl=%2femployeeportal%2f", response.Location);
        }
    }
}
