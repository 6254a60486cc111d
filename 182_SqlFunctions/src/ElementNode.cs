/*
 * Builds and queries a tree of markup elements: each node links to its parent, and its children
 * form a doubly linked sibling list bounded by firstChild and lastChild, with a running
 * childCount. AppendChild, InsertAfter and InsertFirst link nodes in. RemoveChild unlinks them, or
 * records in DetachedNodes a node that names this parent but is not in its list, so later inserts
 * skip it. SelectNodes reads one step from a NodeSelector, resolves prefixes with LookupNamespace
 * up the parent chain, filters with IsNameMatch and HasAttribute, and can recurse into the chosen
 * node.
 */
using System;

namespace SqlFunctions
{
	internal sealed class ElementNode:CloneableBase
	{
		/// <summary>
		/// parent is the only upward link; GetXPath and LookupNamespace climb it until they reach
		/// null.
		/// </summary>
		private ElementNode parent = null;
		/// <summary>
		/// previousSibling and nextSibling chain the parent's children in order; the child with no
		/// previous is firstChild and the one with no next is lastChild.
		/// </summary>
		private ElementNode previousSibling = null;
		private ElementNode nextSibling = null;
		private ElementNode firstChild = null;
		private ElementNode lastChild = null;
		internal ObjectList NamespaceDeclarations;
		internal ObjectList Attributes;
		/// <summary>
		/// Holds nodes that RemoveChild could not find in the sibling list although their parent
		/// was this node; InsertAfter skips any node found here.
		/// </summary>
		internal ObjectList DetachedNodes = new ObjectList();
		internal TextBuilder Content = new TextBuilder(16);
		internal System.Object UserData = null;
		internal int LineNumber = 0;
		internal int CharOffset = 0;
		internal int LinePosition = 0;
		internal int OrdinalIndex = 0;
		internal int NodeIndex = 0;
		internal MarkupParser Owner = null;
		
		/// <summary>
		/// Counts linked children: InsertAfter increments it, RemoveChild decrements it, and the
		/// numeric predicate in SelectNodes uses it as the upper bound.
		/// </summary>
		private int childCount = 0;
		/// <summary>
		/// True when this node's constructor built nodeName itself, false when the caller supplied
		/// the RoutePattern.
		/// </summary>
		private bool ownsName = false;
		private RoutePattern nodeName;
		
		/// <summary>
		/// Creates an unattached node with empty declaration and attribute lists and a fresh
		/// RoutePattern.
		/// </summary>
		public ElementNode()
		{
			NamespaceDeclarations = new ObjectList();
			Attributes = new ObjectList();
			nodeName = new RoutePattern();
			ownsName = true;
		}
		
		public ElementNode(ElementNode parent, System.String prefix, System.String localName, System.String namespaceUri, System.String qualifiedName, ObjectList attributes, ObjectList namespaces, int lineNumber, int linePosition, MarkupParser owner, int nodeIndex)
		{
			this.parent = parent;
			nodeName = new RoutePattern(namespaceUri, qualifiedName, prefix, localName);
			ownsName = true;
			Attributes = attributes;
			NamespaceDeclarations = namespaces;
			LineNumber = lineNumber;
			LinePosition = linePosition;
			Owner = owner;
			NodeIndex = nodeIndex;
		}
		
		/// <summary>
		/// Uses the given RoutePattern as is, so unlike the string constructor no name object is
		/// created here.
		/// </summary>
		internal ElementNode(ElementNode parent, RoutePattern name, ObjectList attributes, ObjectList namespaces, int lineNumber, int linePosition, MarkupParser owner, int nodeIndex)
		{
			this.parent = parent;
			nodeName = name;
			ownsName = false;
			Attributes = attributes;
			NamespaceDeclarations = namespaces;
			LineNumber = lineNumber;
			LinePosition = linePosition;
			NodeIndex = nodeIndex;
			Owner = owner;
		}
		
		public  bool ContainsChild(ElementNode node)
		{
			// Only direct children are walked, not deeper descendants.
			ElementNode child = this.firstChild;
			
			while (child != null)
			{
				if (node == child)
					return true;
				child = child.nextSibling;
			}
			return false;
		}

