/*
 * Keeps a stack of NamespaceContext entries so that namespace declarations and plain attributes
 * can be looked up from the current element outward. One entry is added per start event (kind 1),
 * and the entry at index t() - 1 is handed to dZ after the end event (kind 2). DispatchEvent fills
 * each new entry from the AttributeInfo items in dyc. It then lets every PathMatcher built by
 * ParseNamespaces update and test the entry, and passes the event to HandleEvent unless
 * IsSuppressed blocks it under filterMode. The matchedPath buffer is shared state: it records the
 * first visible match and is reset with q() when the matching element closes.
 */
namespace CertificateValidation
{
	internal class NamespaceProcessor : CanonicalXmlWriter
	{
		/// <summary>
		/// Used by IsSuppressed only when at least one matcher exists. Mode 0 suppresses while
		/// matchedPath.V() is 0, mode 1 suppresses while it is positive, and mode 2 or any other
		/// value suppresses nothing. ResetState sets it back to 0.
		/// </summary>
		private int filterMode;

		/// <summary>
		/// Lookups treat index t() - 1 as the element being handled and lower indexes as its
		/// ancestors, with index 0 the outermost.
		/// </summary>
		private ObjectList contextStack = new ObjectList();

		/// <summary>
		/// PathMatcher objects in the order their expressions appeared; with none, IsSuppressed
		/// never hides anything.
		/// </summary>
		private ObjectList matchers = new ObjectList();

		/// <summary>
		/// Holds the path of the matcher that accepted the current subtree; while its V() is
		/// positive, ApplyMatchers accepts no new match.
		/// </summary>
		private TextBuffer matchedPath = new TextBuffer();

		/// <summary>
		/// A CanonicalizationException thrown by ResetState is caught and ignored, so construction
		/// does not fail on it.
		/// </summary>
		public NamespaceProcessor(object owner, object state) : base(owner, state)
		{
			try
			{
				this.ResetState();
			}
			catch (CanonicalizationException)
			{
			}
		}

		/// <summary>
		/// Replaces any earlier matchers with one PathMatcher per comma-separated part.
		/// ApplyMatchers tests them in this order, so the earliest listed expression wins when
		/// several accept the same node.
		/// </summary>
		public void ParseNamespaces(string expressions)
		{
			StringList parts = new StringList();
			this.SplitIntoList(expressions, ",", parts);
			this.matchers.Clear();
			for (int i = 0; i < parts.fp(); i++)
			{
				PathMatcher matcher = new PathMatcher();
				matcher.ParseExpression(parts.fM(i));
				this.matchers.Add(matcher);
			}
		}

		public void SetMode(int mode)
		{
			this.filterMode = mode;
		}

		/// <summary>
		/// XmlOutputProcessor compares this value with 0 and walks ancestor indexes from it minus
		/// 2.
		/// </summary>
		public int GetPendingOutput()
		{
			int depth = this.contextStack.t();
			return depth;
		}

		/// <summary>
		/// Looks the name up only among the non-xmlns pairs of the current context and returns the
		/// content of scratchBuffer. No lookup runs while contextStack is empty.
		/// </summary>
		public string SetPendingOutput(string name)
		{
			this.scratchBuffer.q();
			if (this.contextStack.t() > 0)
			{
				NamespaceContext context = this.GetOutputSink();
				context.TryFindSecondary(name, this.scratchBuffer);
			}
			return this.scratchBuffer.t();
		}

		/// <summary>
		/// Searches xmlns pairs outward to index 0 and stops at the first context where
		/// TryFindPrimary succeeds, so the nearest declaration wins. With three contexts,
		/// includeCurrent true starts at index 2 and false starts at index 1, the parent.
		/// </summary>
		public string WriteTextSegment(string name, bool includeCurrent)
		{
			this.scratchBuffer.q();
			int start = includeCurrent ? (this.contextStack.t() - 1) : (this.contextStack.t() - 2);
			for (int i = start; i >= 0; i--)
			{
				NamespaceContext context = (NamespaceContext)this.contextStack.vd(i);
				if (context.TryFindPrimary(name, this.scratchBuffer))
				{
					return this.scratchBuffer.t();
				}
			}
			return this.scratchBuffer.t();
		}

		/// <summary>
		/// Same outward search as WriteTextSegment but from a caller-chosen index, so a prefix can
		/// be resolved as it stood at an ancestor.
		/// </summary>
		public string FindNamespaceUriAt(string name, int index)
		{
			this.scratchBuffer.q();
			for (int i = index; i >= 0; i--)
			{
				NamespaceContext context = (NamespaceContext)this.contextStack.vd(i);
				if (context.TryFindPrimary(name, this.scratchBuffer))
				{
					return this.scratchBuffer.t();
				}
			}
			return this.scratchBuffer.t();
		}

		/// <summary>
		/// Collects the xmlns names of every ancestor of the current context, nearest ancestor
		/// first.
		/// </summary>
		public void ApplyAttributes(StringList names)
		{
			for (int i = this.contextStack.t() - 2; i >= 0; i--)
			{
				NamespaceContext context = (NamespaceContext)this.contextStack.vd(i);
				context.CopyPrimaryNames(names);
			}
		}

