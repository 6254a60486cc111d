/*
 * Deletes one Sage 50 vendor chosen by its key and reports that vendor's key, id and name. Run
 * hands the request to the base class's entity path, and the overrides here supply what that path
 * calls. LoadEntity gives the vendor list, BuildFilterExpression and BuildKeyFilter give a Key
 * equality filter, OnBeforeSave calls Delete, and SaveEntity writes the outputs. ProcessCompany
 * ties the generic processing to Vendor and VendorList, using load modifiers built from the
 * request.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    internal class DeleteVendorReport : SageOperation, IOperation
    {
        #region IOperation 成员

        /// <summary>
        /// Builds the descriptor markup from the shared namespace, required and search-criteria
        /// fragments. It then adds the required key input and the three outputs that SaveEntity
        /// writes.
        /// </summary>
        public string BuildDescriptor()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                   desc='Deletes a vendor from Sage 50.'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            sb.Append(SearchCriteriaInputs(false));
            sb.Append("<input name='key'                  desc='The primary key of the vendor.' required = 'true'/>");

            sb.Append("<output name='sage50:key'          desc='The primary key of the vendor.'/>");
            sb.Append("<output name='sage50:id'           desc='The vendor id that deleted.' />");
            sb.Append("<output name='sage50:name'         desc='The vendor name that deleted.' />");

            sb.Append("</rsb:info>");

            string info = sb.ToString();
            return info;
        }

        public void Run(RequestContext action)
        {
            this.RunWithEntity(action);
        }
        #endregion
        private static string actionName = "deletevendor";

        protected override object ProcessCompany(RequestContext action, Company comp)
        {
            // Returns null, so results reach the caller only through the values written on the
            // RequestContext.
            LoadModifiers cimodifier = this.BuildLoadModifiers(action);
            this.ProcessEntities<Vendor,VendorList>(action, comp, cimodifier);
            return null;
        }

        protected override FilterExpression BuildFilterExpression(RequestContext action)
        {
            // A missing key gives a null filter rather than one that matches nothing, even though
            // the descriptor marks key as required.
            string guid = action.GetInput("key");
            if (guid != null)
            {
                // The key text goes in unchanged as a literal operand; BuildKeyFilter turns it
                // into a GUID later through ParseGuid.
                ComparisonExpression condition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property), "=", new FilterOperand(guid, OperandKind.Literal));
                return this.BuildFilterFromCondition(condition);
            }
            return null;
        }

        protected override void OnBeforeSave(RequestContext action, Company comp, Entity e)
        {
            // An entity that is not a Vendor skips the Delete call but still reaches
            // base.OnBeforeSave.
            Vendor customer = e as Vendor;
            if (customer != null)
            {
                customer.Delete();
            }
            base.OnBeforeSave(action, comp, e);
        }

        protected override object LoadEntity(Company comp)
        {
            return comp.Factories.VendorFactory.List();
        }

        protected override void SaveEntity(RequestContext action, Company comp, Entity e)
        {
            Vendor customer = e as Vendor;
            if (customer != null)
            {
                // Outputs are read from the entity object passed in, so they carry whatever values
                // it holds at this point.
                this.WriteValue(action, "key", customer.Key.Guid.ToString());
                this.WriteValue(action, "id", customer.ID);
                this.WriteValue(action, "name", customer.Name);
            }
            base.SaveEntity(action, comp, e);
        }

        protected override string GetEntityTypeName()
        {
            return typeof(Vendor).Name;
        }

        protected override FilterExpression BuildKeyFilter(ComparisonExpression condition)
        {
            // Right.Value, the key text, is wrapped in a Vendor entity reference, so Vendor.Key is
            // compared with a reference rather than a raw GUID string.
            FilterExpression expression = FilterExpression.Equal(FilterExpression.Property("Vendor.Key"),
                    FilterExpression.Constant(EntityReference.Create<Vendor>(this.ParseGuid(condition.Right.Value))));

            return expression;
        }
    }
}
