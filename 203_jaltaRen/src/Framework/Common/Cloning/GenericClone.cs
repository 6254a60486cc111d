using System.Reflection;

namespace jaltaRen.Framework.Common.Cloning
{
    /// <summary>
    /// Copies of objects. A shallow copy has the same field values: reference members stay shared
    /// with the original.
    /// </summary>
    public static class GenericClone
    {
        private static readonly MethodInfo mMemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A new object of the original's type with its field values; null for null.
        /// </summary>
        public static T CloneObjectWithILShallow<T>(T original) where T : class
        {
            return original == null ? null : (T)mMemberwiseClone.Invoke(original, null);
        }
    }
}
