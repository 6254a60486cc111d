using System;
using System.Globalization;
using System.Reflection;

namespace jaltaRen.Log4Net
{
    /// <summary>
    /// T is expected to be the derived type itself, with a non-public parameterless constructor.
    /// </summary>
    public abstract class SingletonBase<T> where T : class
    {
        /// <summary>
        /// Protected constructor to avoid the need to define a default (empty) constructor.
        /// </summary>
        protected SingletonBase() { }

        /// <summary>
        /// Singleton instance factory.
        /// </summary>
        public static T Instance => SingletonFactory.Instance;

        /// <summary>
        /// Singleton instance container and factory (only to be used by the parent).
        /// </summary>
        private class SingletonFactory
        {
            /// <summary>
            /// Constructor that initialized the singleton instance.
            /// </summary>
            static SingletonFactory()
            {
                // The runtime runs this static constructor once, on first access to Instance, so
                // creation is thread-safe and lazy.
                Instance = GetInstance();
            }

            // Non public constructor to prevent default constructor creation by mistake
            SingletonFactory() { }

            /// <summary>
            /// Singleton instance
            /// </summary>
            internal static T Instance { get; private set; }

            /// <summary>
            /// Method to generate the derived type singleton object instance using reflection.
            /// </summary>
            private static T GetInstance()
            {
                var type = typeof (T);
                T instance;
                try
                {
                    // Only non-public instance constructors are searched, so a type with just a
                    // public constructor fails here.
                    instance = (T)type.InvokeMember(type.Name,
                        BindingFlags.Instance | BindingFlags.CreateInstance | BindingFlags.NonPublic,
                        null, null, null, CultureInfo.InvariantCulture);
                }
                catch(MissingMethodException e)
                {
                    // Because this is thrown from a static constructor, callers receive it wrapped
                    // in a TypeInitializationException, and the type stays unusable afterwards.
                    throw new TypeLoadException(string.Format(CultureInfo.CurrentCulture,
                        "The type '{0}' must have a private parameterless constructor to be used in the Singleton pattern.", type.FullName), e);
                }
                return instance;
            }
        }
    }
}
