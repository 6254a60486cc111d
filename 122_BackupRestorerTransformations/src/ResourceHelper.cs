/*
 * Looks up localized strings by id from one resource set bound to the executing assembly.
 */
using System;
using System.Resources;
using System.Reflection;

namespace BackupRestorer.Transformations
{
    public sealed class ResourceHelper
    {
        private static ResourceManager resManager;

        static ResourceHelper()
        {
            try
            {
                resManager = new ResourceManager( "jaltaRen.DAL.Transformations.strings",
                    Assembly.GetExecutingAssembly() );
            }
            catch ( Exception ){}
        }

        public static string GetString( object id )
        {
            string retVal = "?";
            if (resManager != null)
            {
                try
                {
                    // A null id, a null manager, or any exception from the manager gives ?; a name
                    // missing from a loaded resource set returns null instead.
                    retVal = resManager.GetString(id.ToString());
                }
                catch ( Exception ){}
            }
            return retVal;
        }
    }
}
