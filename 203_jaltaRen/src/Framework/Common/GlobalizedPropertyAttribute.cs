/*
 * Attribute placed on a property to name the resource keys for its display name and description
 * and, optionally, the resource table to read them from. The string constructor leaves the table
 * empty; the Type constructor chains to it and then takes the table from the type's full name.
 */
using System;

namespace jaltaRen.Framework.Common
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        public GlobalizedPropertyAttribute() : this(string.Empty) { }

        private string resourceName = "";
        private string resourceDescription = "";
        private string resourceTable = "";

        public GlobalizedPropertyAttribute(string name)
        {
            resourceName = name;
            // Every constructor chains here, so CategoryOrder starts at 32767 unless set later,
            // and CategoryName stays null.
            CategoryOrder = 32767;
        }

        /// <summary>
        /// Takes the resource table from a generated resource class: its full name is the table's
        /// manifest name.
        /// </summary>
        public GlobalizedPropertyAttribute(Type resourceType) : this(string.Empty)
        {
            resourceTable = resourceType.FullName;
        }

        public string Name
        {
            get { return resourceName; }
            set { resourceName = value; }
        }

        public string Description
        {
            get { return resourceDescription; }
            set { resourceDescription = value; }
        }

        public string Table
        {
            get { return resourceTable; }
            set { resourceTable = value; }
        }

        public int CategoryOrder { get; set; }

        public string CategoryName { get; set; }
    }
}