		public System.String GetLocalName()
		{
			System.String result = nodeName.Target;
            return result;
		}
		
		public System.String GetPrefix()
		{
			System.String result = nodeName.BasePath;
			return result;
		}
		
		public System.String GetNamespace()
		{
			System.String result = nodeName.Name;
			return result;
		}

		
		
		public System.String GetXPath()
		{
			// Builds the path recursively from the root down using local names only, so a root a
			// with child b gives "/a/b"; siblings with the same local name yield the same path.
			System.String path = "";
			if (this.parent != null)
				path = this.parent.GetXPath();
            return path + "/" + this.GetLocalName();
		}

		public ElementNode GetParent()
		{
			ElementNode result = this.parent;
			return result;
		}
		
		public void SetParent(ElementNode parent)
		{
			this.parent = parent;
		}
		
		public int GetChildCount()
		{
			int result = this.childCount;
			return result;
		}
		
		public ObjectList GetChildren()
		{
			// A new list is built on each call, in sibling order from firstChild.
			ObjectList children = new ObjectList(this.childCount);
			ElementNode child = this.firstChild;
			
			while (child != null)
			{
				children.Add(child);
				child = child.nextSibling;
			}
			
			return children;
		}

        //LookupNamespace resolves a qname prefix to its
        //corresponding name space URI.
        public System.String LookupNamespace(System.String prefix)
        {
            int i;
            NamespaceDeclaration3 declaration;
            // Checks this node's own declarations first, comparing the prefix with either the
            // declared prefix or the declared URI, and returns the URI of the first hit.
            for (i = 0; i < NamespaceDeclarations.ItemCount(); i++)
            {
                declaration = (NamespaceDeclaration3) NamespaceDeclarations.GetItem(i);
                if (declaration.GetPrefix().Equals(prefix) || declaration.GetValue().Equals(prefix))
                    return declaration.GetValue();
            }
            // Falls back to ancestors, so the nearest declaration wins; the root returns an empty
            // string when nothing matches, which SelectNodes treats as failure.
            return this.parent != null ? this.parent.LookupNamespace(prefix) : "";
        }

