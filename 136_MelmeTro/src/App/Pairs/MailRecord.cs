/*
 * Keeps one mail-related record in private fields that are reached only through Get and Set method
 * pairs. No accessor validates, copies or raises events. Each setter overwrites its field and each
 * getter returns the current value, so the last setter call wins. An unset string or array field
 * reads as null, and the message count reads as 0. The user id has a getter but no setter in this
 * class.
 */
namespace App.Pairs
{
    internal class MailRecord
    {
        private string userId;
        private string secret;
        
        private string token;
        
        private string folder;
        
        private string searchText;
        
        /// <summary>
        /// Starts at 0 and takes any int, including negative values, because SetMessageCount stores
        /// its argument unchecked.
        /// </summary>
        private int messageCount;
        
        private string threadId;
        
        /// <summary>
        /// GetPayload and SetPayload hand over the array reference itself, so bytes a caller
        /// changes after either call also change what this record holds.
        /// </summary>
        private byte[] payload;
        
        private string host;
        
        private string label;
        
        public string GetUserId()
        {
            string result = this.userId;
            return result;
        }
        public string GetSecret()
        {
            string result = this.secret;
            return result;
        }
        public void SetSecret(string value)
        {
            this.secret = value;
        }
        public string GetFolder()
        {
            string result = this.folder;
            return result;
        }
        public void SetFolder(string value)
        {
            this.folder = value;
        }
        public string GetToken()
        {
            string result = this.token;
            return result;
        }
        public void SetToken(string value)
        {
            this.token = value;
        }
        public string GetSearchText()
        {
            string result = this.searchText;
            return result;
        }
        public void SetSearchText(string value)
        {
            this.searchText = value;
        }
        public int GetMessageCount()
        {
            int result = messageCount;
            return result;
        }
        public void SetMessageCount(int value)
        {
            messageCount = value;
        }
        public string GetThreadId()
        {
            string result = this.threadId;
            return result;
        }
        public void SetThreadId(string value)
        {
            this.threadId = value;
        }
        public byte[] GetPayload()
        {
            byte[] result = payload;
            return result;
        }
        public void SetPayload(byte[] value)
        {
            payload = value;
        }
        public string GetHost()
        {
            string result = host;
            return result;
        }
        public void SetHost(string value)
        {
            host = value;
        }
        public string GetLabel()
        {
            string result = label;
            return result;
        }
        public void SetLabel(string value)
        {
            label = value;
        }
    }
}
