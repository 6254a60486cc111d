using System.Collections.Generic;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    public partial class FrmGridContainer : Form
    {
        /// <summary>
        /// Two contact edits are duplicates when they share the contact id and the property, as
        /// the other records' comparers count them.
        /// </summary>
        private partial class ContactCellChangeEqualityComparer
        {
            public bool Equals(ContactCellChangeValue c1, ContactCellChangeValue c2)
            {
                return c1.ContactId == c2.ContactId && c1.Property == c2.Property;
            }

            public int GetHashCode(ContactCellChangeValue c)
            {
                return c.ContactId.GetHashCode() * c.Property.ToString().GetHashCode();
            }
        }

        private partial class ReplyTemplateCellChangeEqualityComparer
        {
            public int GetHashCode(ReplyTemplateCellChangeValue c)
            {
                return c.Id.GetHashCode() * c.Property.ToString().GetHashCode();
            }
        }

        private partial class PopularityCellChangeEqualityComparer
        {
            public int GetHashCode(PopularityCellChangeValue c)
            {
                return c.Id.GetHashCode() * c.Property.ToString().GetHashCode();
            }
        }
    }
}
