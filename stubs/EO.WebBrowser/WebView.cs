// Stand-in for EO.WebBrowser. The browser engine is not rebuilt: a WebView loads the page at a
// URL over HTTP (HttpWebRequest), checks the server certificate, and raises LoadCompleted or
// LoadFailed with the page's title, status or error; the control that hosts it (EO.WinForm's or
// EO.Wpf's WebControl) shows the URL, the title and the state. No HTML is laid out and no script
// runs (EvalScript returns null). Shortcuts and context menu items raise Command as the engine
// does. Runtime.AddLicense only stores the key: no vendor key check is reproduced and none is made.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using EO.Base;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.essentialobjects.com/wpf/", "EO.WebBrowser")]
[assembly: InternalsVisibleTo("EO.WinForm")]
[assembly: InternalsVisibleTo("EO.Wpf")]

namespace EO.WebBrowser
{
    /// <summary>Options of a browser engine.</summary>
    public class EngineOptions
    {
        public string ExtraCommandLineArgs { get; set; }
        public string CachePath { get; set; }
        public bool RemoteDebugAnyAddress { get; set; }
        public int RemoteDebugPort { get; set; }
    }

    public class Engine
    {
        internal Engine(EngineOptions options)
        {
            Options = options;
        }

        public EngineOptions Options { get; private set; }
    }

    /// <summary>The browser runtime: licence key, default options and runtime errors.</summary>
    public static class Runtime
    {
        private static readonly List<string> s_licenses = new List<string>();

        public static EngineOptions DefaultEngineOptions { get; } = new EngineOptions();

        public static event EventHandler<ExceptionEventArgs> Exception;

        /// <summary>Stores the licence key the program gives; this stand-in checks none and makes none.</summary>
        public static void AddLicense(string license)
        {
            lock (s_licenses)
                s_licenses.Add(license);
        }

        internal static void RaiseException(object sender, Exception error)
        {
            EventHandler<ExceptionEventArgs> handler = Exception;
            if (handler != null)
                handler(sender, new ExceptionEventArgs(error));
        }
    }

    public enum KeyCode
    {
        Back = 8, Tab = 9, Enter = 13, Escape = 27, Space = 32, Delete = 46,
        A = 65, C = 67, R = 82, V = 86, X = 88,
        F1 = 112, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    }

    /// <summary>The browser's commands, and the ids of the commands a program registers.</summary>
    public static class CommandIds
    {
        public const int Back = 33000;
        public const int Forward = 33001;
        public const int Reload = 33002;
        public const int ReloadNoCache = 33006;
        public const int Stop = 33003;
        public const int Cut = 50151;
        public const int Copy = 50152;
        public const int Paste = 50153;
        public const int Delete = 50154;
        public const int SelectAll = 50155;

        private static readonly Dictionary<string, int> s_userCommands = new Dictionary<string, int>(StringComparer.Ordinal);

        /// <summary>The id for a program's own command: the same name always gives the same id.</summary>
        public static int RegisterUserCommand(string name)
        {
            lock (s_userCommands)
            {
                int id;
                if (!s_userCommands.TryGetValue(name, out id))
                {
                    id = 0x10000 + s_userCommands.Count;
                    s_userCommands.Add(name, id);
                }
                return id;
            }
        }
    }

    /// <summary>A key (with its modifiers) that runs a command.</summary>
    public class Shortcut
    {
        public Shortcut(int command, KeyCode key, bool control, bool alt, bool shift)
        {
            Command = command;
            Key = key;
            Control = control;
            Alt = alt;
            Shift = shift;
        }

        public int Command { get; private set; }
        public KeyCode Key { get; private set; }
        public bool Control { get; private set; }
        public bool Alt { get; private set; }
        public bool Shift { get; private set; }
    }

    public class MenuItem
    {
        public MenuItem(string text, int commandId)
        {
            Text = text;
            CommandId = commandId;
        }

        public string Text { get; private set; }
        public int CommandId { get; private set; }
        public bool IsSeparator { get; private set; }
        public bool Enabled { get; set; } = true;

        public static MenuItem CreateSeparator()
        {
            return new MenuItem(null, 0) { IsSeparator = true };
        }
    }

    public class MenuItemCollection : List<MenuItem> { }

    public class Menu
    {
        public MenuItemCollection Items { get; } = new MenuItemCollection();
    }