		/// <summary>
		/// DispatchEvent uses this result as the context it has just added.
		/// </summary>
		public NamespaceContext GetOutputSink()
		{
			if (this.contextStack.t() == 0)
			{
				return null;
			}
			return (NamespaceContext)this.contextStack.q();
		}

		/// <summary>
		/// Returns null only when t() is 0; a non-empty stack passes the index straight to vd.
		/// </summary>
		public NamespaceContext ElementAt(int index)
		{
			if (this.contextStack.t() == 0)
			{
				return null;
			}
			return (NamespaceContext)this.contextStack.vd(index);
		}

		public override void ResetState()
		{
			base.ResetState();
			this.filterMode = 0;
		}

		/// <summary>
		/// Builds parallel lists from dyc: each qualified name is the prefix, then a colon when
		/// qualifiedName.V() is positive after the prefix is copied in, then the local name. The
		/// value goes at the same index.
		/// </summary>
		private void ReadAttributes(StringList names, StringList values)
		{
			int count = this.dyc.t();
			for (int i = 0; i < count; i++)
			{
				TextBuffer qualifiedName = new TextBuffer();
				AttributeInfo attribute = (AttributeInfo)this.dyc.vd(i);
				string prefix = attribute.ri();
				string localName = attribute.rT();
				string value = attribute.re();
				qualifiedName.fT(prefix);
				if (qualifiedName.V() > 0)
				{
					qualifiedName.fM(":");
				}
				qualifiedName.fM(localName);
				names.fs(qualifiedName.t());
				values.fs(value);
			}
		}

		/// <summary>
		/// Names in which ContainsText finds "xmlns" become primary pairs and the rest secondary
		/// pairs. This keeps declaration lookups (TryFindPrimary) apart from attribute lookups
		/// (TryFindSecondary).
		/// </summary>
		private void PopulateContext(NamespaceContext context, string name)
		{
			StringList names = new StringList();
			StringList values = new StringList();
			context.SetCurrentText(name);
			this.ReadAttributes(names, values);
			for (int i = 0; i < names.fp(); i++)
			{
				string attributeName = names.fM(i);
				string attributeValue = values.fM(i);
				if (this.ContainsText(attributeName, "xmlns"))
				{
					context.AddPrimaryPair(attributeName, attributeValue);
				}
				else
				{
					context.AddSecondaryPair(attributeName, attributeValue);
				}
			}
		}

		/// <summary>
		/// Every matcher first receives the parent (index t() - 2, or null when t() is below 2) and
		/// the new context, even inside an already matched subtree. Only when no match is recorded
		/// does the first matcher reporting the node visible store its path and return true, which
		/// marks the context active.
		/// </summary>
		private bool ApplyMatchers(NamespaceContext context)
		{
			for (int i = 0; i < this.matchers.t(); i++)
			{
				NamespaceContext parent = (this.contextStack.t() < 2) ? null : ((NamespaceContext)this.contextStack.vd(this.contextStack.t() - 2));
				PathMatcher matcher = (PathMatcher)this.matchers.vd(i);
				matcher.UpdateNodeStates(parent, context);
			}
			if (this.matchedPath.V() > 0)
			{
				return false;
			}
			for (int i = 0; i < this.matchers.t(); i++)
			{
				PathMatcher matcher = (PathMatcher)this.matchers.vd(i);
				if (matcher.IsNodeVisible(context))
				{
					this.matchedPath.fT(matcher.GetCurrentPath());
					return true;
				}
			}
			return false;
		}

		private bool IsSuppressed()
		{
			if (this.matchers.t() > 0)
			{
				switch (this.filterMode)
				{
				case 0:
					return this.matchedPath.V() == 0;
				case 1:
					return this.matchedPath.V() > 0;
				case 2:
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// For kind 1, the context is added and matched before filtering, so a matching start tag
		/// is judged as inside its own match. For kind 2, filtering happens before matchedPath is
		/// reset, so the matching end tag is still inside it; the context is removed last.
		/// </summary>
		protected internal override void DispatchEvent(int kind, string text, string type, string name, string endName)
		{
			if (kind == 1)
			{
				NamespaceContext created = new NamespaceContext();
				this.contextStack.Add(created);
				NamespaceContext context = this.GetOutputSink();
				this.PopulateContext(context, name);
				if (this.ApplyMatchers(context))
				{
					context.SetActive(true);
				}
				if (!this.IsSuppressed())
				{
					this.HandleEvent(kind, text, type, name, endName);
				}
			}
			else if (kind == 2)
			{
				if (!this.IsSuppressed())
				{
					this.HandleEvent(kind, text, type, name, endName);
				}
				NamespaceContext context = this.GetOutputSink();
				// Only the element whose start made the match is active, so nested elements
				// closing inside the match leave matchedPath as it is.
				if (context.IsActive())
				{
					this.matchedPath.q();
				}
				this.contextStack.dZ(this.contextStack.t() - 1);
			}
			else
			{
				if (!this.IsSuppressed())
				{
					this.HandleEvent(kind, text, type, name, endName);
				}
			}
		}
	}
}
