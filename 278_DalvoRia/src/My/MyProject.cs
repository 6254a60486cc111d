using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.InteropServices;
namespace My
{
    [GeneratedCode("MyTemplate", "14.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.ServerComputer
    {
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerHidden]
        public MyComputer() : base()
        {
        }
    }

    [StandardModule, HideModuleName, GeneratedCode("MyTemplate", "14.0.0.0")]
    internal sealed class MyProject
    {
        private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
        private static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser>();
        private static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog>();

        [HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [DebuggerHidden]
            get
            {
                MyComputer ObjectValue = MyProject.m_ComputerObjectProvider.GetInstance;
                return ObjectValue;
            }
        }

        [HelpKeyword("My.User")]
        internal static Microsoft.VisualBasic.ApplicationServices.WebUser User
        {
            [DebuggerHidden]
            get
            {
                Microsoft.VisualBasic.ApplicationServices.WebUser ObjectValue = MyProject.m_UserObjectProvider.GetInstance;
                return ObjectValue;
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
                Microsoft.VisualBasic.Logging.AspLog ObjectValue = MyProject.m_LogObjectProvider.GetInstance;
                return ObjectValue;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            private readonly global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context;

            internal T GetInstance
            {
                [DebuggerHidden]
                get
                {
                    T Value = m_Context.Value;
                    if ((object)Value == null)
                    {
                        Value = Activator.CreateInstance<T>();
                        m_Context.Value = Value;
                    }
                    return Value;
                }
            }

            [EditorBrowsable(EditorBrowsableState.Never), DebuggerHidden]
            public ThreadSafeObjectProvider() : base()
            {
                m_Context = new global::Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
            }
        }
    }
}
