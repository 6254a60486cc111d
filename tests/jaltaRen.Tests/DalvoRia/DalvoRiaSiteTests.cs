using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace jaltaRen.Tests.DalvoRia
{
    /// <summary>
    /// The DalvoRia site folder (projects/DalvoRia/bin/site) served by xsp4 at /ZENVAFENWeb, as the README says,
    /// on a free port of 127.0.0.1, with a private Mono registry that holds no server settings (no database, no
    /// enterprise services, so no licence). Beside the site's own markup stand the test's pages: pages whose class
    /// is one of 249's base pages, and one that signs an employee into the session as the login page does.
    /// </summary>
    public sealed class DalvoRiaSiteFixture : IDisposable
    {
        public const string Root = "/ZENVAFENWeb";
        public readonly int Port;
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "dalvoria-site-" + Guid.NewGuid().ToString("N"));
        private readonly Process mServer;

        public DalvoRiaSiteFixture()
        {
            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/DalvoRia/bin/site
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string site = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "DalvoRia", "bin", "site");
            string root = Path.Combine(mDir, "site");
            foreach (string file in Directory.GetFiles(site, "*", SearchOption.AllDirectories))
            {
                string relative = file.Substring(site.Length + 1);
                if (relative.StartsWith("bin" + Path.DirectorySeparatorChar)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, relative)));
                File.Copy(file, Path.Combine(root, relative));
            }
            Run("ln", "-s \"" + Path.Combine(site, "bin") + "\" \"" + Path.Combine(root, "bin") + "\"");

            string tests = Path.Combine(root, "tests");
            Directory.CreateDirectory(tests);
            File.WriteAllText(Path.Combine(tests, "security.aspx"), Page("DalvoRia.BaseSecurityManageSecurity"));
            File.WriteAllText(Path.Combine(tests, "login.aspx"), Page("DalvoRia.BaseWebForm"));
            File.WriteAllText(Path.Combine(tests, "securityfree.aspx"), Page("DalvoRia.SecurityFreeBaseWebForm"));
            File.WriteAllText(Path.Combine(tests, "portal.aspx"),
                "<%@ Page Language=\"C#\" MasterPageFile=\"~/Portal.master\" %>\n<asp:Content ContentPlaceHolderID=\"ContentPlaceHolder1\" runat=\"server\">portal content</asp:Content>\n");
            File.WriteAllText(Path.Combine(tests, "signin.aspx"),
                "<%@ Page Language=\"C#\" %>\n<script runat=\"server\">\nvoid Page_Load(object s, EventArgs e) { Session[\"EmployeeKey\"] = Guid.NewGuid(); Response.Write(\"signed in\"); }\n</script>\n");
            Directory.CreateDirectory(Path.Combine(mDir, "registry"));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var start = new ProcessStartInfo("xsp4", "--address 127.0.0.1 --port " + Port + " --root \"" + root + "\" --applications " + Root + ":. --nonstop")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = root,
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(mDir, "registry");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            mServer = Process.Start(start);
            mServer.OutputDataReceived += (s, e) => { };
            mServer.ErrorDataReceived += (s, e) => { };
            mServer.BeginOutputReadLine();
            mServer.BeginErrorReadLine();

            for (int i = 0; i < 60; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(500); }
            }
            Dispose();
            throw new InvalidOperationException("xsp4 did not listen on 127.0.0.1:" + Port);
        }

        private static string Page(string inherits)
        {
            return "<%@ Page Language=\"C#\" Inherits=\"" + inherits + "\" %>\n<html><body><form id=\"form1\" runat=\"server\">page content</form></body></html>\n";
        }

        private static void Run(string file, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false })) p.WaitForExit();
        }

        public Uri Url(string path) { return new Uri("http://127.0.0.1:" + Port + Root + path); }

        /// <summary>One request, redirects not followed, the session and token cookies kept in <paramref name="cookies"/>.</summary>
        public HttpWebResponse Get(string path, CookieContainer cookies, string method = "GET", string form = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url(path));
            request.AllowAutoRedirect = false;
            request.CookieContainer = cookies;
            request.Method = method;
            request.Timeout = 120000;
            if (form != null)
            {
                request.ContentType = "application/x-www-form-urlencoded";
                using (var writer = new StreamWriter(request.GetRequestStream())) writer.Write(form);
            }
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { return (HttpWebResponse)ex.Response; }
        }

        public static string Body(HttpWebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
        }

        public void Dispose()
        {
            if (mServer != null && !mServer.HasExited) { mServer.Kill(); mServer.WaitForExit(5000); }
            if (Directory.Exists(mDir)) Directory.Delete(mDir, true);
        }
    }

    [CollectionDefinition("DalvoRia site")]
    public class DalvoRiaSiteCollection : ICollectionFixture<DalvoRiaSiteFixture> { }

    [Collection("DalvoRia site")]
    public class DalvoRiaPortalTests
    {
        private readonly DalvoRiaSiteFixture mSite;

        public DalvoRiaPortalTests(DalvoRiaSiteFixture site)
        {
            mSite = site;
        }

        [Fact]
        public void A_page_on_the_portal_master_renders_the_master_form_around_its_content()
        {
            using (var response = mSite.Get("/tests/portal.aspx", new CookieContainer()))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                string html = DalvoRiaSiteFixture.Body(response);
                Assert.Contains("<form method=\"post\"", html);
                Assert.Contains("portal content", html);
                Assert.Contains("src=\"/ZENVAFENWeb/images/logo.png\"", html);
            }
        }
    }

    /// <summary>
    /// 249's base pages as the site runs them: who is let through to a page and who is sent to the login page, the
    /// access-denied page or the site's error page. Without enterprise services the licence cannot be read, so a page
    /// past the session check ends in its Page_Error, as the licence check stays in force.
    /// </summary>
    [Collection("DalvoRia site")]
    public class DalvoRiaBasePageTests
    {
        private readonly DalvoRiaSiteFixture mSite;

        public DalvoRiaBasePageTests(DalvoRiaSiteFixture site)
        {
            mSite = site;
        }

        private CookieContainer WithToken()
        {
            var cookies = new CookieContainer();
            cookies.Add(new Cookie("ZENVAFENWebEmployeePortalToken", "token", "/", "127.0.0.1"));
            return cookies;
        }

        [Fact]
        public void A_visitor_without_the_portal_token_is_sent_to_the_login_page_with_the_page_to_come_back_to()
        {
            using (var response = mSite.Get("/tests/security.aspx", new CookieContainer()))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal(DalvoRiaSiteFixture.Root + "/webforms/login.aspx?redirecturl=" + WebUtility.UrlEncode(mSite.Url("/tests/security.aspx").ToString()),
                    response.Headers["Location"], ignoreCase: true);
            }
        }

        [Fact]
        public void The_login_page_itself_is_sent_to_the_login_page_without_a_return_address()
        {
            using (var response = mSite.Get("/tests/login.aspx", new CookieContainer()))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal(DalvoRiaSiteFixture.Root + "/webforms/login.aspx", response.Headers["Location"]);
            }
        }

        [Fact]
        public void A_token_without_a_signed_in_employee_goes_back_to_the_login_page_when_the_page_fails()
        {
            using (var response = mSite.Get("/tests/security.aspx", WithToken()))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.StartsWith(DalvoRiaSiteFixture.Root + "/webforms/login.aspx?redirecturl=", response.Headers["Location"]);
            }
        }

        [Fact]
        public void A_signed_in_employee_whose_page_fails_is_sent_to_the_site_error_page()
        {
            var cookies = WithToken();
            Assert.Equal("signed in", DalvoRiaSiteFixture.Body(mSite.Get("/tests/signin.aspx", cookies)));
            using (var response = mSite.Get("/tests/security.aspx", cookies))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal("/ZENVAFENWeb/webforms/errorhandler.aspx", response.Headers["Location"]);
            }
        }

        [Fact]
        public void A_security_free_page_skips_the_session_check_and_fails_to_the_error_page_without_header()
        {
            using (var response = mSite.Get("/tests/securityfree.aspx", new CookieContainer()))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal("/ZENVAFENWeb/webforms/errorhandler_noheader.aspx", response.Headers["Location"]);
            }
        }
    }
}
