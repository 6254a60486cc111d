using System;
using System.Diagnostics;

using jaltaRen.Framework.Common.Interfaces;

namespace YourSiteExplorer.ObjectModel.Types
{
    /// <summary>
    /// Provides a means locating a parent and type of a child object.
    /// </summary>
    /// <remarks>
    /// Used in context including storing last known location of seleceted
    /// child object and grouping objects into categories.
    /// </remarks>
    [DebuggerDisplay("ID = {m_id}, Name = {m_name}, Categories Count = {m_categories.Count}")]
    public class Section : IUniqueID
    {
        /// <summary>
        /// The ID is read-only after construction, so a section keeps its identity for use as a
        /// lookup key.
        /// </summary>
        private Guid m_id;
        private string m_name;
        
        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public Guid ID
        {
            get { return m_id; }
        }

        /// <summary>
        /// The setter can replace the collection with null; the DebuggerDisplay reads Categories
        /// Count and would fail on that.
        /// </summary>
        public CategoryCollection Categories
        {
            get { return m_categories; }
            set { m_categories = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Each parameterless Section gets a fresh random ID and an empty name.
        /// </summary>
        public Section() : this(Guid.NewGuid(), string.Empty)
        {}

        public Section(Guid id, string name) : this(id, name, new CategoryCollection())
        {}

        /// <summary>
        /// This initializer runs before every constructor body; the three-argument constructor then
        /// overwrites it with the collection passed in.
        /// </summary>
        private CategoryCollection m_categories = new CategoryCollection();

        public Section(Guid id, string name, CategoryCollection categories)
        {
            m_id = id;
            m_name = name;
            // The passed collection is stored by reference and shared with the caller, not copied.
            m_categories = categories;
        }

    }}
