/*
 * Marker attribute for properties, allowed once per property and not inherited by overriding
 * members.
 */
using System;

namespace jaltaRen.EnterpriseServices.Management.Types
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class EmbeddedInLicenseFileAttribute : Attribute
    {
    }
}
