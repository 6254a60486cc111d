/*
 * Abstract PlatformInfo subclass adding a shallow MemberwiseClone copy, equality and hashing
 * passed to the base, and a GetLabel hook returning null.
 */
using System;
using System.Security;
using System.Security.Permissions;
namespace SqlFunctions
{
    abstract class CloneableBase2 : PlatformInfo, System.ICloneable
    {
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
        public override bool Equals(object other)
        {
            return base.Equals(other);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual string GetLabel()
        {
            return null;
        }
    }
}
