using System;
using System.Reflection;
using System.Web.UI.WebControls;
using DalvoRia;
using jaltaRen.Enterprise.Business;
using Xunit;

namespace jaltaRen.Tests.DalvoRia
{
    /// <summary>
    /// 040's MediaServerConnectionSettings as a page first loads it: the saved ACD, SMDR, VT100 and traffic
    /// connections fill the form's boxes, the ASCX's controls and radio items standing in for the page's.
    /// </summary>
    public class MediaServerConnectionSettingsTests
    {
        private static MediaServerConnectionSettings NewForm()
        {
            var form = new MediaServerConnectionSettings();
            foreach (PropertyInfo property in typeof(MediaServerConnectionSettings).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (typeof(System.Web.UI.Control).IsAssignableFrom(property.PropertyType) && property.CanWrite)
                    property.SetValue(form, Activator.CreateInstance(property.PropertyType));
            }
            foreach (string list in new[] { "rdbConnectionType", "rdbIPDNS", "rdbFTP_IPDNS", "rdbVT100" })
            {
                var items = ((RadioButtonList)Field(form, list)).Items;
                for (int i = 0; i < (list == "rdbConnectionType" ? 5 : 2); i++)
                    items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            return form;
        }

        private static object Field(MediaServerConnectionSettings form, string name)
        {
            return typeof(MediaServerConnectionSettings).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void A_saved_ftp_acd_connection_fills_the_ftp_boxes_with_its_own_address_account_and_port()
        {
            var form = NewForm();
            form.PBXACDSettings = new PBXConnectionString
            {
                ConnectionType = PBXConnectionString.ConnectionTypes.FTP,
                TCPNameType = PBXConnectionString.TCPNameTypes.DNSName,
                IPAddress = "acd.example.com",
                FTPUserName = "acduser",
                FTPSubDir = "/acd/",
                PortNumber = 2121
            };

            typeof(MediaServerConnectionSettings).GetMethod("LoadUI", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

            Assert.Equal("acd.example.com", ((TextBox)Field(form, "txtFTPDNSName")).Text);
            Assert.Equal("acduser", ((TextBox)Field(form, "txtFTPUserName")).Text);
            Assert.Equal("/acd/", ((TextBox)Field(form, "txtFTPRemoteDirToDataFiles")).Text);
            Assert.Equal("2121", ((TextBox)Field(form, "txtFTPPort")).Text);
            Assert.Equal("1", ((RadioButtonList)Field(form, "rdbFTP_IPDNS")).SelectedValue);
        }
    }
}
