/*
 * Loads the assembly file named by AssemblyName and passes every type in it that derives from
 * Validator to the inherited Add. A blank name or a path that does not exist leaves the source
 * without types.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class AssemblyLoader : ValidatorSource
    {
        public string AssemblyName { get; set; }
        
        protected override void LoadTypes()
        {
            if( string.IsNullOrEmpty( AssemblyName ) )
            {
                return;
            }

            if( File.Exists( AssemblyName ) == false )
            {
                return;
            }

            // Assembly.LoadFile needs an absolute path, so a relative AssemblyName is first
            // resolved against the current directory.
            Assembly codeBase = Assembly.LoadFile( Path.GetFullPath( AssemblyName ) );
            if( codeBase == null )
            {
                return;
            }

            foreach( Type type in codeBase.GetTypes().Where( type => type.IsSubclassOf( typeof( Validator ) ) ) )
            {
                Add( type );
            }
        }
    }
}
