namespace jaltaRen.Framework.Common.Management 
{
    /// <summary>
    /// Interface used to wrap classes from the System.Management namespace
    /// </summary>
    public interface IManagementObject
    {
        /// <summary>
        /// This method allows the invocation of methods using the specified
        /// parameters on any WMI Management 
        /// </summary>
        /// <param name="methodName">The method to call</param>
        /// <param name="args">The arguments to pass to the method</param>
        object InvokeMethod(string methodName, object[] args);
    }
}
