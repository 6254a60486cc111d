/*
 * Chains canonicalizing processors. Each HasPrefixText call appends an XmlOutputProcessor
 * configured with a transform kind and namespace expressions, with its list position as node
 * depth. Input reaches only the first processor, through StartInput or Execute. ForwardOutput and
 * FlushProcessor take a processor index and address the processor after it, while text from the
 * last index is appended to output, which GetOutputSink returns. DumpState writes each processor's
 * pending input and the final output to the base output sink when one exists.
 */
namespace CertificateValidation
{
	internal sealed class TransformPipeline : XmlWriterBase, IXmlTransform
	{
		protected internal ObjectList processors = new ObjectList();

		protected internal TextBuffer output = new TextBuffer();

		internal TransformPipeline()
		{
			this.ResetState();
		}

		public int ProcessorCount()
		{
			int count = this.processors.t();
			return count;
		}

		/// <summary>
		/// Adds a processor that shares this pipeline as indenter and the base output sink. SetKind
		/// runs last: it sets deferred file writing to whether the kind is exclusive, and the check
		/// after it forces deferred writes on whenever the processor has an output sink. An unknown
		/// transform name throws from GetTransformKind after the processor has already been added.
		/// </summary>
		public void HasPrefixText(string transform, string expressions)
		{
			XmlOutputProcessor created = new XmlOutputProcessor(this, new object());
			this.processors.Add(created);
			XmlOutputProcessor processor = (XmlOutputProcessor)this.processors.vd(this.processors.t() - 1);
			processor.SetIndenter(this);
			processor.SetOutputSink(base.GetOutputSink());
			processor.SetNodeDepth(this.processors.t() - 1);
			processor.SetRecordOutput(false);
			processor.SetNamespaces(expressions);
			processor.SetKind(this.GetTransformKind(transform));
			if (((XmlWriterBase)processor).GetOutputSink() != null)
			{
				processor.SetDeferFileWrite(true);
			}
		}

		/// <summary>
		/// Without processors the text is not used, but the dump still runs when last is true.
		/// </summary>
		public void StartInput(string text, bool last)
		{
			if (this.processors.t() > 0)
			{
				NamespaceProcessor first = (NamespaceProcessor)this.processors.vd(0);
				((CanonicalXmlWriter)first).WriteTextSegment(text, last);
			}
			if (last)
			{
				this.DumpState();
			}
		}

		/// <summary>
		/// output gets q() before the run; the default path and ProcessPendingInput apply to the
		/// first processor only.
		/// </summary>
		public void Execute(string path)
		{
			this.output.q();
			if (this.processors.t() > 0)
			{
				NamespaceProcessor first = (NamespaceProcessor)this.processors.vd(0);
				first.SetDefaultPath(path);
				first.ProcessPendingInput();
			}
			this.DumpState();
		}

		public string GetOutputSink()
		{
			string result = this.output.t();
			return result;
		}

		/// <summary>
		/// index is the sender's position: with three processors, indexes 0 and 1 feed processors 1
		/// and 2, and index 2 appends to output.
		/// </summary>
		public void ForwardOutput(int index, string text)
		{
			if (index < this.ProcessorCount() - 1)
			{
				NamespaceProcessor next = (NamespaceProcessor)this.processors.vd(index + 1);
				((CanonicalXmlWriter)next).WriteTextSegment(text, false);
			}
			else
			{
				this.output.fM(text);
			}
		}

		/// <summary>
		/// Sends an empty segment with the last flag set, as StartInput does for a final chunk; the
		/// last processor has no successor, so nothing happens for it.
		/// </summary>
		public void FlushProcessor(int index)
		{
			if (index < this.ProcessorCount() - 1)
			{
				NamespaceProcessor next = (NamespaceProcessor)this.processors.vd(index + 1);
				((CanonicalXmlWriter)next).WriteTextSegment("", true);
			}
		}

		/// <summary>
		/// Maps the six canonicalization names to kinds. Inclusive C14N is 0 and 1, exclusive is 2
		/// and 3, and C14N 1.1 is 4 and 5, with the odd kind of each pair being the comments
		/// variant. XmlOutputProcessor treats 2 and 3 as exclusive and writes comments for 1, 3 and
		/// 5. Any other name throws CanonicalizationException 602 with the name in the message.
		/// </summary>
		private int GetTransformKind(string transform)
		{
			int kind = -1;
			TextBuffer name = new TextBuffer();
			name.fT(transform);
			if (name.fN(XmlWriterBase.ExcC14NName))
			{
				kind = 2;
			}
			else if (name.fN(XmlWriterBase.ExcC14NCommentsName))
			{
				kind = 3;
			}
			else if (name.fN(XmlWriterBase.C14NName))
			{
				kind = 0;
			}
			else if (name.fN(XmlWriterBase.C14NCommentsName))
			{
				kind = 1;
			}
			else if (name.fN(XmlWriterBase.C14N11Name))
			{
				kind = 4;
			}
			else if (name.fN(XmlWriterBase.C14N11CommentsName))
			{
				kind = 5;
			}
			else
			{
				TextBuffer message = new TextBuffer();
				message.fT("The transform method '{0}' is not supported.");
				message.dv("{0}", transform);
				throw new CanonicalizationException(602, message.t());
			}
			return kind;
		}

		/// <summary>
		/// Writes nothing unless the base writer has an output sink.
		/// </summary>
		protected internal void DumpState()
		{
			if (base.GetOutputSink() != null)
			{
				this.WriteToSink(this.FormatInt("The pipe contains {0} xml processors.", this.processors.t()));
				for (int i = 0; i < this.processors.t(); i++)
				{
					NamespaceProcessor processor = (NamespaceProcessor)this.processors.vd(i);
					this.WriteToSink(this.FormatInt("\r\nInput for processor {0}:", i));
					this.WriteToSink(((CanonicalXmlWriter)processor).GetPendingOutput());
					((CanonicalXmlWriter)processor).SetPendingOutput(Constants.dhl);
				}
				this.WriteToSink("\r\nOutput for the last processor:");
				this.WriteToSink(this.output.t());
			}
		}
	}
}
