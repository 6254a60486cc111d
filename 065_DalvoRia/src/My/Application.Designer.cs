namespace My
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer
    {
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() : 
                base()
        {
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    internal sealed class MyProject
    {
        private static readonly ThreadSafeObjectProvider<global::My.MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<global::My.MyComputer>();

        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();

        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static global::My.MyComputer Computer
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                global::My.MyComputer instance = m_ComputerObjectProvider.GetInstance;
                return instance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                global::Microsoft.VisualBasic.ApplicationServices.WebUser instance = m_UserObjectProvider.GetInstance;
                return instance;
            }
        }

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                global::System.Web.HttpContext context = global::System.Web.HttpContext.Current;
                if ((context != null))
                {
                    return context.Request;
                }
                else
                {
                    return null;
                }
            }
        }

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                global::System.Web.HttpContext context = global::System.Web.HttpContext.Current;
                if ((context != null))
                {
                    return context.Response;
                }
                else
                {
                    return null;
                }
            }
        }

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                global::Microsoft.VisualBasic.Logging.AspLog instance = m_LogObjectProvider.GetInstance;
                return instance;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new()
        {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();

            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden()]
                get
                {
                    T value = this.m_Context.Value;

                    if ((object)(value) == null)
                    {
                        value = new T();
                        this.m_Context.Value = value;
                    }

                    return value;
                }
            }

            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() : 
                    base()
            {
            }
        }
    }
}
