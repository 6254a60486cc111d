/*
 * Builds a Message for each message row, keyed by the row's Pkey, and lets COM callers fetch one
 * by key string or walk them all with a single stored cursor. To walk, call ResetToFront (or start
 * from a new object), then call NextMessage until it returns false, and read GetCurrentMessage
 * after each true result.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("5c075943-acab-41f9-b590-a292c8f9b170")]
    public class Messages : IMessages
    {
        private Dictionary<Guid, Message> m_messageMap;
        private IEnumerator m_messageEnumerator;

        internal Dictionary<Guid, Message> MessageMap
        {
            get { return m_messageMap; }
        }

        public Messages(tblWallBoarder_MessageRow[] messageRows)
        {
            m_messageMap = new Dictionary<Guid, Message>(messageRows.Length);

            foreach (tblWallBoarder_MessageRow messageRow in messageRows)
                m_messageMap.Add(messageRow.Pkey, new Message(messageRow));

            // Casting the struct enumerator to IEnumerator boxes it once, so the field keeps its
            // position between calls. Changing the map through MessageMap afterwards would
            // invalidate this cursor.
            m_messageEnumerator = (IEnumerator)m_messageMap.Values.GetEnumerator();
        }

        IMessage IMessages.GetCurrentMessage()
        {
            return (IMessage)m_messageEnumerator.Current;
        }

        IMessage IMessages.Item(string Pkey)
        {
            // The string must parse as a Guid and match a stored key, otherwise new Guid or the
            // indexer throws.
            return m_messageMap[new Guid(Pkey)];
        }

        bool IMessages.NextMessage()
        {
            return m_messageEnumerator.MoveNext();
        }

        void IMessages.ResetToFront()
        {
            m_messageEnumerator.Reset();
        }
    }
}
