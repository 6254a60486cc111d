/*
 * Changes an entity's state by sending statecode and statuscode through mscrmv2SetState. Both
 * inputs are required. When needed, dynamicscrmadoGetTableColumns runs first and FireItem saves
 * the Values text of the statecode and statuscode columns. Core's display/commit converters then
 * rewrite the inputs, and the status conversion receives the chosen state value. The metadata call
 * must come before the conversions, because they read the fields that FireItem fills.
 */
using System;
using System.Runtime;
using MelmeTro;
using MelmeTro.DynamicscrmadoOps;

using CertificateValidation;


namespace MelmeTro.DynamicscrmadoOps
{
	public class SetState : MelmeTro.DynamicscrmadoOps.Core, RSBOperation, RSBCallback
	{
		private string val1Final = "";
		private string stateCodeValues = "";
		private string val2Final = "";
		private string statusCodeValues = "";

		public void Exec(RSBContext ctx)
		{
			CommonSetup(ctx, false);

			string tablename = ctx.GetInput("table");
			val1Final = ctx.GetInput("statecode");
			val2Final = ctx.GetInput("statuscode");

			// Either input failing the check stops the operation before any CRM call is made.
			if (StringHelper.Hc(val1Final) == true || StringHelper.Hc(val2Final) == true)
			{
				throw new ConnectorException("Both the StateCode and StatusCode are required to update the object's state.");
			}

			// The column metadata is fetched only under V4, or when either input fails the
			// StringHelper.UN check. Otherwise the Values fields stay "".
			if (_useCRMV4 || StringHelper.UN(val1Final) == false || StringHelper.UN(val2Final) == false)
			{
				ctx.Call("dynamicscrmadoGetTableColumns?query:table=" + tablename, _input, this);
			}

			string finalStateValue = val1Final;
			// Under V4, an input that passes UN is kept as the state value for the status
			// conversion, and the display form is sent as statecode. An input that fails UN is
			// sent unchanged, and its commit value is used for the status.
			if (_useCRMV4)
			{
				if (StringHelper.UN(val1Final))
				{
					finalStateValue = val1Final;
					val1Final = GetPropertyDisplayValue("state", val1Final, stateCodeValues);
				}
				else
				{
					finalStateValue = GetPropertyCommitValue("StateCode", "state", val1Final, stateCodeValues, null);
				}
			}
			else
			{
				// Outside V4, an input that fails UN is replaced by its commit value, which is
				// both sent and used for the status conversion.
				if (StringHelper.UN(val1Final) == false)
				{
					val1Final = GetPropertyCommitValue("StateCode", "state", val1Final, stateCodeValues, null);
					finalStateValue = val1Final;
				}
			}

			if (StringHelper.UN(val2Final) == false)
			{
				// finalStateValue is passed in so the status lookup uses the state chosen above.
				val2Final = GetPropertyCommitValue("StatusCode", "status", val2Final, statusCodeValues, finalStateValue);
			}

			_input.SetAttr("statecode", val1Final);
			_input.SetAttr("statuscode", val2Final);
			_input.SetAttr("entityset", GetTableName(tablename));
			// No callback is given, so nothing from this call is collected.
			ctx.Call("mscrmv2SetState", _input);
		}

		public void FireItem(RSBItem item)
		{
			// Only rows for statecode and statuscode are kept; the comparison ignores case and
			// every other column is ignored.
			if (item.GetAttr("internalcolumnname").ToLower().Equals("statecode"))
			{
				stateCodeValues = item.GetAttr("Values");
			}
			else if (item.GetAttr("internalcolumnname").ToLower().Equals("statuscode"))
			{
				statusCodeValues = item.GetAttr("Values");
			}
		}
		public string Info()
		{
			InfoBuilder info = new InfoBuilder();
			info.Uf("<rsb:info title='SetState'  description='Set state of entity.'>");
			info.Uf("<input name='Table'         desc='The name of the table.' required='true' />");
			info.Uf("<input name='Id'            desc='Name of the item being passed in.' required='true' />");
			info.Uf("<input name='StateCode'     desc='StateCode.' />");
			info.Uf("<input name='StatusCode'    desc='StatusCode.'/>");
			info.Uf("<output name='Success'      desc='This field is true if the object was created, false otherwise.'/>");
			info.Uf("</rsb:info>");
			string ret = info.HU();

			return ret;
		}
	}
}