    public class BeforeContextMenuEventArgs : EventArgs
    {
        internal BeforeContextMenuEventArgs(Menu menu) { Menu = menu; }
        public Menu Menu { get; private set; }
    }

    public class CommandEventArgs : EventArgs
    {
        internal CommandEventArgs(int commandId) { CommandId = commandId; }
        public int CommandId { get; private set; }
    }

    /// <summary>A page failed to load. The handler may change the message shown or ask for the default one.</summary>
    public class LoadFailedEventArgs : EventArgs
    {
        private readonly string m_defaultMessage;

        internal LoadFailedEventArgs(string url, int errorCode, int httpStatusCode, string message)
        {
            Url = url;
            ErrorCode = errorCode;
            HttpStatusCode = httpStatusCode;
            ErrorMessage = m_defaultMessage = message;
        }

        public string Url { get; private set; }
        public int ErrorCode { get; private set; }
        public int HttpStatusCode { get; private set; }
        public string ErrorMessage { get; set; }

        public void UseDefaultMessage()
        {
            ErrorMessage = m_defaultMessage;
        }
    }

    public class NavigationTask
    {
        private static int s_lastId;
        private bool m_done;
        private Action m_onDone;

        internal NavigationTask(string url) { Url = url; ID = Interlocked.Increment(ref s_lastId); }
        public int ID { get; private set; }
        public string Url { get; internal set; }
        /// <summary>True when a later load replaced this one before it finished.</summary>
        public bool IsCanceled { get; internal set; }

        public bool IsDone
        {
            get { return m_done; }
            internal set
            {
                m_done = value;
                Action onDone = m_onDone;
                m_onDone = null;
                if (value && onDone != null)
                    onDone();
            }
        }

        /// <summary>Runs the action when the load is done (at once if it is); with onCallerContext, on the
        /// synchronization context of the thread that called this.</summary>
        public void OnDone(Action action, bool onCallerContext = true)
        {
            SynchronizationContext context = onCallerContext ? SynchronizationContext.Current : null;
            Action run = context == null ? action : () => context.Post(_ => action(), null);
            if (m_done)
                run();
            else
                m_onDone += run;
        }
    }

    public class LoadCompletedEventArgs : EventArgs
    {
        internal LoadCompletedEventArgs(NavigationTask task) { Task = task; }
        public NavigationTask Task { get; private set; }
        public string Url { get { return Task.Url; } }
    }

    /// <summary>The server asked for a client certificate.</summary>
    public class NeedClientCertificateEventArgs : EventArgs
    {
        internal NeedClientCertificateEventArgs(string host, int port) { Host = host; Port = port; }
        public string Host { get; private set; }
        public int Port { get; private set; }
        internal bool WithoutCertificate { get; private set; }
        public void ContinueWithoutCertificate() { WithoutCertificate = true; }
    }

    /// <summary>The server's certificate did not validate; the load stops unless a handler continues it.</summary>
    public class CertificateErrorEventArgs : EventArgs
    {
        internal CertificateErrorEventArgs(int errorCode, string resourceType, string url)
        {
            ErrorCode = errorCode;
            ResourceType = resourceType;
            Url = url;
        }

        public int ErrorCode { get; private set; }
        public string ResourceType { get; private set; }
        public string Url { get; private set; }
        internal bool Continued { get; private set; }
        public void Continue() { Continued = true; }
        public void Cancel() { Continued = false; }
    }

    /// <summary>The page asked for a new window.</summary>
    public class NewWindowEventArgs : EventArgs
    {
        public NewWindowEventArgs(string targetUrl) { TargetUrl = targetUrl; }
        public string TargetUrl { get; private set; }
        public bool Accepted { get; set; }
    }

    /// <summary>A page called a function registered with RegisterJSExtensionFunction.</summary>
    public class JSExtInvokeArgs : EventArgs
    {
        public JSExtInvokeArgs(string functionName, object[] arguments)
        {
            FunctionName = functionName;
            Arguments = arguments ?? new object[0];
        }

        public string FunctionName { get; private set; }
        public object[] Arguments { get; private set; }
        public object ReturnValue { get; set; }
    }

    /// <summary>A navigation is about to start.</summary>
    public class BeforeNavigateEventArgs : EventArgs
    {
        internal BeforeNavigateEventArgs(string newUrl, bool isMainFrame, string frameName)
        {
            NewUrl = newUrl;
            IsMainFrame = isMainFrame;
            FrameName = frameName;
        }

        public string NewUrl { get; private set; }
        public bool IsMainFrame { get; private set; }
        public string FrameName { get; private set; }
    }

