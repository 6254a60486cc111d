namespace My
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.ApplicationServices;
    using Microsoft.VisualBasic.Devices;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.VisualBasic.MyServices.Internal;
    using Microsoft.VisualBasic.Logging;
    using System.Web;

    [GeneratedCode("MyTemplate", "14.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyComputer : ServerComputer
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerHidden]
        public MyComputer() : base()
        {
        }
    }
    /// <summary>
    /// Provides access to information about the host computer, the current Web user, the current
    /// HTTP request and response, and the log.
    /// </summary>
    /// <remarks>
    /// The My.Computer object provides access to information about the host computer,
    /// including the keyboard, mouse, clock, audio ports, system and network file systems, copying
    /// and pasting to the clipboard, and running utility applications. 
    /// 
    /// The My.User object provides access to the current user's name, display name,
    /// authentication status, and roles.
    /// </remarks>
    [HideModuleName(), StandardModule()]
    [GeneratedCode("MyTemplate", "14.0.0.0")]
    internal sealed class MyProject
    {
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        /// <summary>
        /// Provides access to information about the host computer.
        /// </summary>
        /// <remarks>
        /// The My.Computer object provides access to information about the host computer,
        /// including the keyboard, mouse, clock, audio ports, system and network file systems, copying
        /// and pasting to the clipboard, and running utility applications.
        /// </remarks>
        [HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [DebuggerHidden()]
            get
            {
                return m_ComputerObjectProvider.GetInstance;
            }
        }

        private static readonly ThreadSafeObjectProvider<WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<WebUser>();
        /// <summary>
        /// Provides access to information for the current Web user.
        /// </summary>
        /// <remarks>
        /// The My.User object provides access to the current user's name, display name,
        /// authentication status, and roles.
        /// </remarks>
        [HelpKeyword("My.User")]
        internal static WebUser User
        {
            [DebuggerHidden()]
            get
            {
                return m_UserObjectProvider.GetInstance;
            }
        }

        /// <summary>
        /// Provides access to information about the current HTTP request.
        /// </summary>
        /// <remarks>
        /// The My.Request object provides access to all the HTTP values sent by a client during a
        /// Web request.
        /// </remarks>
        [HelpKeyword("My.Request")]
        internal static HttpRequest Request
        {
            [DebuggerHidden()]
            get
            {
                HttpContext currentHttpContext = HttpContext.Current;
                return currentHttpContext == null ? null : currentHttpContext.Request;
            }
        }

        /// <summary>
        /// Provides access to the current HTTP response.
        /// </summary>
        /// <remarks>
        /// The My.Response object provides access to all the HTTP response information that is
        /// returned to a client after a Web request.
        /// </remarks>
        [HelpKeyword("My.Response")]
        internal static HttpResponse Response
        {
            [DebuggerHidden()]
            get
            {
                HttpContext currentHttpContext = HttpContext.Current;
                return currentHttpContext == null ? null : currentHttpContext.Response;
            }
        }

        private static readonly ThreadSafeObjectProvider<AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<AspLog>();
        /// <summary>
        /// Provides access to the environment logging configuration for My.Application.Log.
        /// </summary>
        /// <remarks>
        /// My.Application.Log exposes an object of type <see cref="AspLog"/>. It allows you
        /// to configure and write to the environment log associated with this Web application.
        /// </remarks>
        [HelpKeyword("My.Application.Log")]
        internal static AspLog Log
        {
            [DebuggerHidden()]
            get
            {
                return m_LogObjectProvider.GetInstance;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T: new()
        {
            private readonly ContextValue<T> m_Context;

            internal T GetInstance
            {
                [DebuggerHidden()]
                get
                {
                    T Instance = this.m_Context.Value;
                    
                    if (ReferenceEquals(Instance, null))
                    {
                        Instance = new T();
                        this.m_Context.Value = Instance;
                    }
                    
                    return Instance;
                }
            }
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerHidden()]
            public ThreadSafeObjectProvider() : base()
            {
                this.m_Context = new ContextValue<T>();
            }
        }
    }
}
