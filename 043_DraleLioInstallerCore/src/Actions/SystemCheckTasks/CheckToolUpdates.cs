/*
 * Reads the file version string from the executing assembly's AssemblyFileVersion attribute. Any
 * failure, such as the attribute being absent, is logged as an error, and the task adds no error
 * detail.
 */
using System;
using System.Net.Http;
using System.Reflection;

using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using DraleLio.Installer.Core.Data;


namespace DraleLio.Installer.Core.Actions.SystemCheckTasks

{
    public class CheckToolUpdates : BaseActionTask
    {
         /// <summary>
         /// Parameterless constructor; the task takes no dependencies.
         /// </summary>
         public CheckToolUpdates()
        {
            
        }

        public override void Process()
        {
            try
            {
                var currentAppAssembly = Assembly.GetExecutingAssembly();
                var currentVersion = ((AssemblyFileVersionAttribute)Attribute
                   .GetCustomAttribute(currentAppAssembly, typeof(AssemblyFileVersionAttribute), false)).Version;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error while checking updates for application. {0}", ex);
            }
        }
    }
}
