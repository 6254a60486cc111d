using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace  jaltaRen.DigitTree
{
	/// <summary>
	/// A lookup structure that supports efficient lookups of phone numbers in
	/// which 'X' is a wildcard for a single digit from 0 to 9 and '?' matches
	/// any subsequent digits. '*' and '#' are matched as ordinary characters.
	/// 
	/// Leading 0s in the number are significant. An pattern of "03X" will
	/// not match a number of "3".
	/// 
	/// A X can precede another numbers, but it has a lower
	/// precedence than any other number.
	/// 
	/// If these wildcards enable multiple search results, the deeper match wins;
	/// among matches of the same depth, the match with fewer wildcards wins.
	/// </summary>
	[Serializable]
	public class DigitNode<T>  
	{   
	    #region Constants
		/// <summary>Any character that is allowed in a dial string.</summary>
        private const string ALLOWED_CHARS = "0123456789*#X?";
		/// <summary>Matches a single digit.</summary>
        private const char WILDCARD_CHAR = 'X';
		/// <summary>Matches any subsequent digits in the number.</summary>
		private const char ANY_WILDCARD_CHAR = '?';
        #endregion

        #region Members 

		/// <summary>The object that this path refers to if terminating.</summary>
		private T m_Data;
		/// <summary>Digit branches from this node; all empty if this node is terminating path.</summary>
		private DigitNode<T>[] m_Nodes;
		/// <summary>A node that is not a terminating path may be marked as
		/// a valid (terminating) path by setting this member to true.
		/// This causes the branch to <b>also</b> become a terminating path. </summary>
        protected bool m_IsValid;
        /// <summary>Character representing this branch.</summary>
		private char m_Token;
		/// <summary>Depth of the branch in the tree.</summary>
        private readonly int m_Depth;
		#endregion 
		#region Properties
		/// <summary>The object that this path refers to; setting it marks the node as valid.</summary>
		public T Data
		{
			get { return m_Data; }
            set 
            {
                m_Data = value;
                // Any assignment, null included, makes this node a valid end of a pattern.
                IsValid = true;
            }
		}
		/// <summary>True if this node is a terminating node.</summary>
		public bool IsTerminating
        {
            // A node with no children is terminating, whether or not it holds data.
            get { return Array.TrueForAll(m_Nodes, node => node == null ); }
        }
		/// <summary>Digit branches from this node.</summary>
		public DigitNode<T>[] Nodes
		{
			get { return m_Nodes; }
			set { m_Nodes = value; }
		}
		/// <summary>The depth of this branch in the tree.</summary>
		public int Depth
		{
			get { return m_Depth; }
		}
        /// <summary>Returns the node located at index from [0..9]. </summary>
        /// <remarks>Matches 'X' wildcards. eg. 2XX* would return node for 'X'
        /// if a number is <b>2<i>92</i></b>as there is no digit node for '9'.</remarks>
        /// <returns>Does not handle '*' '#' or 'X' characters. </returns>
        public DigitNode<T> this[int index]
        {
            get
            {
                // Falls back to the 'X' child when no child exists for this slot.
                if (m_Nodes[index] == null && this['X'] != null)
                {
                    return this['X'];
                }

                return m_Nodes[index];
            }
            set
            {
                // Accepts 0 to 13, every slot of ALLOWED_CHARS, despite the message saying 0 to 9.
                if (index < 0 || index > ALLOWED_CHARS.Length - 1)
                {
                    throw new ArgumentOutOfRangeException("index", index, "Index must be between 0 and 9");
                }
                m_Nodes[index] = value;
            }
        }

        public DigitNode<T> this[char index]
        {
            get
            {
                int pos = CharToIndex(index);

                // Looking up 'X' itself never falls back.
                if (index != 'X' && m_Nodes[pos] == null && this['X'] != null)
                {
                    return this['X'];
                }

                return m_Nodes[pos];
            }
            set
            {
                m_Nodes[CharToIndex(index)] = value;
            }
        }

        /// <summary>This property indicates whether this node a valid
        /// terminating point for a number.</summary>
        /// <client>Internal client only.</client>
	    protected bool IsValid
	    {
            get { return m_IsValid; }
            set { m_IsValid = value; }
	    }

	    /// <summary>Character that represents this node in the tree. </summary>
		/// <client>Internal client only.</client>
		[XmlAttribute] 
        public char Token
        {
            get { return m_Token; }
            set { m_Token = value; }
        }
		#endregion

		#region Constructors / Destructors
		/// <summary>Creates an empty DigitTreeLookup.</summary>
        public DigitNode()
            : this('\0', 0)
		{
		}

		/// <summary>Creates a branch with given character token at given depth.
		/// </summary>
		/// <client>Internal clients only.</client>
		protected DigitNode( char token, int depth )
		{
            m_Token = token;
            // One slot per allowed character, at its position in ALLOWED_CHARS, e.g. '*' is 10,
            // 'X' is 12 and '?' is 13.
            m_Nodes = new DigitNode<T>[ALLOWED_CHARS.Length];
			m_Depth = depth;
		}
		#endregion

		#region Methods
		#region Public Methods
		/// <summary>Insert the sequence of numeric characters into the lookup
		/// table. </summary>
		/// <returns>True iff the number was added successfully.</returns>
		/// <remarks>Wildcards are permitted in a setup numeric string.    </remarks>
		public bool Insert( string number, T item )
		{
            return Insert(number, item, false);
		}
		/// <summary>Insert the sequence of numeric characters into the lookup
		/// table. </summary>
		/// <returns>True iff the number was added successfully.</returns>
		/// <remarks>Wildcards are permitted in a setup numeric string.    
		/// If strict insertion mode is on, then insertion is denied if a super sequence
		/// of the number already exists in the tree.
		/// </remarks>
		public bool Insert( string number, T item, bool strict )
		{
			return Insert(number.ToCharArray(), 0, item, strict );
		}
		/// <summary>Lookup the item corresponding to the numeric string.</summary>
		/// <param name="number">String to decode.</param>
		/// <returns>The data matching the numeric string, else the data of this node.</returns>
		/// <remarks>Applications are not allowed to pass wildcard values as numbers.
		/// <p>
		/// By default, a number will match a super sequence of an inserted number.
		/// For example, if "4411" is inserted and "4411111" is searched, it will return 
		/// the data for "4411". This can be overidden by using 
		/// <seealso cref="Traverse(string,bool)"/>.</p></remarks>
		public T Traverse(  string number  )
		{
			return Traverse( number, false );
		}
		/// <summary>Lookup the item corresponding to the numeric string.</summary>
		/// <param name="number">String to decode.</param>
		/// <param name="strict">Strict mode:
		/// In a strict mode a number will match an exactly inserted sequence;
		/// eg. "4411111" will not match 4411 if it is present and strict mode is on.
		/// </param>
		/// <returns>The data matching the numeric string, else the data of this node.</returns>
		/// <remarks>Applications are not allowed to pass wildcard values as numbers.
		/// </remarks>
		public T Traverse(   string number, bool strict )
		{
			// With no match at all, the root's own data is returned.
			MatchRC rc = MatchChildren( number.ToCharArray(), 0, strict );
			if ( rc == null )
			{
				return Data;
			}
			return rc.Data;
		}
		/// <summary>Removes an existing pattern from the lookup table. Does not remove
		/// nodes shared with other paths. Wildcards are permitted.</summary>
		/// <param name="number">Remove pattern.</param>
		/// <returns>True iff the number was removed successfully.</returns>
		public bool Remove(  string number )
		{
			return Remove( number.ToCharArray(), 0, false );
		}

		/// <summary>Removes an existing pattern and a pattern that leads to it.
		/// Does not guarantee removal of other patterns that are submatched
		/// in the path for the number.</summary>
		/// <param name="number">Remove pattern subtree.</param>
		/// <returns>True iff the number was removed successfully.</returns>
		/// <remarks>Only for a very specific case of non internal public consumption.
		/// Use with utmost care.</remarks>
		public bool RemoveTree( string number )
		{
			return Remove( number.ToCharArray(), 0, true );
		}
		#endregion
		#region Private Methods
		/// <summary>Basic tree traversal routine.</summary>
		/// <client>Internal client only.</client>
		private MatchRC Match( char[] number, int index, bool strict )
		{
			// A '?' node can consume a variable number of digits, so it uses its own strategy.
			if ( Token == ANY_WILDCARD_CHAR )
			{
				return MatchAny( number, index, strict );
			}
			// Fails on a literal mismatch or when the number is exhausted before this node.
			if ( index >= number.Length || (Token != WILDCARD_CHAR && Token != number[index])  )
			{
				return null;
			}

			if ( Token == WILDCARD_CHAR )
			{
				// Do not count trailing single XXXes OR partial mismatching wild cards XXXX09XXXX
				if ( ( index == number.Length-1 && !IsValid )
					||
					(
					 IsTerminating && index < number.Length - 1 
						)
					) 
				{
					return null;
				}
			}

			// WildcardCount scores the path. Callers prefer greater depth, then a lower score.
			MatchRC rc = 
				new MatchRC( Depth ) { WildcardCount = Token == WILDCARD_CHAR ? 1 : 0, Data = Data };
		
			if ( IsTerminating )
			{
				// Having subsequent WILDCARD or actual character matches in subsequent numbers
				// is an error for strict matches
				if ( ( !IsValid || strict && index < number.Length - 1 ) )
				{
					return null;
				}
				// A valid leaf reached with digits left over is a prefix match. It is penalised by
				// 1000 plus the leftover count, e.g. "4411" against "4411111" at index 3 adds
				// 1003, so fuller matches of the same depth win.
				if ( Token == number[index] && index < number.Length - 1)
				{
					rc.WildcardCount += 1000 + (number.Length - index-1);
				}
				return rc;
			}

			// If this is the last character of the number, and the tree has a valid
			// match corresponding to the number, this is a terminator
			if ( index == number.Length -1 )
			{
				// On the last digit, only a node marked valid can end the match.
				if ( IsValid )
					return rc;
				else
					return null;
			}

			// The deepest child result replaces this node's depth and data below.
			MatchRC rch = MatchChildren( number, index+1, strict );
			if ( rch == null )
			{
				// If this branch is a valid one, it can match on partial numbers. This 
				// means 09XXXX can match 09, but that would be penalized. In strict
				// mode, this is wrong, so return null.
				if ( strict || !IsValid || Token == WILDCARD_CHAR )
				{
					return null;
				}
				// Same prefix-match penalty as for a leaf, applied when no child matches the rest.
				if ( Token == number[index] && index < number.Length -1 )
				{
					rc.WildcardCount += 1000 + (number.Length - index-1);
				}
			}
			else
			{
				rc.WildcardCount += rch.WildcardCount;
				rc.Depth = rch.Depth;
				rc.Data = rch.Data;
			}
			return rc;

		}
		/// <summary>Match strategy for ? in dial strings.</summary>
		/// <client>Internal client only.</client>
		private MatchRC MatchAny( char[] number, int index, bool strict )
		{
			if ( Token != ANY_WILDCARD_CHAR )
			{
				return null;
			}

			// A '?' at a leaf or on the last digit absorbs the rest of the number.
			if ( IsTerminating || index == number.Length - 1 )
			{
				if ( !IsValid )
				{
					return null;
				}

				MatchRC rct = new MatchRC( Depth );
				// Precedence gives remaining + 1, e.g. length 5 at index 2 scores 4.
				rct.WildcardCount = number.Length - index+1;
				rct.Data = Data;
				return rct;

			}
			// ?s are inherently worse matches than other wildcards
			// they become good matches if the rest of the match will not
			// succeed
			MatchRC rc = null;
			// Tries every count of digits for '?' to swallow, from none up to all. Each swallowed
			// digit adds 1 to the score, so shorter swallows win ties.
			for ( int i = index; i <= number.Length; i++ )
			{
				MatchRC newrc = MatchChildren( number, i, strict );
				if ( newrc != null )
				{
					if ( rc == null || rc.Depth < newrc.Depth || 
						( rc.Depth == newrc.Depth && ( rc.WildcardCount > newrc.WildcardCount + i ) ) )
					{
						rc = newrc;
						rc.WildcardCount += i;
					}
				}
			}
			return rc;
		}
		/// <summary>Iterate through the children.</summary>
		/// <client>Internal client only.</client>
		private MatchRC MatchChildren( char[] number, int index, bool strict )
		{
			MatchRC current = null;
			// On equal depth and score the earlier slot is kept, so digits beat '*', '#', 'X' and
			// '?' in that order.
			for ( int i =0; i < m_Nodes.Length; i++ )
			{
				if ( m_Nodes[i] != null )
				{
					MatchRC rc = m_Nodes[i].Match( number, index, strict );
				
					if( rc != null)
					{
						if ( current == null || current.Depth < rc.Depth || 
							( current.Depth == rc.Depth && current.WildcardCount > rc.WildcardCount ) )
						{
							current = rc;					
						}
					}
				}
			}
			return current;
		}
		/// <summary>Insert the sequence of numeric characters into the lookup
		/// table. </summary>
		/// <client>Internal client only.</client>
		private bool Insert( char[] number, int index, T item, bool strict )
		{
			// At the end of the pattern this node takes the item. Strict mode refuses only when
			// this exact node is already valid.
			if ( index >= number.Length )
			{
				if ( strict && IsValid )
                {
                    return false;
                }
                else
                {
					this.Data = item;
                    return true;
                }
			}
			
			// The slot is read directly, so there is no 'X' fallback. CharToIndex throws for
			// disallowed characters before any node is created.
			DigitNode<T> child = m_Nodes[CharToIndex(number[index])];
			if ( child == null )
			{
				// Depth counts characters from the root, so the first character's node has depth
				// 1.
				this[number[index]] = child = new DigitNode<T>( number[index], index + 1 );
			}
			return ( child.Insert( number, index+1, item, strict ) );		
		}
        /// <summary>Removes an existing pattern and a pattern that leads to it.
        /// Does not guarantee removal of other patterns that are submatched
        /// in the path for the number.</summary>
        /// <param name="number">Remove pattern subtree.</param>
		/// <param name="aDeleteSubTree">Delete the entire subtree if true.</param>
        /// <returns>True iff the number was removed successfully.</returns>
        /// <remarks>Only for a very specific case of non internal public consumption.
        /// Use with utmost care.</remarks>
        private bool Remove(  char[] number, int index, bool aDeleteSubTree )
        {
            // An empty number throws here because there is no first character.
            int pos = CharToIndex(number[index]);
            DigitNode<T> child = m_Nodes[pos];
            
            if ( child == null )
            {
                return false;
            }

            // Recurses until this node is the parent of the pattern's last node.
            if ( index < number.Length - 1 )
            {
                return child.Remove( number, index + 1, aDeleteSubTree );
            }

            // Only the last node is detached. Empty intermediate nodes on the path stay in the
            // tree.
            if ( child.IsTerminating || aDeleteSubTree )
            {
                m_Nodes[pos] = null;
            }
            else
            {
                // Replace the node with an unmarked copy that keeps its branches
                DigitNode<T> newNode = new DigitNode<T>( child.Token, child.Depth );
                // The copy shares the child array, so its branches stay reachable while IsValid
                // resets to false.
                newNode.Nodes = child.Nodes;
                m_Nodes[pos] = newNode;
            }
            return true;
        }
		#endregion
		#region StaticMethods
		/// <summary>Serialize the supplied DigitTreeLookup.</summary>
        public static string ToXML(DigitNode<T> serializableNode)
        {
			// Only public read-write members are written: Data, Nodes and Token. Depth has no
			// setter, so FromXML recomputes it from each node's position in the tree.
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(DigitNode<T>));
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, null);
            xmlSerializer.Serialize(xmlTextWriter, serializableNode);
            // XmlTextWriter with a null encoding writes UTF-8, matching this decoding.
            String xmlString = Encoding.UTF8.GetString(memoryStream.ToArray());
            return xmlString;
        }
		/// <summary>Deserialize down a DigitTreeLookup.</summary>
		public static DigitNode<T> FromXML(string xml)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof (DigitNode<T>));
			MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xml));
			// DTDs are refused and no resolver is set, so the input cannot pull in external
			// entities.
			XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			// When the serializer assigns Data, the Data setter marks that node valid again.
			DigitNode<T> valueResult = (DigitNode<T>) xmlSerializer.Deserialize(XmlReader.Create(memoryStream, readerSettings));
			return WithDepth(valueResult, 0);
		}
		/// <summary>Copies a deserialized subtree, giving each node its depth in the tree.</summary>
		private static DigitNode<T> WithDepth(DigitNode<T> node, int depth)
		{
			DigitNode<T> copy = new DigitNode<T>(node.m_Token, depth);
			copy.m_Data = node.m_Data;
			copy.m_IsValid = node.m_IsValid;
			for (int i = 0; i < node.m_Nodes.Length && i < copy.m_Nodes.Length; i++)
			{
				if (node.m_Nodes[i] != null)
				{
					copy.m_Nodes[i] = WithDepth(node.m_Nodes[i], depth + 1);
				}
			}
			return copy;
		}
		/// <summary>Convert char to an index in the node array.</summary>
		/// <remarks>Throws <see cref="ArgumentOutOfRangeException"/> if char
		/// is not 0..9, * #, X or ?.
		/// </remarks>
		public static int CharToIndex( char c )
		{
			int index = ALLOWED_CHARS.IndexOf(c);
			if ( index < 0 )
			{
                throw new ArgumentOutOfRangeException("c", c, "char must be in: 0123456789*#X?");
			}
			return index;
		}
		#endregion
		#region Class MatchRC
		/// <summary>Result of traversing the node.</summary>
		/// <client>Internal client only</client>
		private class MatchRC 
		{
			public T Data;
			public int Depth;
			/// <summary>
			/// Placeholder until Match or MatchAny sets the score.
			/// </summary>
			public int WildcardCount = -1;
									                                 
			public MatchRC( int depth )
			{
				Depth = depth;
			}									                                 
		}
		#endregion
		#endregion
	}
}
