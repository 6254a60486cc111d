using System;
using System.ComponentModel;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// This class contains helper methods for BindingLists that work with LookupValues.
    /// The primary purpose of this class is to isolate the framework from a specific
    /// data provider implementation.
    /// </summary>
    public static class LookupManagerExtensions
    {

        /// <summary>
        /// Finds an entity by id using a combox object as input.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static LookupValue FindByID(this BindingList<LookupValue> list, Guid id)
        {
            // An empty Guid is treated as no selection and returns null without searching the
            // list.
            if (id == Guid.Empty)
            {
                return null;
            }
            // This returns the first match, or null when no item has this id.
            return list.FirstOrDefault(a => (a.ID == id));
        }

        /// <summary>
        /// Finds an entity by id using a combox object as input.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static LookupValue FindByID<T>(this BindingList<T> list, Guid id)
            where T : LookupValue
        {
            if (id == Guid.Empty)
            {
                return null;
            }
            // This is the generic form for lists of LookupValue subtypes. The result is returned
            // as the base type.
            return (LookupValue)(list.FirstOrDefault(a => (a.ID == id)));
        }


        /// <summary>
        /// Finds the name of an entity by id using a combox object as input.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string FindNameByID(this BindingList<LookupValue> list, Guid id)
        {
            // This returns an empty string, never null, when the id is empty or not found.
            string name = "";
            LookupValue entity = FindByID(list, id);
            if (entity != null)
            {
                name = entity.Name;
            }
            return name;
        }

        /// <summary>
        /// Finds the name of an entity by id using a combox object as input.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string FindNameByID<T>(this BindingList<T> list, Guid id)
            where T : LookupValue
        {
            // This returns an empty string, never null, when the id is empty or not found.
            string name = "";
            LookupValue entity = FindByID(list, id);
            if (entity != null)
            {
                name = entity.Name;
            }
            return name;
        }

        /// <summary>
        /// Finds the name of a Media Server Base Lookup entity by id using a combox object as input.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="id"></param>
        /// <returns>Name of Media Server, empty string when not found</returns>
        public static string FindNameByID(this BindingList<MediaServerBaseLookupValue> list, Guid id)
        {
            string strName = string.Empty;
            MediaServerBaseLookupValue entity =
                list.FirstOrDefault(m => m.ID.Equals(id));
            if (entity != null)
            {
                strName = entity.Name;
            }
            return strName;
        }

        /// <summary>
        /// Finds an entity by name using a combox object as input.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static LookupValue FindByName(this BindingList<LookupValue> list, String name)
        {
            // The comparison is ordinal and case-sensitive. A null name matches only an item whose
            // Name is null.
            return list.FirstOrDefault(a => (a.Name == name));
        }
    }
}
