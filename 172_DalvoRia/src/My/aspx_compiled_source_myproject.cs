/*
 * Static shortcuts for server-side code. Computer, User and Log are created lazily through
 * ThreadSafeObjectProvider, while Request and Response read straight from HttpContext.Current and
 * yield null when no HTTP request is in progress. Each provider holds its instance in a
 * ContextValue, creates it with T's parameterless constructor on the first read that finds nothing
 * stored, and returns the stored one afterwards. MyComputer adds no members to ServerComputer; its
 * public parameterless constructor is what lets it satisfy the provider's new() constraint.
 */
namespace My
{
    /// <summary>
    /// ASP.NET 頁面所特有的 My.Computer 提供快速存取權限 (無論在特定頁面上的程式碼許可權是什麼，除了 ASP.NET 控制
    /// 之外)
    /// </summary>
    [Microsoft.VisualBasic.HideModuleName(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    internal sealed class MyProject
    {
        /// <summary>
        /// One provider per service type; the field is static and readonly, so all callers share
        /// the provider while the instance itself lives in its ContextValue.
        /// </summary>
        private readonly static ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        [global::System.ComponentModel.Design.HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        private readonly static ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        [global::System.ComponentModel.Design.HelpKeyword("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_UserObjectProvider.GetInstance;
            }
        }

        /// <summary>
        /// 傳回為目前 HTTP 要求建立的 HttpRequest 物件。
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeyword("My.Request")]
        internal static global::System.Web.HttpRequest Request
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                // HttpContext.Current is null on threads not serving a request, such as timer or
                // background work, so callers of Request and Response must handle a null result.
                if (global::System.Web.HttpContext.Current is object)
                {
                    return global::System.Web.HttpContext.Current.Request;
                }

                return null;
            }
        }

        /// <summary>
        /// 傳回目前 HTTP 回應之 HttpResponse 物件。
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeyword("My.Response")]
        internal static global::System.Web.HttpResponse Response
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                if (global::System.Web.HttpContext.Current is object)
                {
                    return global::System.Web.HttpContext.Current.Response;
                }

                return null;
            }
        }
        private readonly static ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
        /// <summary>
        /// 傳回代表 ASP.NET 應用程式事件日誌的 AspLog 物件。
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeyword("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_LogObjectProvider.GetInstance;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            /// <summary>
            /// For example, the first read of Computer finds no stored value, builds a MyComputer,
            /// stores it and returns it; a second read in the same context returns that same object
            /// without constructing another.
            /// </summary>
            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden()]
                get
                {
                    var value = m_Context.Value;
                    // ReferenceEquals is used so the null check does not depend on T overriding
                    // equality or operators.
                    if (ReferenceEquals(value, null))
                    {
                        value = new T();
                        m_Context.Value = value;
                        return value;
                    }

                    return value;
                }
            }

            /// <summary>
            /// Holds the cached instance; being readonly, the ContextValue itself is never
            /// replaced, only its Value changes.
            /// </summary>
            private readonly Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;

            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider()
            {
                // The ContextValue is created once per provider; since the providers are static
                // fields, this happens once per service type for the application domain.
                m_Context = new Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}
namespace My
{
    /// <summary>
    /// ASP.NET 頁面所特有的 My.Computer 提供快速存取權限 (無論在特定頁面上的程式碼許可權是什麼，除了 ASP.NET 控制
    /// 之外)
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer
    {
        /// <summary>
        /// The parameterless constructor is required by ThreadSafeObjectProvider's new()
        /// constraint, which calls it on the first access to Computer in a context.
        /// </summary>
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
            : base()
        {
        }
    }
}
