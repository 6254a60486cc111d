/*
 * Holds one chat contact's key, username, first and last name and email in read-only fields. The
 * constructor sets them once, so a contact never changes after it is created.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
    public class ChatContact
    {
        public readonly Guid mPKey;
        public readonly string mUsername;
        public readonly string mFirstname;
        public readonly string mLastname;
        public readonly string mEmail;

        public ChatContact(Guid PKey, string username, string firstname, string lastname, string email)
        {
            mPKey = PKey;
            mUsername = username;
            mFirstname = firstname;
            mLastname = lastname;
            mEmail = email;
        }
    }
}
