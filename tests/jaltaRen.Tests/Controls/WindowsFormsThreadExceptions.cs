using System;
using System.Runtime.CompilerServices;

namespace jaltaRen.Tests.Controls
{
    /// <summary>
    /// Test helper: when a window's message handler throws and no Application.ThreadException handler
    /// is set, Mono's WinForms writes the exception and calls Application.Exit, which closes every open
    /// form of the test process. A Mono paint fault of a form that an earlier test left open then
    /// closed the window of whichever test was pumping messages (LogViewerTaskTests' LogMonitor while
    /// it showed). The tests write such an exception as Mono does and keep their forms.
    /// </summary>
    internal static class WindowsFormsThreadExceptions
    {
        [ModuleInitializer]
        internal static void WriteWithoutClosingTheForms()
        {
            System.Windows.Forms.Application.ThreadException += (sender, e) => Console.WriteLine(e.Exception);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
