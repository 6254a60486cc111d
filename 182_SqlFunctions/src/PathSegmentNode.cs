/*
 * Nodes of a named tree with per-node text, where each parent keeps its children in a doubly
 * linked list with first, last and childCount. AppendChild links nodes in, and GetPath builds
 * slash-separated paths upward through the parents. Select walks a tokenized path downward,
 * resolving ., .., names, * and the predicates [n], [last()] or [last()-k]. It records the
 * resolved position in the chosen node's index so that GetPath can show it for unnamed nodes.
 */
using System;
namespace SqlFunctions
{
	internal sealed class PathSegmentNode : CloneableBase2
	{
		internal int level;
		internal int offset;
		internal BufferBuilder textBuffer;
		private int childCount;
		private string name;
		private int index;
		private PathSegmentNode parent;
		private PathSegmentNode previous;
		private PathSegmentNode next;
		private PathSegmentNode firstChild;
		private PathSegmentNode lastChild;
		public PathSegmentNode()
		{
			this.textBuffer = new BufferBuilder();
			this.childCount = 0;
			this.name = "";
			this.index = 0;
		}
		public PathSegmentNode(PathSegmentNode parent, int level) : this(parent, "", level)
		{
		}
		public PathSegmentNode(PathSegmentNode parent, string name, int level)
		{
			this.textBuffer = new BufferBuilder();
			this.childCount = 0;
			this.name = "";
			this.index = 0;
			this.name = name;
			this.parent = parent;
			this.level = level;
		}
		public string GetName()
		{
			string result = this.name;
			return result;
		}
		public void SetName(string value)
		{
			this.name = value;
		}
		/// <summary>
		/// An unnamed node shows as its index in brackets, so a root r with a child a and an
		/// unnamed grandchild selected as [2] gives the path /r/a/[2].
		/// </summary>
		private string GetSegment()
		{
			string result;
			if (this.name.Length <= 0)
			{
				result = "[" + this.index + "]";
			}
			else
			{
				result = this.name;
			}
			return result;
		}
		public string GetPath()
		{
			string str = "";
			if (this.parent != null)
			{
				str = this.parent.GetPath();
			}
			string result = str + "/" + this.GetSegment();
			return result;
		}
		public PathSegmentNode GetParent()
		{
			PathSegmentNode result = this.parent;
			return result;
		}
		/// <summary>
		/// Copies carry only name, level and value text; they have no parent, no siblings and no
		/// children of their own.
		/// </summary>
		public ObjectList2 GetChildrenCopy()
		{
			ObjectList2 list = new ObjectList2(this.childCount);
			for (PathSegmentNode child = this.firstChild; child != null; child = child.next)
			{
				PathSegmentNode copy = new PathSegmentNode(null, child.name, child.level);
				copy.SetValueText(child.GetValueText());
				list.Add(copy);
			}
			return list;
		}
		/// <summary>
		/// Reads one token per level and recurses on the rest with matchSelf false. matchSelf lets
		/// the first token match this node itself, and in that case only [1] is accepted as a
		/// numeric predicate. Returns null when a step finds nothing.
		/// </summary>
		public PathSegmentNode Select(StringTokenizer tokens, bool matchSelf)
		{
			PathSegmentNode node = null;
			string segment = tokens.NextToken();
			if (segment == ".")
			{
				node = this;
			}
			else if (segment == "..")
			{
				node = this.parent;
			}
			else
			{
				int position = 0;
				int closing = 0;
				string predicate = "";
				if ((position = segment.IndexOf("[")) > -1)
				{
					closing = segment.IndexOf("]", position);
					predicate = ByteArrayUtils.lE(segment, position + 1, closing).Trim();
					segment = ByteArrayUtils.lE(segment, 0, position).Trim();
				}
				if (predicate.Length > 0 && this.firstChild != null)
				{
					if (PathSegmentNode.IsNumber(predicate))
					{
						position = PathSegmentNode.ParseNumber(predicate);
						// The range check counts all children, not only those with the matching
						// name. For children a, b, a, the path a[2] passes the check; the loop
						// decrements on each a and stops at the second one, whose index becomes 2.
						if (position < 1 || position > this.childCount)
						{
							return null;
						}
						if (!matchSelf)
						{
							node = this.firstChild;
							while (node != null)
							{
								if (node.MatchesName(segment))
								{
									position--;
								}
								if (position == 0)
								{
									break;
								}
								node = node.next;
							}
							if (node != null)
							{
								node.index = PathSegmentNode.ParseNumber(predicate);
							}
						}
						else if (position != 1)
						{
							return null;
						}
					}
					else
					{
						if (!predicate.StartsWith("last()"))
						{
							return null;
						}
						// For children a, b, a, the predicate last()-1 sets skip to 1 and walks
						// back from the end: the last a uses up the skip, b is passed over, and
						// the first a is returned with index 3 - 1 = 2. A bare last()- gives skip
						// 0, because an empty string passes IsNumber.
						int skip = 0;
						if ((position = predicate.IndexOf("-")) > -1)
						{
							string str = ByteArrayUtils.sw(predicate, position + 1).Trim();
							if (!PathSegmentNode.IsNumber(str))
							{
								return null;
							}
							skip = PathSegmentNode.ParseNumber(str);
						}
						node = this.lastChild;
						int lastIndex = node.parent.childCount - skip;
						while (node != null)
						{
							if (node.MatchesName(segment))
							{
								if (skip == 0)
								{
									break;
								}
								skip--;
							}
							node = node.previous;
						}
						if (node != null)
						{
							node.index = lastIndex;
						}
					}
				}
				else if (!matchSelf)
				{
					node = this.firstChild;
					while (node != null)
					{
						if (node.MatchesName(segment))
						{
							break;
						}
						node = node.next;
					}
				}
			}
			// This runs after any predicate handling and replaces its result whenever this node's
			// own name matches.
			if (matchSelf && this.MatchesName(segment))
			{
				node = this;
			}
			if (tokens.HasMoreTokens() && node != null)
			{
				return node.Select(tokens, false);
			}
			return node;
		}
		public bool MatchesName(string pattern)
		{
			bool result;
			if (pattern.Length == 0 || pattern == "*")
			{
				result = true;
			}
			else
			{
				result = ByteArrayUtils.sa(this.name, pattern);
			}
			return result;
		}
		private static bool IsNumber(string text)
		{
			int i;
			for (i = 0; i < text.Length; i++)
			{
				if (!char.IsDigit(text[i]))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Assumes the text holds only digits, as checked by IsNumber; "12" is read as 1 * 10 + 2.
		/// </summary>
		private static int ParseNumber(string text)
		{
			int num = 0;
			int num2 = 0;
			while (num2 < text.Length)
			{
				num = num * 10 + (text[num2] - 48);
				num2++;
			}
			int result = num;
			return result;
		}
		public void AppendChild(PathSegmentNode child)
		{
			child.parent = this;
			this.InsertAfter(this.lastChild, child);
		}
		/// <summary>
		/// childCount rises before the child is linked in. An empty list or a null after makes the
		/// child the new first node.
		/// </summary>
		private void InsertAfter(PathSegmentNode after, PathSegmentNode child)
		{
			this.childCount++;
			if (this.firstChild == null || this.lastChild == null || after == null)
			{
				this.InsertFirst(child);
			}
			else
			{
				PathSegmentNode following = after.next;
				after.next = child;
				child.previous = after;
				child.next = following;
				if (following == null)
				{
					this.lastChild = child;
				}
			}
		}
		private void InsertFirst(PathSegmentNode child)
		{
			if (this.firstChild == null)
			{
				this.firstChild = child;
				this.lastChild = child;
				child.next = null;
				child.previous = null;
			}
			else
			{
				child.next = this.firstChild;
				this.firstChild.previous = child;
				this.firstChild = child;
			}
		}
		public string GetValueText()
		{
			string result = this.textBuffer.GetText();
			return result;
		}
		public void SetValueText(string value)
		{
			this.textBuffer.Truncate(0);
			this.textBuffer.Append(value);
		}
		/// <summary>
		/// MemberwiseClone is shallow, so the clone shares textBuffer and the parent, sibling and
		/// child links with this node.
		/// </summary>
		public override object Clone()
		{
			object result = MemberwiseClone();
			return result;
		}
	}
}
