/*
 * Holds parsed records in a linked list, kept either ordered by generated time or in arrival
 * order; the mode is fixed at construction. In sorted mode, Add walks from the head and inserts
 * before the first record with a later generated time, so records with equal times keep arrival
 * order unless ShouldProcessRecordsByEarlierStartTime moves the new one ahead. Readers take
 * records from either end; RemoveFirst, GetFirst and GetLast return null on an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    public class ELRARIOParserCollection : IEnumerable
    {
        #region Private Fields

        private TYPE m_type;
        private LinkedList<IParser> nodes = new LinkedList<IParser>();

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Sorted order is the default.
        /// </summary>
        public ELRARIOParserCollection() : this(TYPE.SORTED)
        {
        }

        public ELRARIOParserCollection(TYPE collectionType)
        {
            m_type = collectionType;
            Clear();
        }

        #endregion Public Constructors

        #region Public Properties

        public int Count
        {
            get { return nodes.Count; }
        }

        #endregion Public Properties

        #region Public Methods

        public void Add(IParser parser)
        {
            switch (m_type)
            {
                case TYPE.SORTED:
                    LinkedListNode<IParser> node = nodes.First;
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // The walk is linear in the list size. Example: with buffered times 10,
                        // 20, 20, adding 15 goes before the first 20, and adding 20 goes to the
                        // end unless the start-time rule matches one of the 20s.
                        if (node.Value.RecordGeneratedTime_HHMMSS_InSecs > parser.RecordGeneratedTime_HHMMSS_InSecs || ShouldProcessRecordsByEarlierStartTime(parser, node.Value))
                        {
                            nodes.AddBefore(node, parser);
                            return;
                        }
                        node = node.Next;
                    }
                    nodes.AddLast(parser);
                    return;
                case TYPE.UNSORTED:
                    nodes.AddLast(parser);
                    return;
            }
        }

        public IParser RemoveFirst()
        {
            if (nodes.Count == 0)
            {
                return null;
            }
            IParser first = nodes.First.Value;
            nodes.RemoveFirst();
            return first;
        }

        public IParser RemoveLast()
        {
            IParser last = nodes.Last.Value;
            nodes.RemoveLast();
            return last;
        }

        public IParser GetFirst()
        {
            if (nodes.Count == 0)
            {
                return null;
            }
            return nodes.First.Value;
        }

        public IParser GetLast()
        {
            if (nodes.Count == 0)
            {
                return null;
            }
            return nodes.Last.Value;
        }

        public void Print(TextWriter sw)
        {
            foreach (IParser parser in nodes)
            {
                // Records are written back to back, each followed by one space, with no newline.
                sw.Write(parser.Record + " ");
            }
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// True only when both are SMDR parsers with the same generated time, the existing record
        /// started later, and they are linked. They are linked when the new record's non-empty
        /// CallID equals the existing record's CallID or AssocCallID, or when the new record has no
        /// CallID and both are inbound. The new record is then placed first, so same-second records
        /// run by start time.
        /// </summary>
        private bool ShouldProcessRecordsByEarlierStartTime(IParser current, IParser previous)
        {
            ISMDRParser previousSMDR = previous as ISMDRParser;
            ISMDRParser currentSMDR = current as ISMDRParser;
            return previous.RecordGeneratedTime_HHMMSS_InSecs == current.RecordGeneratedTime_HHMMSS_InSecs
                && previous.RecordStartTime > current.RecordStartTime
                && previousSMDR != null
                && currentSMDR != null
                && ((!string.IsNullOrEmpty(currentSMDR.CallID) && (currentSMDR.CallID == previousSMDR.AssocCallID || currentSMDR.CallID == previousSMDR.CallID))
                    || (string.IsNullOrEmpty(currentSMDR.CallID) && previousSMDR.IsInboundCall && currentSMDR.IsInboundCall));
        }

        #endregion Private Methods

        #region Public Enums

        public enum TYPE
        {
            SORTED = 0,
            UNSORTED = 1,
        }

        #endregion Public Enums
    }
}
