/*
 * Builds help-page addresses on localhost and returns a new resources object. All four address
 * methods share GetUrlProtocol to fill the scheme slot, and they differ only in the help folder
 * and the fragment after #.
 */
using System;

namespace YourSiteExplorer.StartPage.WPFControls
{
    class CultureResources
    {
        public Properties.Resources GetResourceInstance()
        {
            return new Properties.Resources();
        }

        public String GetDralelioBusinessUri()
        {
            // Each call reads the SSL setting again, so a change to that setting takes effect the
            // next time an address is built.
            return String.Format("{0}://localhost/ZENVAFENWeb/webforms/help/online_en/index.html#1", GetUrlProtocol());
        }

        public String GetCallAccountingUri()
        {
            return String.Format("{0}://localhost/ZENVAFENWeb/webforms/help/br_en/index.html#1", GetUrlProtocol());
        }

        public String GetIvrUri()
        {
            return String.Format("{0}://localhost/ZENVAFENWeb/webforms/help/online_en/index.html#4", GetUrlProtocol());
        }

        public String GetWfsUri()
        {
            return String.Format("{0}://localhost/ZENVAFENWeb/webforms/help/online_en/index.html#3", GetUrlProtocol());
        }

        private String GetUrlProtocol()
        {
            // If the common SSL setting is true, the scheme is https; otherwise it is http.
            if (jaltaRen.BAL.Settings.Common.SSL)
            {
                return "https";
            }
            return "http";
        }
    }
}
