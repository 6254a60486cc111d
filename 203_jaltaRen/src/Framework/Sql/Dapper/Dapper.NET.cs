/*
 * Declares a sealed marker attribute for classes, structs and interfaces, applied once and not
 * inherited.
 */
using System;

namespace jaltaRen.Framework.Sql.Dapper
{
    [AssemblyNeutral, AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    sealed class AssemblyNeutralAttribute : Attribute {
    }
}
