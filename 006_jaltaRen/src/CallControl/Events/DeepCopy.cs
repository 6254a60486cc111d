using System;
using System.Reflection;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Represents deep copy of a member variable.
    /// </summary>
    static public class DeepCopy
    {
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public static T Copy<T>(T obj)
        {

            // This check only catches null reference values; value types pass through it and are
            // then rejected by CreateCopy.
            if (obj == null)
                throw new ArgumentNullException("Cannot clone a null object");

            return (T)DeepCopy.CreateCopy(obj);
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        private static object CreateCopy(object obj)
        {

            Type typeSrc = obj.GetType();

            // Value types, including boxed structs, are rejected here.
            if (!typeSrc.IsClass)
                throw new ArgumentException("obj must be a class");

            // The type must have a parameterless constructor, or Activator throws.
            object objDest = Activator.CreateInstance(obj.GetType());

            // Fields declared on the runtime type and on each of its ancestors are read,
            // including private ones.
            for (Type t = typeSrc; t != null; t = t.BaseType)
            foreach (FieldInfo field in t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                object myValue = field.GetValue(obj);

                // Values are copied by reference, so reference-type fields end up shared with the
                // source; null values leave the constructor's value in place.
                if (myValue != null)
                    field.SetValue(objDest, myValue);
            }
            return objDest;
        }
    }
}
