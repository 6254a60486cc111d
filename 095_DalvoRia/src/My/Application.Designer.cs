using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;

namespace My
{
    [GeneratedCode("MyTemplate", "14.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    class MyComputer : ServerComputer
    {
        [DebuggerHidden]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }

    [HideModuleName]
    [GeneratedCode("MyTemplate", "14.0.0.0")]
    [StandardModule]
    sealed class MyProject
    {
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            internal T GetInstance
            {
                [DebuggerHidden]
                get
                {
                    T val = m_Context.Value;
                    if (val == null)
                    {
                        val = Activator.CreateInstance<T>();
                        m_Context.Value = val;
                        return val;
                    }
                    return val;
                }
            }

            [DebuggerHidden]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider()
            {
            }
        }

        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        private static readonly ThreadSafeObjectProvider<WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<WebUser>();
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.Logging.AspLog>();
        [HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [DebuggerHidden]
            get
            {
                return m_ComputerObjectProvider.GetInstance;
            }
        }

        [HelpKeyword("My.User")]
        internal static WebUser User
        {
            [DebuggerHidden]
            get
            {
                return m_UserObjectProvider.GetInstance;
            }
        }

        [HelpKeyword("My.Request")]
        internal static global::System.Web.HttpRequest Request
        {
            [DebuggerHidden]
            get
            {
                return global::System.Web.HttpContext.Current?.Request;
            }
        }

        [HelpKeyword("My.Response")]
        internal static global::System.Web.HttpResponse Response
        {
            [DebuggerHidden]
            get
            {
                return global::System.Web.HttpContext.Current?.Response;
            }
        }

        [HelpKeyword("My.Application.Log")]
        internal static global::Microsoft.VisualBasic.Logging.AspLog Log
        {
            [DebuggerHidden]
            get
            {
                return m_LogObjectProvider.GetInstance;
            }
        }
    }
}
