// Stand-in for System.Web.Optimization: a bundle joins the files it includes (a {version} in a
// name matches the highest version present), in order, and BundleModule answers a request for the
// bundle's virtual path with the joined text. CssRewriteUrlTransform turns a stylesheet's relative
// url(...) references into ones from the application root. No minification is done.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

[assembly: System.Web.PreApplicationStartMethod(typeof(System.Web.Optimization.BundleModule), "Register")]

namespace System.Web.Optimization
{
    public interface IItemTransform
    {
        string Process(string includedVirtualPath, string input);
    }

    public class CssRewriteUrlTransform : IItemTransform
    {
        static readonly Regex sUrl = new Regex(@"url\(\s*(['""]?)(?<url>[^'""\)]+)\1\s*\)", RegexOptions.IgnoreCase);

        public string Process(string includedVirtualPath, string input)
        {
            var directory = VirtualPathUtility.GetDirectory(VirtualPathUtility.ToAbsolute(includedVirtualPath));
            return sUrl.Replace(input, m =>
            {
                var url = m.Groups["url"].Value.Trim();
                if (url.StartsWith("/") || url.StartsWith("data:", StringComparison.OrdinalIgnoreCase) || url.Contains("://"))
                    return m.Value;
                return "url(" + VirtualPathUtility.Combine(directory, url) + ")";
            });
        }
    }

    public class Bundle
    {
        readonly List<KeyValuePair<string, IItemTransform[]>> mItems = new List<KeyValuePair<string, IItemTransform[]>>();

        public Bundle(string virtualPath, string contentType)
        {
            Path = virtualPath;
            ContentType = contentType;
        }

        public string Path { get; }
        public string ContentType { get; }

        public virtual Bundle Include(params string[] virtualPaths)
        {
            foreach (var p in virtualPaths) mItems.Add(new KeyValuePair<string, IItemTransform[]>(p, new IItemTransform[0]));
            return this;
        }

        public virtual Bundle Include(string virtualPath, params IItemTransform[] transforms)
        {
            mItems.Add(new KeyValuePair<string, IItemTransform[]>(virtualPath, transforms));
            return this;
        }

        /// <summary>The included files that exist, as virtual paths, in order.</summary>
        public IEnumerable<string> EnumerateFiles(Func<string, string> mapPath)
        {
            foreach (var item in mItems)
            {
                var resolved = Resolve(item.Key, mapPath);
                if (resolved != null) yield return resolved;
            }
        }

        /// <summary>The joined text of the included files, each run through its transforms.</summary>
        public string GetContent(Func<string, string> mapPath)
        {
            var text = new StringBuilder();
            foreach (var item in mItems)
            {
                var path = Resolve(item.Key, mapPath);
                if (path == null) continue;
                var content = File.ReadAllText(mapPath(path));
                foreach (var t in item.Value) content = t.Process(path, content);
                text.AppendLine(content);
                if (ContentType == "text/javascript") text.AppendLine(";");
            }
            return text.ToString();
        }

        static string Resolve(string virtualPath, Func<string, string> mapPath)
        {
            if (!virtualPath.Contains("{version}"))
                return File.Exists(mapPath(virtualPath)) ? virtualPath : null;
            var slash = virtualPath.LastIndexOf('/');
            var directory = virtualPath.Substring(0, slash + 1);
            var pattern = "^" + Regex.Escape(virtualPath.Substring(slash + 1)).Replace(@"\{version}", @"(?<v>\d+(\.\d+)*)") + "$";
            var folder = mapPath(directory);
            if (!Directory.Exists(folder)) return null;
            var best = Directory.GetFiles(folder)
                .Select(f => new { Name = System.IO.Path.GetFileName(f), Match = Regex.Match(System.IO.Path.GetFileName(f), pattern, RegexOptions.IgnoreCase) })
                .Where(x => x.Match.Success)
                .OrderByDescending(x => new Version(x.Match.Groups["v"].Value.Contains(".") ? x.Match.Groups["v"].Value : x.Match.Groups["v"].Value + ".0"))
                .FirstOrDefault();
            return best == null ? null : directory + best.Name;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath, "text/javascript") { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath, "text/css") { }
    }

    public class BundleCollection : IEnumerable<Bundle>
    {
        readonly List<Bundle> mBundles = new List<Bundle>();

        public void Add(Bundle bundle)
        {
            lock (mBundles)
            {
                mBundles.RemoveAll(b => string.Equals(b.Path, bundle.Path, StringComparison.OrdinalIgnoreCase));
                mBundles.Add(bundle);
            }
        }

        public Bundle GetBundleFor(string virtualPath)
        {
            lock (mBundles)
                return mBundles.FirstOrDefault(b => string.Equals(b.Path, virtualPath, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<Bundle> GetEnumerator()
        {
            lock (mBundles) return mBundles.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
        public static bool EnableOptimizations { get; set; }
    }

    /// <summary>Answers requests for a bundle's path with the bundle's content.</summary>
    public class BundleModule : IHttpModule
    {
        public static void Register() { HttpApplication.RegisterModule(typeof(BundleModule)); }

        public void Init(HttpApplication application)
        {
            application.PostResolveRequestCache += (s, e) =>
            {
                var context = ((HttpApplication)s).Context;
                var bundle = BundleTable.Bundles.GetBundleFor("~" + context.Request.AppRelativeCurrentExecutionFilePath.TrimStart('~'));
                if (bundle == null) return;
                context.Response.ContentType = bundle.ContentType;
                context.Response.Write(bundle.GetContent(context.Server.MapPath));
                ((HttpApplication)s).CompleteRequest();
            };
        }

        public void Dispose() { }
    }
}
