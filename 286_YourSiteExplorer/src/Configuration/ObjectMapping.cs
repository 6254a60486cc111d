/*
 * Holds a set of UI types together with a category Guid and a section Guid. Every constructor
 * funnels into the three-argument array form, and both Guids default to Guid.Empty.
 */
using System;
namespace YourSiteExplorer.Configuration
{
    public class ObjectMapping
    {
        private Guid m_categoryID = Guid.Empty;
        public Guid CategoryID
        {
            get { return m_categoryID; }
            set {
                m_categoryID = value;
            }
        }

        private Guid m_sectionID = Guid.Empty;
        public Guid SectionID
        {
            get { return m_sectionID; }
            set { 
                m_sectionID = value;
                
            }
        }

        private Type[] m_UITypes;
        public Type[] UITypes
        {
            get { return m_UITypes; }
            set { m_UITypes = value; }
        }

        

        /// <summary>
        /// Chains through the array constructor, so UITypes starts as an empty array rather than
        /// null.
        /// </summary>
        public ObjectMapping() : 
            this(System.Type.EmptyTypes) { }

        public ObjectMapping(Type UIType) : 
            this(new Type[] { UIType }, Guid.Empty, Guid.Empty) { }

        public ObjectMapping(Type[] UITypes) : 
            this(UITypes, Guid.Empty, Guid.Empty) { }

        public ObjectMapping(Type UIType, Guid categoryID, Guid sectionID) : 
            this(new Type[]{UIType}, categoryID, sectionID) { }

        /// <summary>
        /// Stores the passed array reference itself, so later changes to the caller's array show
        /// through UITypes.
        /// </summary>
        public ObjectMapping(Type[] UITypes, Guid categoryID, Guid sectionID) {
            m_UITypes = UITypes;
            m_categoryID = categoryID;
            m_sectionID = sectionID;
        }

    }

}
