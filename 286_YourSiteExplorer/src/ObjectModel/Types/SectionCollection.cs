/*
 * Sections held in a BindingDictionary, with a search for the section that owns a given category.
 */
using System;
using System.Linq;

using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Base;


namespace YourSiteExplorer.ObjectModel.Types
{
    public class SectionCollection : BindingDictionary<Section>
    {
        public SectionCollection()
        {}

        public Section FindByCategoryID(Guid categoryID)
        {
            // Walks the lookup table's values and returns the first section whose
            // Categories.FindByID gives non-null, or null if none does.
            return m_lookupTable.Values.Select(cs => new { cs, category = cs.Categories.FindByID(categoryID) }).Where(a => a.category != null).Select(a => a.cs).FirstOrDefault();
        }
    }
}
