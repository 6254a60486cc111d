using System;
using System.Collections.Generic;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    /// Builds an equality comparer from an equality function and a hash function
    /// (DSYourSite.SaveGlobalApplicationSettings compares settings by name with it).
    /// </summary>
    internal static class AnonymousComparer {
        public static IEqualityComparer<T> Create<T>(Func<T, T, bool> equals, Func<T, int> getHashCode) {
            return new DelegateComparer<T>(equals, getHashCode);
        }

        private sealed class DelegateComparer<T> : IEqualityComparer<T> {
            private readonly Func<T, T, bool> equals;
            private readonly Func<T, int> getHashCode;

            public DelegateComparer(Func<T, T, bool> equals, Func<T, int> getHashCode) {
                this.equals = equals;
                this.getHashCode = getHashCode;
            }

            public bool Equals(T x, T y) { return equals(x, y); }

            public int GetHashCode(T obj) { return getHashCode(obj); }
        }
    }
}
