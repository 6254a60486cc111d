/*
 * Updates one CRM entity. Exec keeps the context and runs the base-class steps SetupCommon,
 * SetupAuthentication and ExecuteUpdateEntity in that order. Outputs come from the GetElementEnd
 * override, which reacts to response element ends. _updated connects its two branches, so an
 * envelope that closes without an update response reports success=false.
 */
using System;
using MelmeTro.Mscrmv2;
using MelmeTro;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops
{
    public class UpdateRow : Core, RSBOperation
    {
        /// <summary>
        /// Kept because GetElementEnd receives no context, so it must be set before
        /// ExecuteUpdateEntity runs.
        /// </summary>
        private RSBContext _context = null;


        /// <summary>
        /// Set when the update response element ends, so the envelope end can tell success from
        /// failure.
        /// </summary>
        private bool _updated = false;

        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            info.Uf("<rsb:info                    desc='Updates a given entity in MSCRM.'>");
            info.Uf(Core.NS);
            info.Uf(Core.InCommon);
            info.Uf("<input name='entityset'      desc='The entity set to add to.' required='true' />");
            info.Uf("<input name='id'             desc='Id or guid of the item that is being updated.' required='true' />");
            info.Uf("<input name='primarykey'     desc='The primary key name for MSCRM V4.0' />");
            info.Uf("<input name='propertyname#'  desc='The name of a property to insert.' />");
            info.Uf("<input name='propertyvalue#' desc='The value of the property to insert. Use the index# to match the name and data.' />");
            info.Uf("<input name='propertytype#'  desc='The type of property you are inserting. For example, Edm.String.' />");
            info.Uf(CommonInfoFragments.T);
            info.Uf(CommonInfoFragments.N);
            info.Uf(CommonInfoFragments.e);
            info.Uf(CommonInfoFragments.M);
            info.Uf("");
            info.Uf("<output name='id'            desc='Id of the entity.' />");
            info.Uf("</rsb:info>");
            return info.HU();
        }

        public void Exec(RSBContext ctx)
        {
            _context = ctx;
            SetupCommon(ctx);
            SetupAuthentication(ctx);
            ExecuteUpdateEntity(ctx);
        }


        protected internal override void GetElementEnd(
                   string xpath,
                   string elementName,
                   string elementValue)
        {
            // The xpath is lowercased before each comparison, so XPATH_ENVELOPE must hold a
            // lowercase path to match. On success, the id output echoes the id input and one row
            // is pushed.
            if (xpath.ToLower().Equals("/envelope/body/updateresponse"))
            {
                _updated = true;
                _context.SetOutput(Attribute_AttributeId, _context.GetInput(Attribute_AttributeId));
                _context.SetOutput("success", "true");
                _context.PushItem();
            }
            else if (xpath.ToLower().Equals(XPATH_ENVELOPE))
            {
                if (!_updated)
                {
                    // On failure only the success output is set; no row is pushed here.
                    _context.SetOutput("success", "false");
                }
            }
        }
    }

}
