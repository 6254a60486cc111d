namespace My
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer
    {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.DebuggerHidden]
        public MyComputer()
        {
        }
    }

    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    [Microsoft.VisualBasic.HideModuleName()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    internal sealed class MyProject
    {
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return m_ComputerObjectProvider.GetInstance;
            }
        }

        [System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.WebUser User
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return m_UserObjectProvider.GetInstance;
            }
        }

        [System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static System.Web.HttpRequest Request
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                var currentContext = System.Web.HttpContext.Current;
                if (currentContext is object)
                {
                    return currentContext.Request;
                }
                else
                {
                    return null;
                }
            }
        }

        [System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static System.Web.HttpResponse Response
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                var currentContext = System.Web.HttpContext.Current;
                if (currentContext is object)
                {
                    return currentContext.Response;
                }
                else
                {
                    return null;
                }
            }
        }

        [System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static Microsoft.VisualBasic.Logging.AspLog Log
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return m_LogObjectProvider.GetInstance;
            }
        }
        private readonly static ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();

        private readonly static ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser>();

        private readonly static ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog>();
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        sealed internal class ThreadSafeObjectProvider<T> where T : new()
        {
            private readonly Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;

            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerHidden]
            public ThreadSafeObjectProvider()
            {
                m_Context = new Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }

            internal T GetInstance
            {
                [System.Diagnostics.DebuggerHidden]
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
