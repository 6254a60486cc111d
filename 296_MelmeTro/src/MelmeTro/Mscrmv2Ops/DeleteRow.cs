/*
 * Deletes an entity as an operation: Info describes its inputs and outputs, and Exec runs the
 * shared setup and then the delete call. GetElementEnd turns the reply into one output item,
 * marking success when a deleteresponse end is seen and failure when the envelope ends without
 * one.
 */
namespace MelmeTro.Mscrmv2Ops
{
	using System;
	using System.Xml.Schema;
	using CertificateValidation;
	public class DeleteRow : Core, MIRORELOperation
	{
		private MIRORELContext context;
		public string Info()
		{
			var step1 = new InfoBuilder();
			step1.Uf("<mirorel:info             desc='Deletes a given entity.'>").Uf(NS).Uf(InCommon).Uf("<input name='id'      desc='Id of the item that is being deleted.' required='true' />").Uf("<input name='entityset'      desc='Id of the item that is being deleted.' required='true' />").Uf(CommonInfoFragments.T).Uf(CommonInfoFragments.N).Uf(CommonInfoFragments.e).Uf(CommonInfoFragments.M).Uf("").Uf("<output name='success'  desc='Whether or not the entity was deleted.' />").Uf("<output name='id'       desc='Id of the deleted entity.' />").Uf("</mirorel:info>");
			string result = step1.HU();
			return result;
		}

		public void Exec(MIRORELContext context)
		{
			// Stored first, because GetElementEnd writes its outputs through this context.
			this.context = context;
			base.SetupCommon(context);
			base.SetupAuthentication(context);
			base.ExecuteDeleteEntity(context);
		}
		protected internal override void GetElementEnd(string xpath, string elementName, string elementValue)
		{
			// Paths are compared lowercased, so Core.XPATH_ENVELOPE must be lowercase to match.
			// The output id echoes the input id, not a value from the reply. Setting sawDelete
			// keeps the later envelope end from pushing a second item.
			if (xpath.ToLower().Equals("/envelope/body/deleteresponse"))
			{
				sawDelete = true;
				this.context.SetOutput(Core.Attribute_AttributeId, this.context.GetInput(Core.Attribute_AttributeId));
				this.context.SetOutput("success", "true");
				this.context.PushItem();
			}
			else if (xpath.ToLower().Equals(Core.XPATH_ENVELOPE) && !sawDelete)
			{
				this.context.SetOutput("success", "false");
				this.context.PushItem();
			}
		}
		private bool sawDelete = false;
	}
}
