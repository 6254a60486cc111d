/*
 * Reads organization metadata by calling mscrmv2DescribeOrganization with this as the callback, so
 * FireItem buffers the returned rows in list. GetOrganizationMetadata takes
 * pricingdecimalprecision from the first row only and stores it in defaultPrecision. When no row
 * arrives, defaultPrecision keeps its earlier value, which starts as an empty string. The list is
 * cleared after each call so the next call starts empty.
 */
using System.Data.Common;
using CertificateValidation;

namespace MelmeTro.DynamicscrmadoOps
{
    public class ExecuteDescribeOrganization : RSBCallback
    {
        protected internal string defaultPrecision = "";

        private DigestList list = new DigestList();

        public void GetOrganizationMetadata(RSBContext ctx, RSBItem input)
        {
            ctx.Call("mscrmv2DescribeOrganization", input, this);           

            if (list.Ug() > 0)
            {
                CrmRecord item = (CrmRecord)list.UX(0);
                defaultPrecision = GetFieldByName(item, "pricingdecimalprecision");
            }
            list.Clear();
        }

        public void FireItem(RSBItem item)
        {
            CrmRecord row = ((ItemWrapper)item).UN();
            list.Add(row);
        }

        /// <summary>
        /// Returns an empty string when StringHelper.Hc is true for the field text, and the text
        /// itself otherwise.
        /// </summary>
        private string GetFieldByName(CrmRecord item, string name)
        {
            string text = item.Ul(name);
            if (StringHelper.Hc(text))
            {
                return "";
            }

            return text;
        }
    }
}