    public enum ConsoleMessageSeverity { Log, Warning, Error, Debug }

    /// <summary>A message a page's script wrote to the console (no script runs here, so none is raised).</summary>
    public class ConsoleMessageEventArgs : EventArgs
    {
        public ConsoleMessageEventArgs(ConsoleMessageSeverity severity, string message, string source, int lineNumber)
        {
            Severity = severity;
            Message = message;
            Source = source;
            LineNumber = lineNumber;
        }

        public ConsoleMessageSeverity Severity { get; private set; }
        public string Message { get; private set; }
        public string Source { get; private set; }
        public int LineNumber { get; private set; }
    }

    /// <summary>A file being downloaded to FullPath.</summary>
    public class DownloadItem
    {
        internal DownloadItem(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; internal set; }
        public bool IsCanceled { get; private set; }
        public void Cancel() { IsCanceled = true; }
    }

    /// <summary>A download is about to start: the handler may change the target path or cancel it.</summary>
    public class BeforeDownloadEventArgs : EventArgs
    {
        internal BeforeDownloadEventArgs(DownloadItem item) { Item = item; ShowDialog = true; }
        public DownloadItem Item { get; private set; }
        public bool ShowDialog { get; set; }
        public string FilePath { get { return Item.FullPath; } set { Item.FullPath = value; } }
    }

    public class DownloadEventArgs : EventArgs
    {
        internal DownloadEventArgs(DownloadItem item) { Item = item; }
        public DownloadItem Item { get; private set; }
    }

    public delegate void BeforeNavigateHandler(object sender, BeforeNavigateEventArgs e);
    public delegate void ConsoleMessageHandler(object sender, ConsoleMessageEventArgs e);
    public delegate void BeforeDownloadHandler(object sender, BeforeDownloadEventArgs e);
    public delegate void DownloadEventHandler(object sender, DownloadEventArgs e);
    public delegate void BeforeContextMenuHandler(object sender, BeforeContextMenuEventArgs e);
    public delegate void CommandHandler(object sender, CommandEventArgs e);
    public delegate void LoadFailedEventHandler(object sender, LoadFailedEventArgs e);
    public delegate void LoadCompletedEventHandler(object sender, LoadCompletedEventArgs e);
    public delegate void GetClientCertificateHandler(object sender, NeedClientCertificateEventArgs e);
    public delegate void CertificateErrorHandler(object sender, CertificateErrorEventArgs e);
    public delegate void NewWindowHandler(object sender, NewWindowEventArgs e);
    public delegate void JSExtInvokeHandler(object sender, JSExtInvokeArgs e);

    /// <summary>A browser view: loads pages and raises the browser's events.</summary>
    public class WebView : IDisposable
    {
        private readonly Dictionary<string, JSExtInvokeHandler> m_jsFunctions = new Dictionary<string, JSExtInvokeHandler>(StringComparer.Ordinal);
        private string m_url = "";
        private NavigationTask m_current;
        private SynchronizationContext m_context;
        private volatile bool m_waitingUnpumped;
        private bool m_wasLoading;
        private string m_lastUrl = "";

        public WebView()
        {
            Engine = new Engine(new EngineOptions
            {
                ExtraCommandLineArgs = Runtime.DefaultEngineOptions.ExtraCommandLineArgs,
                CachePath = Runtime.DefaultEngineOptions.CachePath,
            });
            Shortcuts = new Shortcut[0];
        }

        public event BeforeContextMenuHandler BeforeContextMenu;
        public event CommandHandler Command;
        public event LoadFailedEventHandler LoadFailed;
        public event LoadCompletedEventHandler LoadCompleted;
        public event GetClientCertificateHandler NeedClientCertificate;
        public event CertificateErrorHandler CertificateError;
        public event NewWindowHandler NewWindow;
        public event BeforeNavigateHandler BeforeNavigate;
        public event ConsoleMessageHandler ConsoleMessage;
        public event EventHandler<EO.Base.UI.WndMsgEventArgs> KeyDown;
        public event BeforeDownloadHandler BeforeDownload;
        public event DownloadEventHandler DownloadCompleted;
        public event EventHandler IsLoadingChanged;
        public event EventHandler UrlChanged;

        /// <summary>The last error a page's script threw: none here, as no script runs.</summary>
        public string LastJSException { get; private set; }
        public bool HasFocus { get; private set; }
        public void SetFocus(bool focus) { HasFocus = focus; }

