/*
 * Authenticates through mscrmv2Login and keeps the security data, assertion id, CRM ticket, expiry
 * time and proof token in public fields for later use. The call passes this as the callback, so
 * FireItem buffers the returned rows. Authenticate reads only the first row and then clears the
 * buffer. When no row comes back, all five fields keep their earlier values, which start as empty
 * strings. GetFieldByName returns an empty string where StringHelper.Hc is true for a field's
 * text.
 */
using System.Data.Common;
using CertificateValidation;

namespace MelmeTro.DynamicscrmadoOps
{
    public class ExecuteLogin : RSBCallback
    {
        public string securityData = "";
        public string assertionId = "";
        public string crmTicket = "";
        public string expiredTime = "";
        public string proofToken = "";

        private DigestList list = new DigestList();

        public void Authenticate(RSBContext ctx, RSBItem input)
        {
            ctx.Call("mscrmv2Login", input, this);

            if (list.Ug() > 0)
            {
                CrmRecord item = (CrmRecord)list.UX(0);
                securityData = GetFieldByName(item, "securitydata");
                assertionId = GetFieldByName(item, "assertionid");
                crmTicket = GetFieldByName(item, "crmticket");
                expiredTime = GetFieldByName(item, "expiredtime");
                proofToken = GetFieldByName(item, "prooftoken");
            }
            // Clearing after every call keeps the rows of one login from being read by the next.
            list.Clear();
        }

        public void FireItem(RSBItem item)
        {
            CrmRecord row = ((ItemWrapper)item).UN();
            list.Add(row);
        }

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
