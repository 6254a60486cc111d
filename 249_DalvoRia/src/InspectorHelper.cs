using jaltaRen.Enterprise.Data;
using System;
using System.Text;


namespace DalvoRia
{
    public class InspectorHelper
    {
        public static string GetURL(string sURI)
        {
            return GetPartialPageAddress(sURI) + "ZENVAFENWeb/webforms/getpbxfile.aspx";
        }

        public static string GetPartialPageAddress(string sURI)
        {
            int iPos = sURI.IndexOf("ZENVAFENWeb", StringComparison.OrdinalIgnoreCase);
            if (iPos < 0)
            {
                // Without the folder name the address is cut after the site root, under which
                // the site's other addresses look for ZENVAFENWeb.
                int iHost = sURI.IndexOf("://", StringComparison.Ordinal);
                iPos = sURI.IndexOf('/', iHost < 0 ? 0 : iHost + 3) + 1;
            }
            return sURI.Substring(0, iPos);
        }




        public static string WriteNodeParamString()
        {
            // Get List of Nodes --->>
            Node MyNode = new Node(SiteConfig.getConnectionString());
            System.Data.DataTable Table = MyNode.getAll();
            StringBuilder sb = new StringBuilder();
            foreach (System.Data.DataRow Row in Table.Rows)
            {
                StringBuilder pSB = new StringBuilder();
                pSB.Append(Row["Pkey"]);
                pSB.Append("[PFPROPDELIM]");
                pSB.Append(Row["Pkey"]);
                pSB.Append("[PFPROPDELIM]");
                pSB.Append(Row["Name"]);
                sb.Append(pSB.ToString());
                // Prepare for the next Node.
                sb.Append("[PFNODEDELIM]");

            }

            // Remove the last NODE DELIM
            if (sb.Length >= "[PFNODEDELIM]".Length)
            {
                sb.Remove(sb.Length - "[PFNODEDELIM]".Length, "[PFNODEDELIM]".Length);
            }

            // Write out that mamba sucker.
            string s = sb.ToString();
            return s;
        }
    }



}
