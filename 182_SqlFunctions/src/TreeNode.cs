using System;

namespace SqlFunctions {
	/// <summary>Implements a named node on a tree.</summary>
	internal sealed class TreeNode : CloneableBase {
		/// <summary>Parent node on the tree.</summary>
		private TreeNode parent;
		/// <summary>Previous sibling.</summary>
		private TreeNode previous;
		/// <summary>Next sibling.</summary>
		private TreeNode next;
		/// <summary>First child.</summary>
		private TreeNode first;
		/// <summary>Last child.</summary>
		private TreeNode last;
		/// <summary>Node ordinal.</summary>
		internal int Ordinal;
		/// <summary>Node level.</summary>
		internal int Level;
		/// <summary>Node contents.</summary>
		internal TextBuilder ValueBuffer = new TextBuilder();
		/// <summary>Child count.</summary>
		private int childCount = 0;
		/// <summary>Node name.</summary>
		private string name = "";
		/// <summary>Position among siblings.</summary>
		private int position = 0;
		/// <summary>Initialize.</summary>
		public TreeNode() {
			/* Empty */
		}
		/// <summary>Initialize.</summary>
		public TreeNode(TreeNode parent, int ordinal) : this(parent,"", ordinal) {
			/* Empty */
		}
		
		/// <summary>Initialize.</summary>
		public TreeNode(TreeNode parent, string name, int ordinal) {
			this.name = name;
			this.parent = parent;
			Ordinal = ordinal;
		}
		
		/// <summary>Name of this node.</summary>
		public string GetName() {
			string result = name; 
			return result;
		}
		/// <summary>Name this node with name.</summary>
		public void SetName(string value) {
			name = value;
		}
		/// <summary>Name, or position when the node has no name.</summary>
		private string GetLabel() {
			string result;
			if(name.Length > 0) {
				result = name;
			} else {
				// An unnamed node is shown by the position recorded by its last positional select,
				// and 0 when it has never been selected by position.
				result = "[" + position + "]";
			}
			return result;
		}
		/// <summary>This node's full path.</summary>
		public string GetPath() {
			string parentPath = "";
			if(this.parent != null) {
				parentPath = this.parent.GetPath();
			}
			// The path is built recursively up to the root, so a root with an empty name yields a
			// path that starts "/[0]".
			string path = parentPath + "/" + GetLabel();
			return path;
		}
		/// <summary> Parent.</summary>
		public TreeNode GetParent() {
			TreeNode result = this.parent;
			return result;
		}
		/// <summary>Number of child nodes.</summary>
		public int GetChildCount() {
			int result = childCount;
			return result;
		}
		/// <summary>Copies of all child nodes.</summary>
		public ObjectList GetChildren() {
			ObjectList result = new ObjectList(childCount);
			TreeNode child = first;
			while(child != null) {
				// The copies have no parent or sibling links, so changes made to them do not
				// affect this tree.
				TreeNode copy = new TreeNode(null, child.name, child.Ordinal);
				copy.SetValue(child.GetValue());
				result.Add(copy);
				child = child.next;
			}
			return result;
		}
		
