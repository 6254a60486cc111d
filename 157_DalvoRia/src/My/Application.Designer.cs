namespace My
{
    /// <summary>
    /// Server computer object used by the My infrastructure.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer
    {
        [global::System.Diagnostics.DebuggerHidden()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }

    /// <summary>
    /// This class supports the My infrastructure of the Visual Basic application model.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed class MyProject
    {
        /// <summary>
        /// Computer object provider
        /// </summary>
        private static readonly MyProject.ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new MyProject.ThreadSafeObjectProvider<MyComputer>();
        /// <summary>
        /// Returns application instance object.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        /// <summary>
        /// User object provider
        /// </summary>
        private static readonly MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        /// <summary>
        /// The current Web User.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                return m_UserObjectProvider.GetInstance;
            }
        }
        /// <summary>
        /// Returns information about the host Web server.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                var context = global::System.Web.HttpContext.Current;
                if (context is object)
                {
                    return context.Request;
                }

                return null;
            }
        }
        /// <summary>
        /// Returns information about an HTTP Response.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                var context = global::System.Web.HttpContext.Current;
                if (context is object)
                {
                    return context.Response;
                }

                return null;
            }
        }
        /// <summary>
        /// Log object provider
        /// </summary>
        private static readonly MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
        /// <summary>
        /// Provides access to the logging functionality
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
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
        internal sealed class ThreadSafeObjectProvider<T>
            where T: new()
        {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();

            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden()]
                get
                {
                    var value = m_Context.Value;
                    if (value is null)
                    {
                        value = new T();
                        m_Context.Value = value;
                    }

                    return value;
                }
            }
        }
    }
}