        /// <summary>Raises KeyDown for a key message the hosting control saw.</summary>
        internal void RaiseKeyDown(EO.Base.UI.WndMsgEventArgs e)
        {
            EventHandler<EO.Base.UI.WndMsgEventArgs> handler = KeyDown;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>Raised (on the view's thread) when the page's state changed, for the hosting control.</summary>
        internal event EventHandler StateChanged;

        public Engine Engine { get; private set; }
        public Shortcut[] Shortcuts { get; set; }
        public bool AllowDropLoad { get; set; }
        public object InputMsgFilter { get; set; }
        public object ObjectForScripting { get; set; }
        public string Title { get; private set; }
        public bool IsLoading { get { return m_current != null && !m_current.IsDone; } }
        /// <summary>The message of the last failed load, as the handlers left it; null after a good load.</summary>
        public string ErrorMessage { get; private set; }

        /// <summary>The page's address; setting it loads the page.</summary>
        public string Url
        {
            get { return m_url; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    m_url = "";
                    Title = null;
                    ErrorMessage = null;
                    OnStateChanged();
                }
                else
                    LoadUrl(value);
            }
        }

        /// <summary>Opens the browser's debug tools: there are none in this stand-in.</summary>
        public static void ShowDebugUI() { }

        /// <summary>Starts loading the page; LoadCompleted or LoadFailed follows.</summary>
        public NavigationTask LoadUrl(string url)
        {
            m_context = SynchronizationContext.Current;
            BeforeNavigateHandler navigating = BeforeNavigate;
            if (navigating != null)
                navigating(this, new BeforeNavigateEventArgs(url ?? "", true, null));
            m_url = url ?? "";
            Title = null;
            ErrorMessage = null;
            NavigationTask task = new NavigationTask(m_url);
            if (m_current != null && !m_current.IsDone)
                m_current.IsCanceled = true;
            m_current = task;
            OnStateChanged();
            ThreadPool.QueueUserWorkItem(_ => Fetch(task));
            return task;
        }

        /// <summary>Loads the page and returns when it has loaded or failed (messages are pumped meanwhile
        /// by the host's wait), or after the timeout.</summary>
        public bool LoadUrlAndWait(string url)
        {
            // Without a host pumping messages, the events are raised on the loading thread while this waits.
            m_waitingUnpumped = WaitPump == null;
            try
            {
                NavigationTask task = LoadUrl(url);
                DateTime end = DateTime.UtcNow.AddSeconds(60);
                while (!task.IsDone && DateTime.UtcNow < end)
                {
                    if (WaitPump != null)
                        WaitPump();
                    else
                        Thread.Sleep(20);
                }
                return task.IsDone && ErrorMessage == null;
            }
            finally
            {
                m_waitingUnpumped = false;
            }
        }

        /// <summary>Pumps the host's messages while LoadUrlAndWait waits (set by the hosting control).</summary>
        internal Action WaitPump { get; set; }

        public void Reload()
        {
            if (!string.IsNullOrEmpty(m_url))
                LoadUrl(m_url);
        }

        /// <summary>Scripts are not run by this stand-in (there is no script engine): returns null.</summary>
        public object EvalScript(string script)
        {
            return null;
        }

        public void RegisterJSExtensionFunction(string name, JSExtInvokeHandler handler)
        {
            m_jsFunctions[name] = handler;
        }

        /// <summary>Runs a registered extension function as a page's call would.</summary>
        internal object InvokeJSExtension(string name, object[] arguments)
        {
            JSExtInvokeHandler handler;
            if (!m_jsFunctions.TryGetValue(name, out handler))
                throw new ArgumentException("No extension function " + name + " is registered.");
            JSExtInvokeArgs args = new JSExtInvokeArgs(name, arguments);
            handler(this, args);
            return args.ReturnValue;
        }

        /// <summary>Runs a command: the browser's own (reload, stop) or raises Command for the program's.</summary>
        internal void ExecCommand(int commandId)
        {
            if (commandId == CommandIds.Reload || commandId == CommandIds.ReloadNoCache)
                Reload();
            CommandHandler handler = Command;
            if (handler != null)
                handler(this, new CommandEventArgs(commandId));
        }

        /// <summary>The command of the shortcut matching the key, or 0.</summary>
        internal int FindShortcut(int keyCode, bool control, bool alt, bool shift)
        {
            foreach (Shortcut shortcut in Shortcuts ?? new Shortcut[0])
                if ((int)shortcut.Key == keyCode && shortcut.Control == control && shortcut.Alt == alt && shortcut.Shift == shift)
                    return shortcut.Command;
            return 0;
        }

        /// <summary>The context menu: the default items, as changed by the BeforeContextMenu handlers.</summary>
        internal Menu BuildContextMenu()
        {
            Menu menu = new Menu();
            menu.Items.Add(new MenuItem("Back", CommandIds.Back));
            menu.Items.Add(new MenuItem("Reload", CommandIds.Reload));
            BeforeContextMenuHandler handler = BeforeContextMenu;
            if (handler != null)
            {
                menu.Items.Clear();
                handler(this, new BeforeContextMenuEventArgs(menu));
            }
            return menu;
        }

        internal void RequestNewWindow(string targetUrl)
        {
            NewWindowHandler handler = NewWindow;
            if (handler != null)
                handler(this, new NewWindowEventArgs(targetUrl));
        }

        private void Fetch(NavigationTask task)
        {
            string title = null, error = null;
            int errorCode = 0, status = 0;
            CertificateErrorEventArgs certificateError = null;
            try
            {
                Uri uri = new Uri(task.Url);
                if (uri.IsFile)
                {
                    title = TitleOf(File.ReadAllText(uri.LocalPath));
                }
                else
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                    request.Timeout = 30000;
                    request.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                    {
                        if (errors == SslPolicyErrors.None)
                            return true;
                        certificateError = new CertificateErrorEventArgs((int)errors, "MainFrame", task.Url);
                        Post(() => { CertificateErrorHandler h = CertificateError; if (h != null) h(this, certificateError); });
                        return certificateError.Continued;
                    };
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        status = (int)response.StatusCode;
                        task.Url = response.ResponseUri.AbsoluteUri;
                        title = TitleOf(reader.ReadToEnd());
                    }
                }
            }
            catch (WebException e)
            {
                HttpWebResponse response = e.Response as HttpWebResponse;
                status = response == null ? 0 : (int)response.StatusCode;
                errorCode = (int)e.Status;
                error = e.Message;
            }
            catch (Exception e)
            {
                errorCode = -1;
                error = e.Message;
                Runtime.RaiseException(this, e);
            }
            Post(() => Finish(task, title, error, errorCode, status));
        }