		/// <summary>Node lookup by 
		/// name and position.</summary>
		public TreeNode SelectNode(NodeSelector selector, bool matchSelf) {
			TreeNode result = null;
			string nodeName = selector.Jv();
			if(nodeName.Equals(".")) {
				/* This node */
				result = this;
			} else if(nodeName.Equals("..")) {
				/* Parent node */
				result = this.parent;
			} else {
				int index, end;
				string predicate = "";
				if((index = nodeName.IndexOf("[")) > - 1) {
					end = nodeName.IndexOf("]", index);
					// The text between the brackets is the predicate, and the name is what comes
					// before "[".
					predicate = StringUtil.H(nodeName, index + 1, end).Trim();
					nodeName = StringUtil.H(nodeName, 0, index).Trim();
				}
				if((predicate.Length > 0) && (first != null)) {
					if(IsNumber(predicate)) {
						/* Position number. */
						index = ParseNumber(predicate);
						// Positions are counted from 1, and a position outside the child count
						// returns null straight away.
						if((index < 1) || (index > childCount)) {
							/* Bad */
							return null;
						}
						
						if(!matchSelf) {
							/* Move forwards */
							result = first;
							while(result != null) {
								if(result.MatchesName(nodeName)) {
									// Only siblings with a matching name count towards the
									// position; for example, "[2]" finds the second matching
									// child.
									index--;
								}
								if(index == 0) {
									break;
								}
								result = result.next;
							}
							if(result != null) {
								result.position = ParseNumber(predicate);
							}
						} else if(index != 1) {
							return null;
						}
					} else if(predicate.StartsWith("last()")) {
						/* Must be last() or last()-n */
						index = 0;
						if((end = predicate.IndexOf("-")) > -1) {
							string offset = StringUtil.JY(predicate, end + 1).Trim();
							if(IsNumber(offset)) {
								index = ParseNumber(offset);
							} else {
								/* Bad */
								return null;
							}
						}
						/* Move backwards */
						result = this.last;
						// For "last()-1" with 5 children, index is 1 and the recorded position is
						// 4.
						int lastPosition = result.parent.childCount-index;
						while(result != null) {
							if(result.MatchesName(nodeName)) {
								if(index == 0) {
									break;
								}
								index--;
							}
							result = result.previous;
						}
						if(result != null) {
							result.position = lastPosition;
						}
					} else {
						/* Bad */
						return null;
					}
				} else {
					if(!matchSelf) {
						/* First node with that name */
						result = first;
						while(result != null) {
							if(result.MatchesName(nodeName)) {
								break;
							}
							result = result.next;
						}
					}
				}
			}
			// This overrides any child result found above.
			if(matchSelf && (MatchesName(nodeName))) {
				result = this;
			}
			// Remaining path steps are resolved from the found node, with matchSelf now false.
			if(selector.JX() && (result != null)) {
				/* Continue recursively */
				return result.SelectNode(selector, false);
			} 
			return result;
		}
		/// <summary>Whether this node matches a name or wildcard.</summary>
		public bool MatchesName(string value) {
			bool result;
			// An empty name and "*" both match any node.
			if((value.Length == 0) || value.Equals("*")) {
				result = true;
			} else {
				result = StringUtil.Jc(name, value);
			}
			return result;
		}
		/// <summary>Whether a string only represents a number.</summary>
		private static bool IsNumber(string value) {
			int index = 0;
			while(index < value.Length) {
				// An empty string passes this check, so it counts as a number and parses to 0.
				if(!char.IsDigit(value[index])) {
					return false;
				}
				index++;
			}
			return true;
		}
		/// <summary>Convert a string into a number.</summary>
		private static int ParseNumber(string value) {
			int result = 0;
			int index = 0;
			while(index < value.Length) {
				// Only digits reach this point; a long run of digits silently overflows int.
				result = (result * 10) + (value[index] - '0');
				index++;
			}
			return result;
		}
		
		/// <summary>Plant a child branch on the tree.</summary>
		public void AppendChild(TreeNode child) {
			// The parent link is set here and is not removed from any tree the child was in
			// before.
			child.parent = this;
			InsertAfter(last, child);
		}
		/// <summary>Insert a child after the given node.</summary>
		private void InsertAfter(TreeNode anchor, TreeNode child) {
			// The count goes up before linking, and both paths below add exactly one child.
			childCount++;
			if((first != null) && (last != null) && (anchor != null)) {
				TreeNode following = anchor.next;
				anchor.next = child;
				child.previous = anchor;
				child.next = following;
				if(following == null) {
					last = child;
				}
			} else {
				// An empty list or a null anchor puts the child at the front.
				InsertFirst(child);
			}
		}
		/// <summary>Insert a child at the front.</summary>
		private void InsertFirst(TreeNode child) {
			TreeNode head = first;
			if(head == null) {
				first = last = child;
				child.next = child.previous = null;
			} else {
				child.next = first;
				first.previous = child;
				first = child; 
			}
		}
		/// <summary>Character data</summary>
		public string GetValue() {
			string result = ValueBuffer.ToString();
			return result;
		}
		/// <summary> Set textual value for this node</summary>
		public void SetValue(string value) {
			// The buffer is cleared first, so the value is replaced rather than appended to.
			ValueBuffer.Ja(0);
			ValueBuffer.JY(value);
		}
		
		/// <summary>Create a bit-level object copy.</summary>
		/// <returns>New object.</returns>
		public override object Clone() {
			// This is a shallow copy: the clone shares ValueBuffer and every tree link with the
			// original.
			object copy = MemberwiseClone();
			return copy;
		}
	} // class TreeNode
} // namespace
