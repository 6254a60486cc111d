/*
 * Fills three message labels on this user control from localized resource strings each time it
 * loads.
 */
using System;
using System.Web.UI;

namespace DalvoRia
{
    public partial class MiXML : UserControl
    {
        public MiXML()
        {
            // Subscribing here makes Page_Load run on every Load event.
            this.Load += Page_Load;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            SetUpFormLanguage();
        }

        private void SetUpFormLanguage()
        {
            // Labels take resource lines one to three in matching order.
            lblConfigureMiXMLMessageLine1.Text = Resources.ZENVAFENWebstrings.SyncTextLine1;
            lblConfigureMiXMLMessageLine2.Text = Resources.ZENVAFENWebstrings.SyncTextLine2;
            lblConfigureMiXMLMessageLine3.Text = Resources.ZENVAFENWebstrings.SyncTextLine3;
        }
    }
}
