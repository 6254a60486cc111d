using System;
namespace SqlFunctions {
	/// <summary>A .NET base class extender for a proper Clone() method.</summary>
	internal abstract class CloneableBase : TextConstants, ICloneable {
		/// <summary>Create a bit-level object copy.</summary>
		/// <returns>New object.</returns>
		public virtual object Clone() {
			// MemberwiseClone makes a shallow copy, so reference fields still point to the same
			// objects as the original.
			object copy = MemberwiseClone();
			return copy;
		}
		/// <summary>Object comparison.</summary>
		/// <seealso cref="GetHashCode"/>
		public override bool Equals(object other) {
			// Uses reference equality, which stays consistent with the hash code below.
			bool equal = base.Equals(other);
			return equal;
		}
		/// <summary>Object hash code.</summary>
		/// <seealso cref="Equals"/>
		public override int GetHashCode() {
			int hash = base.GetHashCode();
			return hash;
		}
	} // class CloneableBase
} // namespace
