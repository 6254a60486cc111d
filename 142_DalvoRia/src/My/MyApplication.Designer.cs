namespace My {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "14.0.0.0")]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerHidden]
        public MyComputer() : 
                base() {
        }
    }
}

namespace My {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.VisualBasic.Logging;
    using System.Web;
    
    
    [HideModuleName()]
    [StandardModule()]
    [GeneratedCode("MyTemplate", "14.0.0.0")]
    internal sealed class MyProject {
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new() {

            readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();

            [DebuggerHidden]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
            }

            internal T GetInstance {
                [DebuggerHidden]
                get {
                    T Instance = m_Context.Value;
                    if (Instance == null) {
                        Instance = new T();
                        m_Context.Value = Instance;
                    }
                    return Instance;
                }
            }
        }
        
        static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        [System.ComponentModel.Design.HelpKeyword("My.Computer")]
        internal static MyComputer Computer {
            [DebuggerHidden()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
        [System.ComponentModel.Design.HelpKeyword("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [DebuggerHidden()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [System.ComponentModel.Design.HelpKeyword("My.Request")]
        internal static HttpRequest Request {
            [DebuggerHidden()]
            get {
                HttpContext current = HttpContext.Current;
                if ((current != null)) {
                    return current.Request;
                }
                else {
                    return null;
                }
            }
        }
        
        [System.ComponentModel.Design.HelpKeyword("My.Response")]
        internal static HttpResponse Response {
            [DebuggerHidden()]
            get {
                HttpContext current = HttpContext.Current;
                if ((current != null)) {
                    return current.Response;
                }
                else {
                    return null;
                }
            }
        }
        
        static readonly ThreadSafeObjectProvider<AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<AspLog>();
        
        [System.ComponentModel.Design.HelpKeyword("My.Application.Log")]
        internal static AspLog Log {
            [DebuggerHidden()]
            get {
                return m_LogObjectProvider.GetInstance;
            }
        }
    }
}
