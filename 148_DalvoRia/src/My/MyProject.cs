#pragma warning disable 1591

namespace My {
    
    
    /// <summary>
    ///MyComputer class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer {
        
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() : 
                base() {
        }
    }
    
    /// <summary>
    ///MyProject module.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MyProject {
        
        /// <summary>
        /// Each provider keeps one MyComputer per context, created lazily on first read, so no
        /// instance exists until Computer is used.
        /// </summary>
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        /// <summary>
        /// The WebUser instance is held per context by the provider, so callers on different
        /// requests do not share one object through this field.
        /// </summary>
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
        /// <summary>
        /// Like the other providers, the AspLog is built on first access and then reused within the
        /// same context.
        /// </summary>
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                // Never returns null, because GetInstance creates and stores a new instance when
                // the context holds none.
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                // HttpContext.Current is null outside a request, for example on a background
                // thread.
                global::System.Web.HttpContext current = global::System.Web.HttpContext.Current;
                if ((current == null)) {
                    // Callers must handle null here; this property does not throw when no request
                    // is active.
                    return null;
                }
                else {
                    return current.Request;
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                // Same rule as Request: there is no response object without a current HttpContext.
                global::System.Web.HttpContext current = global::System.Web.HttpContext.Current;
                if ((current == null)) {
                    // Returning null rather than throwing lets code that runs outside a request
                    // test for it.
                    return null;
                }
                else {
                    return current.Response;
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_LogObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        ///Provides access to wrapped members of Microsoft.VisualBasic.MyServices
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new() {
            
            /// <summary>
            /// The value lives in a context slot rather than a static field, so each context gets
            /// its own T.
            /// </summary>
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;
            
            internal T GetInstance {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    // A null read means this context has no instance yet.
                    T Value = this.m_Context.Value;
                    if ((Value == null)) {
                        // T is constrained to new(), so a fresh instance can always be built here.
                        Value = new T();
                        // Storing the value means later reads in the same context return this same
                        // object.
                        this.m_Context.Value = Value;
                    }
                    return Value;
                }
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden()]
            public ThreadSafeObjectProvider() : 
                    base() {
                // The slot must exist before GetInstance runs, or the first read would throw.
                this.m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}
