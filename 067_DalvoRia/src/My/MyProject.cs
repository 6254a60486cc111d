namespace My
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer {
        
        [System.Diagnostics.DebuggerHiddenAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [Microsoft.VisualBasic.HideModuleNameAttribute()]
    [Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MyProject {
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                global::System.Web.HttpContext current = global::System.Web.HttpContext.Current;
                if ((current == null)) {
                    return null;
                }
                return current.Request;
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                global::System.Web.HttpContext current = global::System.Web.HttpContext.Current;
                if ((current == null)) {
                    return null;
                }
                return current.Response;
            }
        }
        
        [System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static Microsoft.VisualBasic.Logging.AspLog Log {
            [System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_LogObjectProvider.GetInstance;
            }
        }
        
        private readonly static ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        private readonly static ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
        private readonly static ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog>();
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            
            internal T GetInstance {
                [System.Diagnostics.DebuggerHiddenAttribute()]
                get {
                    T Object = m_Context.Value;
                    if ((Object == null)) {
                        Object = new T();
                        m_Context.Value = Object;
                    }
                    return Object;
                }
            }
            
            private readonly Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;
            
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
            [System.Diagnostics.DebuggerHiddenAttribute()]
            public ThreadSafeObjectProvider() {
                this.m_Context = new Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}
