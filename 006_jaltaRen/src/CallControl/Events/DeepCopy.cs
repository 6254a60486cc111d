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

            // Only fields declared on the immediate base type are read, so fields declared on the
            // runtime type itself are left at their constructor values. Private fields of types
            // further up are not returned either.
            foreach (FieldInfo field in typeSrc.BaseType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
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
