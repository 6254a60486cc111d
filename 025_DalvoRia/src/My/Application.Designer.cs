namespace My {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web;

    [GeneratedCode("MyTemplate", "14.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerHidden]
        public MyComputer() {
        }
    }

    [global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
    [GeneratedCode("MyTemplate", "14.0.0.0")]
    [global::Microsoft.VisualBasic.HideModuleName()]
    internal sealed class MyProject {
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();

        [global::System.Runtime.InteropServices.ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;

            [EditorBrowsable(EditorBrowsableState.Never)]
            [DebuggerHidden]
            public ThreadSafeObjectProvider() {
                this.m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }

            internal T GetInstance {
                [DebuggerHidden]
                get {
                    T result = default(T);
                    result = this.m_Context.Value;
                    if ((object)result == null) {
                        result = Activator.CreateInstance<T>();
                        this.m_Context.Value = result;
                    }

                    return result;
                }
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.Computer")]
        internal static MyComputer Computer {
            [DebuggerHidden]
            get {
                MyComputer result = default(MyComputer);
                result = m_ComputerObjectProvider.GetInstance;
                return result;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [DebuggerHidden]
            get {
                global::Microsoft.VisualBasic.ApplicationServices.WebUser result = default(global::Microsoft.VisualBasic.ApplicationServices.WebUser);
                result = m_UserObjectProvider.GetInstance;
                return result;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.Request")]
        internal static HttpRequest Request {
            [DebuggerHidden]
            get {
                HttpRequest result = default(HttpRequest);
                var ctxt = HttpContext.Current;
                result = ctxt == null ? null : ctxt.Request;
                return result;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.Response")]
        internal static HttpResponse Response {
            [DebuggerHidden]
            get {
                HttpResponse result = default(HttpResponse);
                var ctxt = HttpContext.Current;
                result = ctxt == null ? null : ctxt.Response;
                return result;
            }
        }

        [global::System.ComponentModel.Design.HelpKeyword("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log {
            [DebuggerHidden]
            get {
                global::Microsoft.VisualBasic.Logging.AspLog result = default(global::Microsoft.VisualBasic.Logging.AspLog);
                result = m_LogObjectProvider.GetInstance;
                return result;
            }
        }
    }
}
