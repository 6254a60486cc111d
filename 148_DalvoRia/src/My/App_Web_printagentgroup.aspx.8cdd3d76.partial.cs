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
namespace DalvoRia {
    /// <summary>
    ///PrintAgentGroup class.
    ///</summary>
    public partial class PrintAgentGroup : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState {
            
            /// <summary>
            ///ApplicationInstance property.
            ///</summary>
            /// <remarks>
            ///Auto-generated property.
            ///</remarks>
            protected global::ASP.global_asax ApplicationInstance {
                get {
                    // This cast holds only while the application class is global_asax; another
                    // type throws InvalidCastException.
                    return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
                }
            }

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("titlePage")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _titlePage;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("chkWithMembers")]
        private global::System.Web.UI.WebControls.CheckBox _chkWithMembers;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("btnPrint")]
        private global::System.Web.UI.WebControls.Button _btnPrint;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("Group")]
        private global::System.Web.UI.WebControls.Repeater _Group;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("Form1")]
        private global::System.Web.UI.HtmlControls.HtmlForm _Form1;

        /// <summary>
        ///lblCopyRight control.
        ///</summary>
        protected global::System.Web.UI.HtmlControls.HtmlContainerControl lblCopyRight;

        /// <summary>
        ///titlePage control.
        ///</summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl titlePage {
            get {
                return this._titlePage;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._titlePage = value;
            }
        }
        
        /// <summary>
        ///chkWithMembers control.
        ///</summary>
        protected virtual global::System.Web.UI.WebControls.CheckBox chkWithMembers {
            get {
                return this._chkWithMembers;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Because the same method is removed and added, repeated assignment leaves at most
                // one handler on a control.
                global::System.EventHandler handler = new global::System.EventHandler(this.chkWithMembers_CheckedChanged);
                if (this._chkWithMembers != null) {
                    // Detaching from the old checkbox stops a replaced control from still calling
                    // into this page.
                    this._chkWithMembers.CheckedChanged -= handler;
                }
                this._chkWithMembers = value;
                if (this._chkWithMembers != null) {
                    // Assigning null leaves no checkbox wired, since the handler is only added to
                    // a non-null control.
                    this._chkWithMembers.CheckedChanged += handler;
                }
            }
        }
        
        /// <summary>
        ///btnPrint control.
        ///</summary>
        protected virtual global::System.Web.UI.WebControls.Button btnPrint {
            get {
                return this._btnPrint;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Wiring lives in the setter, so btnPrint_Click fires only after a control has
                // been assigned here.
                global::System.EventHandler handler = new global::System.EventHandler(this.btnPrint_Click);
                if (this._btnPrint != null) {
                    // Removing the handler first avoids duplicate Click calls when the property is
                    // set again.
                    this._btnPrint.Click -= handler;
                }
                this._btnPrint = value;
                if (this._btnPrint != null) {
                    this._btnPrint.Click += handler;
                }
            }
        }
        
        /// <summary>
        ///Group control.
        ///</summary>
        protected virtual global::System.Web.UI.WebControls.Repeater Group {
            get {
                return this._Group;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Group_ItemDataBound is attached whenever a repeater is assigned, so member lists
                // load during every Group bind.
                global::System.Web.UI.WebControls.RepeaterItemEventHandler handler = new global::System.Web.UI.WebControls.RepeaterItemEventHandler(this.Group_ItemDataBound);
                if (this._Group != null) {
                    // Unhooking from the previous repeater keeps a replaced one from binding
                    // members into this page.
                    this._Group.ItemDataBound -= handler;
                }
                this._Group = value;
                if (this._Group != null) {
                    // Attaching before any DataBind call matters, or rows would render without
                    // their member lists.
                    this._Group.ItemDataBound += handler;
                }
            }
        }
        
        /// <summary>
        ///Form1 control.
        ///</summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlForm Form1 {
            get {
                return this._Form1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._Form1 = value;
            }
        }

        /// <summary>
        ///Profile property.
        ///</summary>
        /// <remarks>
        ///Auto-generated property.
        ///</remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // Valid only while the configured profile type is DefaultProfile; any other type
                // makes this cast throw.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
#pragma warning restore 1591
