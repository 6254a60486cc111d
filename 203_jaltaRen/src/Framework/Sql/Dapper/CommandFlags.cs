using System;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.Framework.Sql.Dapper
{
    /// <summary>
    /// Additional state flags that indicate options for executing a task
    /// </summary>
    [Flags]
    public enum CommandFlags
    {
/// <summary>
/// No option specified
/// </summary>
        None = 0,
/// <summary>
/// Enable buffering
/// </summary>
        Buffered = 1,
/// <summary>
/// Enable pipelined execution, if the underlying API supports it
/// </summary>
        Pipelined = 2,
/// <summary>
/// Enable no caching
/// </summary>
        NoCache = 4
    }
}
