using System;
using System.Collections.Generic;

namespace jaltaRen.IQFramework
{
    public static class ClassHelper
    {
        // ********************************** STATIC **********************************
        public static T GetTypeFromList<T>(object[] list) where T : class
        {
            // Returns the first element assignable to T, or null when the list is null or holds
            // none.
            T moduleDisplayManager = null;

            if (list != null)
            {
                foreach (var iClass in list)
                {
                    if (iClass is T)
                    {
                        moduleDisplayManager = (T)iClass;
                        break;
                    }
                }
            }

            return moduleDisplayManager;
        }

        /// <summary>
        /// Returns list of objects from the list with specified type name and given type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">Objects list</param>
        /// <param name="listTypeNames">List of object type name</param>
        /// <returns></returns>
        public static List<T> GetTypeFromList<T>(object[] list, List<string> listTypeNames) where T : class
        {
            // The result follows the order of listTypeNames, not the order of list. Each name
            // yields at most the first object whose ToString() or full type name equals it. Names
            // with no match are skipped.
            List<T> newList = new List<T>();

            if (list != null)
            {
                //this will ensure, the order maintained, as expected user

                foreach (var typeName in listTypeNames)
                {
                    foreach (var iClass in list)
                    {
                        if ((iClass.ToString() == typeName) || (iClass.GetType().ToString() == typeName))
                        {
                            // A matching object that is not a T is skipped, and the search for
                            // that name continues.
                            try
                            {
                                newList.Add((T)iClass);
                                break; //exit from local iteration
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            return newList;
        }
    }

}
