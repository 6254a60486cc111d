/*
 * Wraps one named operation from a script file as an RSBOperation and IFeedWriter. The constructor
 * parses the script, finds the operation with the matching name, and replaces the last
 * dot-separated segment of its type name with the operation name; it throws RSBException when no
 * operation matches. PrepareContext must run before Run. It captures the entry, output, writer and
 * input from the caller's context, builds a child context from the caller's values, and invokes
 * the operation in that child context. Run loads the given record into the captured entry and
 * passes it to the captured writer.
 */
using MelmeTro;
using System;

namespace CertStore
{
	internal sealed class ScriptOperation : RSBOperation, IFeedWriter
	{
		private IFeedWriter writer = null;
		private RequestContext context = null;
		private ItemElement output = null;
		private ItemElement input = null;
		private ItemElement entry = null;
		private ResourceReference operation = null;
		public ScriptOperation()
		{
		}
		public ScriptOperation(string scriptFile, string operationName)
		{
			Bk script = new Bk(scriptFile);
			script.aqe = false;
			script.GI();
			if (script.aqb is WN)
			{
				for (int index = 0; index < script.aqb.amm.GI(); index++)
				{
					ResourceReference candidate = (ResourceReference)script.aqb.amm.Gk(index);
					if (candidate.amk.Equals(operationName))
					{
						ResourceTypeInfo info = candidate.GA();
						string typeName = info.arr;
						// A type name "Pkg.Scripts.Old" with operation "List" becomes
						// "Pkg.Scripts.List". A name without a dot, such as "Old", becomes
						// "Old.List".
						int dot = typeName.LastIndexOf('.');
						if (dot != -1)
						{
							typeName = StringUtil.s(typeName, 0, dot);
						}
						info.arr = typeName + "." + candidate.amk;
						this.operation = candidate;
						break;
					}
				}
			}
			if (this.operation == null)
			{
				throw new MelmeTro.RSBException("rsb:script_operation_not_found", string.Concat(new string[]
				{
					"Operation '",
					operationName,
					"' could not be found in ",
					scriptFile,
					"."
				}));
			}
		}
		public void Exec(MelmeTro.RSBContext rsbContext)
		{
			if (this.operation == null)
			{
				return;
			}
			throw new MelmeTro.RSBException("rsb:script_operation_execution", "Unable to execute a script based operation. Please report this to support@feedhost.example.");
		}
		public void PrepareContext(RequestContext context, bool flag)
		{
			this.entry = context.HW();
			this.output = context.HN();
			this.writer = context.Hc();
			this.input = context.HP();
			this.context = context;
			RequestContext child = this.context.W(this, null, null);
			child.asl = this.context.asl;
			child.aso.Gr(RequestContext.P, this.context.aso.GB(RequestContext.P));
			int index = 0;
			// child.asl now is this.context.asl, so the loop bound and the names it reads come
			// from one list.
			while (index < child.asl.ahd.GI())
			{
				string name = (string)this.context.asl.ahd.Gx(index);
				child.aso.Gr(name, this.context.aso.GB(name));
				index++;
			}
			if (this.operation.amk != null)
			{
				child.asl.G = this.operation.amk;
			}
			child.ass = this.context.ass;
			child.asy.GB(this.context.asy.HG());
			ItemElement stdout = child.Gu(RequestContext.H);
			stdout.GG(this.output);
			this.operation.O(child);
		}
		public void Run(RequestContext context, ItemElement record)
		{
			this.entry.GH(null);
			this.entry.Gc(record, false);
			this.writer.O(this.context, this.entry);
		}
		/// <summary>
		/// Returns an empty string when no operation is set, which happens only with the
		/// parameterless constructor, because the other constructor throws.
		/// </summary>
		public string Info()
		{
			string result;
			if (this.operation == null)
			{
				result = "";
			}
			else
			{
				result = this.operation.GA().HP();
			}
			return result;
		}
	}
}
