/*
 * Reads an embedded manifest resource from the assembly holding the given type and returns it as
 * lines, one string, or an Icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace jaltaRen.Framework.Common.Utils
{
    public interface IManifestStreamReader    
    {        
        List<string> ReadIntoList(Type loadFromAssemblyWithThisType, string manifestUri);
        string ReadIntoString(Type loadFromAssemblyWithThisType, string manifestUri);
        Icon ReadIntoIcon(Type loadFromAssemblyWithThisType, string manifestUri);
    }
}
