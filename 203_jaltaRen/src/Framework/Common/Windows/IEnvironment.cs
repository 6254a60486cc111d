using System;

namespace jaltaRen.Framework.Common.Windows
{
    /// <summary>
    /// Interface used to wrap .Net Environment class
    /// </summary>
    public interface IEnvironment
    {
        bool Is64BitOperatingSystem { get; }
        /// <summary>
        /// A 64-bit OS can host a 32-bit process, so these two flags can differ.
        /// </summary>
        bool Is64BitProcess { get; }
        string GetFolderPath(Environment.SpecialFolder folder);
    }
}
