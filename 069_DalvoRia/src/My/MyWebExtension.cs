/*
 * Static accessors in the style of the Visual Basic My namespace for a web project. Computer, User
 * and Log each come from a ThreadSafeObjectProvider, which creates the object on first access and
 * keeps it in a ContextValue, so each request or thread reuses its own instance. Request and
 * Response are read directly from HttpContext.Current and are null when no HTTP context exists,
 * such as on a background thread. No explicit lock is needed because the stored values are scoped
 * per context rather than shared.
 */
namespace My {
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Security.Principal;
    using System.Web;
    using System.Xml.Serialization;
    using Microsoft.VisualBasic;
    
    
    /// <summary>
    ///   Provides access to commonly used web objects  
    /// </summary>
    [HideModuleName()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    internal sealed class MyProject {
        
        [ComVisible(false)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        internal sealed class ThreadSafeObjectProvider<T> where T: new() {
            /// <summary>
            /// The field itself is shared by every caller of this provider, but ContextValue
            /// returns the value stored for the current context, so different contexts see
            /// different values.
            /// </summary>
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            
            internal T GetInstance {
                [DebuggerHidden()]
                get {
                    T Value = m_Context.Value;
                    // The object is created lazily: the first read in a context finds null, builds
                    // a new T and stores it, and later reads in that context return the same
                    // object. If T is a value type, this comparison is never true, so the stored
                    // default value is returned.
                    if ((Value == null)) {
                        Value = new T();
                        m_Context.Value = Value;
                    }
                    return Value;
                }
            }
            
            [DebuggerHidden()]
            [EditorBrowsableAttribute(EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
            }
        }
        
        /// <summary>
        /// This is static and built once, but because instances live in the provider's
        /// ContextValue, two concurrent requests each get their own MyComputer.
        /// </summary>
        private readonly static global::My.MyProject.ThreadSafeObjectProvider<global::My.MyComputer> m_ComputerObjectProvider = new global::My.MyProject.ThreadSafeObjectProvider<global::My.MyComputer>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static global::My.MyComputer Computer {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        private readonly static global::My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new global::My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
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
                // The HttpContext check avoids a NullReferenceException when the property is read
                // outside a request; callers must handle the null result.
                if ((global::System.Web.HttpContext.Current == null)) {
                    return null;
                }
                else {
                    return global::System.Web.HttpContext.Current.Request;
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                if ((global::System.Web.HttpContext.Current == null)) {
                    return null;
                }
                else {
                    return global::System.Web.HttpContext.Current.Response;
                }
            }
        }
        
        private readonly static global::My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new global::My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_LogObjectProvider.GetInstance;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer {
        
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() : 
                base() {
        }
    }
}