        public ElementNode SelectNodes(NodeSelector selector, bool matchSelf)
        {
            ElementNode result = null;
            // "." selects this node and ".." its parent; any other step text is parsed below.
            System.String name = selector.Jv();

            if (name.Equals("."))
                result = this;
            else if (name.Equals(".."))
                result = this.parent;
            else
            {
                int i = 0;
                int j = 0;
                System.String predicate = "";
                // i and j hold the positions of '[' and the next ']', which are passed to
                // StringUtil.H to separate the predicate from the name before either is matched.
                if ((i = name.IndexOf("[")) > - 1)
                {
                    j = name.IndexOf("]", i);
                    predicate = StringUtil.H(name, i + 1, j).Trim();
                    name = StringUtil.H(name, 0, i).Trim();
                }
                // A prefixed name is rewritten as the resolved URI, given a trailing '/', followed
                // by what StringUtil.JY yields from just past the colon; that combined string is
                // what IsNameMatch compares.
                if ((i = name.IndexOf((System.Char) ':')) != -1)
                {
                    System.String prefixUri = this.LookupNamespace(StringUtil.H(name, 0, i).Trim());
                    if (prefixUri.Length == 0)
                        return null;
                    if (!prefixUri.EndsWith("/"))
                        prefixUri += "/";
                    name = prefixUri + StringUtil.JY(name, i + 1).Trim();
                }
                // With matchSelf this node itself must match the name; an empty name skips the
                // check.
                if ((name.Length > 0) && matchSelf && (!this.IsNameMatch(name)))
                    return null;
                // A predicate is applied only when this node has children; on a childless node it
                // is ignored and, without matchSelf, the scan below finds nothing. A predicate of
                // no known form returns null.
                if ((predicate.Length > 0) && this.firstChild != null)
                {
                    if (IsNumeric(predicate))
                    {
                        // Numeric predicates are one-based and counted among same-name children:
                        // for children a, b, a and step "a[2]", i goes 2, then 1 at the first a,
                        // stays at b, and hits 0 at the second a, which is returned. A value above
                        // childCount is rejected early, and too few matches leave result null.
                        i = ParseNumber(predicate);
                        if (i < 1 || i > this.childCount)
                            return null;
                        // When matching itself, only position 1 is accepted.
                        if (!matchSelf)
                        {
                            result = this.firstChild;
                            while (result != null)
                            {
                                if (result.IsNameMatch(name))
                                    i--;
                                if (i == 0)
                                    break;
                                result = result.nextSibling;
                            }
                        }
                        else if (i != 1)
                            return null;
                    }
                    else if (predicate.StartsWith("@"))
                    {
                        System.String attributeName = "", attributeValue = "";
                        j = 0;
                        // For "@id='x'" the '=' is at 3, so i becomes 4; the last character is a
                        // quote, so i steps to 5 and j back to 5, and the value comes from
                        // StringUtil.H(predicate, 5, 6).
                        if ((i = predicate.IndexOf("=", 1)) > 1)
                        {
                            attributeName = StringUtil.H(predicate, 1, i).Trim();
                            i++;

                            j = predicate.Length - 1;
                            System.Char quote = predicate[j];
                            if ((quote == '\"') || (quote == '\''))
                            {
                                while (predicate[i] == quote)
                                    i++;
                                while (predicate[j] == quote)
                                    j--;
                            }
                            attributeValue = StringUtil.H(predicate, i, j + 1).Trim();
                        }
                        else
                            attributeName = StringUtil.JY(predicate, 1).Trim();
                        // Picks the first child that passes both the name and the attribute test;
                        // with matchSelf only this node is tested.
                        if (!matchSelf)
                        {
                            result = this.firstChild;
                            while (result != null)
                            {
                                if (result.IsNameMatch(name) && result.HasAttribute(attributeName, attributeValue))
                                    break;
                                result = result.nextSibling;
                            }
                        }
                        else if (!this.HasAttribute(attributeName, attributeValue))
                            return null;
                    }
                    else if (predicate.StartsWith("last()"))
                    {
                        int offset = 0;
                        // The offset counts back from the last match: for three a children,
                        // "a[last()-1]" skips the last a and returns the middle one. Any '-' in
                        // the predicate starts the offset, and an empty offset text passes
                        // IsNumeric and counts as 0.
                        if ((i = predicate.IndexOf("-")) > - 1)
                        {
                            System.String offsetText = StringUtil.JY(predicate, i + 1).Trim();
                            if (IsNumeric(offsetText))
                                offset = ParseNumber(offsetText);
                            else
                                return null;
                        }
                        result = this.lastChild;
                        while (result != null)
                        {
                            if (result.IsNameMatch(name))
                            {
                                if (offset == 0)
                                    break;
                                else
                                    offset--;
                            }
                            result = result.previousSibling;
                        }
                    }
                    else
                        return null;
                }
                else if (!matchSelf)
                {
                    // With no predicate the first child whose name matches is chosen.
                    result = this.firstChild;
                    while (result != null)
                    {
                        if (result.IsNameMatch(name))
                            break;
                        result = result.nextSibling;
                    }
                }
            }

            // Once no earlier check has returned null, matchSelf makes this node the result,
            // including for "." and "..".
            if (matchSelf)
                result = this;
            // When selector.JX() is true and a node was found, the search recurses from that node
            // with matchSelf off, so the next call looks among its children.
            if (selector.JX() && result != null)
                return result.SelectNodes(selector, false);
            else
                return result;
        }

		public  bool IsNameMatch(System.String name)
		{
			// Empty and "*" match every node; anything else goes to the RoutePattern.
			if ((name.Length == 0) || name.Equals("*"))
				return true;
			else
                return nodeName.Matches(name);
		}
		
