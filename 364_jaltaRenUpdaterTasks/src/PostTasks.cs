/*
 * Execute reads the executing assembly's version number as a string into a local variable.
 */
using System;
using System.Reflection;
using System.Security.Principal;

namespace jaltaRen.Updater.Tasks
{
    [Serializable]
    public class PostTasks
    {
        public void Execute()
        {
            String installerVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
