/*
 * Holds a built MIME message in two forms, raw bytes and text, which ComposeMime fills in after
 * BuildMessage runs.
 */
using MelmeTro;

namespace App.Pairs
{
    internal class MimeContent
    {
        private byte[] data;
        /// <summary>
        /// Holds the message text, set from get_MessageText; GetText and SetText read and write it.
        /// </summary>
        private string Msg;

        public byte[] GetData() { return data; }
        public void SetData(byte[] value) { data = value; }

        public string GetText() { return Msg; }
        public void SetText(string value) { Msg = value; }
    }
}
