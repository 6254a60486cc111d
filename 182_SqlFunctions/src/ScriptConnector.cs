/*
 * Wraps one operation block loaded from a connector script, exposing its descriptor XML through
 * GetOutput and passing items on to a stored writer.
 */
using System;

namespace SqlFunctions
{
	internal sealed class ScriptConnector : IReportOperation, IFeedWriter
	{
		private IFeedWriter writer = null;
		private RequestContext context = null;
		private DataItem item = null;
		private ScriptBlock block = null;

		public ScriptConnector()
		{

		}

		/// <summary>
		/// Takes the first child whose OperationName matches and renames its descriptor: "a.b.c"
		/// with operation "run" becomes "a.b.run". No match, or a root that is not a
		/// ConnectorBlock, throws ScriptException.
		/// </summary>
		public ScriptConnector(string scriptPath, string operationName)
		{
			ScriptBuilder builder = new ScriptBuilder(scriptPath);
			builder.WrapDocument = false;
			builder.CheckScriptFile();

			if (builder.RootBlock is ConnectorBlock)
			{
				for (int index = 0; index < builder.RootBlock.Children.ItemCount(); index++)
				{
					ScriptBlock operation = (ScriptBlock)builder.RootBlock.Children.ItemAt(index);

					if (operation.OperationName.Equals(operationName))
					{
						OperationDescriptor info = operation.GetInfo();
						string name = info.OperationName;
						int dot = name.LastIndexOf('.');

						if (dot != -1)
						{
							name = StringUtil.H(name, 0, dot);
						}

						info.OperationName = name + "." + operation.OperationName;
						block = operation;
						break;
					}
				}
			}

			if (block == null)
			{
				throw new ScriptException("rsb:script_operation_not_found", "Operation '" + operationName + "' could not be found in " + scriptPath + ".");
			}
		}

		public void Execute(CommandRequest request)
		{
			// With no block this returns quietly; with a block it raises a ScriptException instead
			// of running it.
			if (block == null)
			{
				return;
			}

			throw new ScriptException("rsb:script_operation_execution", "Unable to execute a script based operation. Please report this to support@melmetro.com.");
		}


		public void InvokeOperation(RequestContext context, DataItem item)
		{
			// The stored item's selection is cleared before copying, and the stored context, not
			// the argument, is passed on.
			this.item.SelectAttributes(null);
			this.item.CopyFrom(item, false);
			this.writer.InvokeOperation(this.context, this.item);
		}

		public string GetOutput()
		{
			string output;

			// The parameterless constructor leaves block null, so the output is empty.
			if (block == null)
			{
				output = "";
			}
			else
			{
				output = block.GetInfo().BuildInfoXml();
			}
			return output;
		}
	}
}