        private void Finish(NavigationTask task, string title, string error, int errorCode, int status)
        {
            if (task != m_current)
                return;
            m_url = task.Url;
            if (error == null)
            {
                Title = title;
                ErrorMessage = null;
                task.IsDone = true;
                OnStateChanged();
                LoadCompletedEventHandler handler = LoadCompleted;
                if (handler != null)
                    handler(this, new LoadCompletedEventArgs(task));
            }
            else
            {
                LoadFailedEventArgs args = new LoadFailedEventArgs(task.Url, errorCode, status, error);
                LoadFailedEventHandler handler = LoadFailed;
                if (handler != null)
                    handler(this, args);
                ErrorMessage = args.ErrorMessage ?? "";
                task.IsDone = true;
                OnStateChanged();
            }
        }

        private void Post(Action action)
        {
            if (m_context != null && !m_waitingUnpumped)
                m_context.Send(_ => action(), null);
            else
                action();
        }

        private static string TitleOf(string html)
        {
            Match m = Regex.Match(html ?? "", @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return m.Success ? WebUtilityDecode(m.Groups[1].Value.Trim()) : null;
        }

        private static string WebUtilityDecode(string text)
        {
            return WebUtility.HtmlDecode(text);
        }

        private void OnStateChanged()
        {
            if (IsLoading != m_wasLoading)
            {
                m_wasLoading = IsLoading;
                EventHandler loading = IsLoadingChanged;
                if (loading != null)
                    loading(this, EventArgs.Empty);
            }
            if (m_url != m_lastUrl)
            {
                m_lastUrl = m_url;
                EventHandler urlChanged = UrlChanged;
                if (urlChanged != null)
                    urlChanged(this, EventArgs.Empty);
            }
            EventHandler handler = StateChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            m_current = null;
        }
    }
}

namespace EO.WebBrowser.DOM
{
    /// <summary>The page's document as the engine's DOM sees it: only its address and title here.</summary>
    public class Document
    {
        internal Document(string url, string title) { Url = url; Title = title; }
        public string Url { get; private set; }
        public string Title { get; private set; }
    }
}
