/*
 * Defines a header item type that adds only an empty constructor to BaseHeaderItem.
 */
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.RDL
{
    public class TextBoxHeaderItem : BaseHeaderItem
    {
        public TextBoxHeaderItem()
        {

        }
    }
}
