#pragma warning disable 1591

namespace My {
    
    
    /// <summary>
    /// MyComputer 類別可存取 Common Language Runtime (CLR) 適用的方法、屬性、事件和
    /// 事件處置常式。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer {
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerHidden()]
        public MyComputer() {
        }
    }
    
    /// <summary>
    /// MyProject 類別提供類別的屬性和方法來存取目前的專案、應用程式和網際網路應用程式。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MyProject {
        
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.WebUser>();
        
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static MyComputer Computer {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// 與透過 ASP.NET 要求之身分驗證
        /// 相關的資訊。您可以使用這個屬性來存取 My.User 物件的使用者名稱。
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.WebUser User {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// 提供處理 HTTP 要求的 ASP.NET 支援。
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
        internal static global::System.Web.HttpRequest Request {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                global::System.Web.HttpContext context = global::System.Web.HttpContext.Current;
                if ((context != null)) {
                    return context.Request;
                }
                else {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// 支援透過今日使用的伺服器將 HTTP 回應傳送至
        /// 用戶端的 ASP.NET 基礎結構。
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
        internal static global::System.Web.HttpResponse Response {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                global::System.Web.HttpContext context = global::System.Web.HttpContext.Current;
                if ((context != null)) {
                    return context.Response;
                }
                else {
                    return null;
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
        /// 這是我們提供執行緒安全物件存取模型的協助程式類別。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
                m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
            
            internal T GetInstance {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    T Instance;
                    Instance = this.m_Context.Value;
                    if ((Instance == null)) {
                        Instance = new T();
                        this.m_Context.Value = Instance;
                    }
                    return Instance;
                }
            }
        }
    }
}

#pragma warning restore 1591
