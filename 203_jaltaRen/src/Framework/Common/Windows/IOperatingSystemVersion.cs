namespace jaltaRen.Framework.Common.Windows
{
    public interface IOperatingSystemVersion
    {
        /// <summary>
        /// Gets the current operating system version 
        /// </summary>
        OSVersionInfo Current { get; }
    }
}
