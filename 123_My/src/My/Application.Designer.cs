#pragma warning disable 1591

namespace My {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer {
        
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() : 
                base() {
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::Microsoft.VisualBasic.HideModuleName()]
    internal static class MyProject {
        
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;
            
            internal T GetInstance {
                [global::System.Diagnostics.DebuggerHiddenAttribute()]
                get {
                    if ((this.m_Context.Value == null)) {
                        this.m_Context.Value = new T();
                    }
                    return this.m_Context.Value;
                }
            }
            
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() : 
                    base() {
                this.m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return MyProject.m_ComputerObjectProvider.GetInstance;
            }
        }
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return MyProject.m_UserObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                System.Web.HttpContext context = System.Web.HttpContext.Current;
                if ((context != null)) {
                    return context.Request;
                }
                return null;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                System.Web.HttpContext context = System.Web.HttpContext.Current;
                if ((context != null)) {
                    return context.Response;
                }
                return null;
            }
        }

        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log {
            [global::System.Diagnostics.DebuggerHiddenAttribute()]
            get {
                return m_LogObjectProvider.GetInstance;
            }
        }
    }
}

#pragma warning restore 1591