		private static bool IsNumeric(System.String text)
		{
			int i;
			// An empty string passes as numeric.
			for (i = 0; i < text.Length; i++)
				if (!System.Char.IsDigit((System.Char) text[i]))
					return false;
			return true;
		}
		
		private static int ParseNumber(System.String text)
		{
			int i = 0;
			int j = 0;
			
			// Accumulates decimal digits left to right, so "42" gives 4 and then 42; callers check
			// IsNumeric first.
			for (; j < text.Length; j++)
				i = i * 10 + (text[j] - '0');
			return i;
		}
		
		public bool HasAttribute(System.String name, System.String value)
		{
			int i;
			System.String namespaceURI = "";
			QualifiedAttribute attribute;
			
			// A name like "x:id" is split at the colon, and the first part is compared with each
			// attribute's Prefix, not its NamespaceUri.
			if ((i = name.IndexOf((System.Char) ':')) >= 0)
			{
				namespaceURI = StringUtil.H(name, 0, i);
				name = StringUtil.JY(name, i + 1);
			}
			
			for (i = 0; i < Attributes.ItemCount(); i++)
			{
				attribute = (QualifiedAttribute) Attributes.ItemAt(i);
				if ((namespaceURI.Length > 0) && (!attribute.GetPrefix().Equals(namespaceURI)))
				{
					continue;
				}
                // Both local name and value must match exactly; the first attribute that does ends
                // the scan.
                if (attribute.GetLocalName().Equals(name) && attribute.GetValue().Equals(value))
					return true;
			}
			return false;
		}
		
		public void AppendChild(ElementNode child)
		{
			// parent is set before linking, so it is assigned even when InsertAfter skips the node
			// because it is listed in DetachedNodes.
			child.parent = this;
			this.InsertAfter(this.lastChild, child);
		}
		
		private  void  InsertAfter(ElementNode after, ElementNode node)
		{
			ElementNode next;
			if (DetachedNodes.IndexOf(node) != - 1)
				return;
			this.childCount++;
			// A null after, or an empty list, sends the node to the front through InsertFirst;
			// otherwise it is spliced in after after and becomes lastChild when nothing followed.
			if (this.firstChild == null || this.lastChild == null || after == null)
				//  We are empty, so set this first one to both beginning and end
				this.InsertFirst(node);
			else
			{
				next = after.nextSibling;
				after.nextSibling = node;
				node.previousSibling = after;
				node.nextSibling = next;
				if (next == null)
					this.lastChild = node;
			}
		}
		
		private  void  InsertFirst(ElementNode node)
		{
			// On an empty list the node becomes both first and last with cleared links; otherwise
			// it is put ahead of the current first child.
			ElementNode prev = this.firstChild;
			if (prev == null)
			{
				this.firstChild = this.lastChild = node;
				node.nextSibling = null;
				node.previousSibling = null;
			}
			else
			{
				node.nextSibling = this.firstChild;
				this.firstChild.previousSibling = node;
				this.firstChild = node;
			}
		}
		
		public void RemoveChild(ElementNode child)
		{
			ElementNode previous;
			ElementNode next;
			
			// Nodes belonging to another parent are ignored; a node naming this parent but missing
			// from the list is recorded in DetachedNodes instead.
			if (child.parent != this)
				return;
			
			if (!this.ContainsChild(child))
			{
				DetachedNodes.Add(child);
				return ;
			}
			
			// Unlinking patches the neighbours, or firstChild and lastChild when the child sat at
			// an end.
			this.childCount--;
			
			previous = child.previousSibling;
			next = child.nextSibling;
			
			if (previous == null)
				this.firstChild = next;
			else
				previous.nextSibling = next;
			
			if (next == null)
				this.lastChild = previous;
			else
				next.previousSibling = previous;
		}
		
		public System.String GetContent()
		{
			System.String text = Content.ToString();
			return text;
		}
		
		public override System.Object Clone()
		{
			// MemberwiseClone makes a shallow copy: the clone shares the attribute and declaration
			// lists, Content, the name and the parent and sibling links.
			System.Object copy = this.MemberwiseClone();
			return copy;
		}
	}
}
