using System;

namespace jaltaRen.Framework.Common.Windows
{
    /// <summary>
    /// IEnvironment over System.Environment (the class went missing; the installer's OS checks
    /// and Windows-feature tasks are handed one).
    /// </summary>
    public class EnvironmentWrapper : IEnvironment
    {
        public bool Is64BitOperatingSystem => Environment.Is64BitOperatingSystem;

        public bool Is64BitProcess => Environment.Is64BitProcess;

        public string GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }
    }
}
