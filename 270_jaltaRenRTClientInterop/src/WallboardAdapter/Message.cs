/*
 * Wraps one wallboard message row in an object for COM clients. The constructor copies the row's
 * contents, name, key and site key once, and the IMessage members then return those stored values
 * read-only, with both keys handed out as Guid text.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("4bf68200-e8b4-4c05-ae2f-ad3fdd73adda")]
    public class Message : IMessage
    {
        private string m_messageContents;
        private string m_name;
        private Guid m_pKey;
        private Guid m_sitePkey;

        public Message(tblWallBoarder_MessageRow messageRow)
        {
            m_messageContents = messageRow.MessageContents;
            m_name = messageRow.Name;
            m_pKey = messageRow.Pkey;
            // A null site foreign key is stored as Guid.Empty. SitePkey therefore returns the
            // empty Guid's text rather than null, so callers must compare against Guid.Empty to
            // detect a message with no site.
            m_sitePkey = messageRow.IsFKSiteNull() ? Guid.Empty : messageRow.FKSite;
        }

        string IMessage.MessageContents
        {
            get
            {
                return m_messageContents;
            }
        }

        string IMessage.Pkey
        {
            get
            {
                return m_pKey.ToString();
            }
        }

        string IMessage.SitePkey
        {
            get
            {
                return m_sitePkey.ToString();
            }
        }

        string IMessage.GetName()
        {
            return m_name;
        }
    }
}
