using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Helpers of the enterprise server's logging: MyType gives the type whose method calls it,
    /// the type its log lines are written under.
    /// </summary>
    internal static class Util
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type MyType()
        {
            return new StackFrame(1).GetMethod().DeclaringType;
        }
    }
}
