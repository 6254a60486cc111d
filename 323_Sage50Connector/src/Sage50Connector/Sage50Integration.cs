/*
 * Deletes Sage 50 records through the Sage.Peachtree.API: whole purchase orders, sales invoices
 * and sales orders, or single lines inside a customer credit memo, purchase order, sales invoice
 * or sales order. Every class has the same shape: Run hands control to RunWithEntity, and
 * ProcessCompany builds load modifiers and invokes the base helpers over one entity list type.
 * BuildFilterExpression and BuildKeyFilter turn the required 'key' input into a key filter,
 * OnBeforeSave does the deleting, and SaveEntity writes the output values. The line-item classes
 * take a combined key shaped parentKey|lineKey, which BuildKeyFilter splits, keeping the parent
 * part for the filter and storing the line part in the m_oRef field. OnBeforeSave and SaveEntity
 * then read m_oRef, and while it is still null OnBeforeSave throws an AdapterException for an
 * entity of the expected type instead of removing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    #region Customercreditmemolineitem
    /// <summary>
    /// Removes one applied sales line from a customer credit memo and saves the memo; the memo
    /// itself is kept.
    /// </summary>
    class DeleteCustomerCreditMemoLineItem : Sage50Connector.SageOperation
        , IOperation
    {
        private static string CLASSNAME = "deletecustomercreditmemolineitem";

        /// <summary>
        /// Builds the operation's rsb:info XML description: the shared namespace, required and
        /// search-criteria inputs from SageOperation, then the required 'key' input and the two
        /// outputs that SaveEntity fills through WriteValue.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("<rsb:info"
                    + " desc='Deletes a customercreditmemolineitem in Sage 50'"
                    + ">");
            result.Append(SageOperation.namespaceDeclaration);
            result.Append(SageOperation.requiredInputs);
            result.Append(SageOperation.SearchCriteriaInputs(false));
            result.Append("<input name='key'" +
                    " desc='The key of the customercreditmemolineitem.'"
                    + " required='true'/>");
            result.Append("<output name='sage50:key'" +
                    " desc='The primary key of the customercreditmemolineitem and format customercredirmemokey|lineitemkey.'"
                    + " />");
            result.Append("<output name='sage50:lineitemkey'" +
                    " desc='The key for the lineitem of the customercreditmemo.'"
                    + " />");
            result.Append("</rsb:info>");

            return result.ToString();
        }

        public void Run(RequestContext context)
        {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Passes the request's load modifiers to InvokeForEntities over CustomerCreditMemo
        /// entities from a CustomerCreditMemoList; the null return carries no result, because
        /// outputs are written in SaveEntity instead.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company atSDK)
        {
            LoadModifiers lmods = this.BuildLoadModifiers(context);
            this.InvokeForEntities<CustomerCreditMemo, CustomerCreditMemoList>(context, atSDK, lmods);

            return null;
        }

        /// <summary>
        /// Wraps the raw 'key' input in a Key = value condition with a string operand, leaving the
        /// combined memoKey|lineKey text whole; BuildKeyFilter reads a condition of this shape
        /// through its Argument.Value and does the split. With no 'key' input the method returns
        /// null and no condition is built.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext p_ctx)
        {
            string strkey = p_ctx.getInputValue("key");

            if (strkey != null)
            {
                ComparisonExpression filter = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),
                                                "=", new FilterOperand(strkey, OperandKind.String));
                return this.BuildFilterFromCondition(filter);
            }
            return null;
        }
        /// <summary>
        /// Removes the matching applied sales line, saves the memo, then calls the base
        /// OnBeforeSave. A null line key or one that matches no line throws an AdapterException
        /// before Save runs, so nothing is persisted.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company atSDK, Sage.Peachtree.API.Entity entity)
        {
            CustomerCreditMemo c = entity as CustomerCreditMemo;
            if (null != c)
            {
                if (null != this.m_oRef)
                {
                    bool removed = false;
                    foreach (CustomerCreditMemoSalesLine csl in c.ApplyToSalesLines)
                    {
                        // Equals here is an ordinal, case-sensitive string comparison against
                        // Guid.ToString(), so the line part of the input only matches when written
                        // in that lowercase, hyphenated form.
                        if (this.m_oRef.Equals(csl.Key.Guid.ToString()))
                        {
                            // Only the first matching line is removed, and the break right after
                            // the removal stops the foreach from advancing over the changed
                            // ApplyToSalesLines collection.
                            c.RemoveSalesLine(csl);
                            removed = true;
                            break;
                        }
                    }
                    // The removed flag tells a key that matched no line apart from a successful
                    // removal, since the loop otherwise ends the same way in both cases.
                    if (!removed)
                        throw new AdapterException("Can not find the lineitem through the key.");
                }
                else
                    throw new AdapterException("The key was wrong, please check your input.");

            }
            c.Save();
            base.OnBeforeSave(context, atSDK, entity);
        }

        /// <summary>
        /// Hands back the company's credit memo factory list, typed as Object to fit the override;
        /// GetEntityTypeName supplies the matching type name.
        /// </summary>
        protected override Object LoadEntity(Company cSDK)
        {
            Object ret = cSDK.Factories.CustomerCreditMemoFactory.List();
            return ret;
        }

        /// <summary>
        /// Echoes the request's 'key' input in its combined form and the stored line key as
        /// outputs, rather than reading them back from the memo, then passes the memo to the base
        /// SaveEntity. Nothing is written or passed on when the entity is not a CustomerCreditMemo.
        /// </summary>
        protected override void SaveEntity(RequestContext ctx, Sage.Peachtree.API.Company cmp, Sage.Peachtree.API.Entity entity)
        {
            CustomerCreditMemo tmp = entity as CustomerCreditMemo;
            if (null != tmp)
            {
                WriteValue(ctx, "key", ctx.getInputValue("key"));
                WriteValue(ctx, "lineitemkey", m_oRef);

                base.SaveEntity(ctx, cmp, tmp);
            }
        }

        /// <summary>
        /// Yields "CustomerCreditMemo", the simple type name of the entity this operation works on.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            string n = typeof(CustomerCreditMemo).Name;
            return n;
        }

        /// <summary>
        /// Example: an input of memoKey|lineKey splits into ["memoKey", "lineKey"]; filtext becomes
        /// memoKey, which ParseGuid turns into the reference for the CustomerCreditMemo.Key filter,
        /// and m_oRef becomes lineKey for OnBeforeSave. When the split yields fewer than two parts,
        /// the whole text is parsed as the memo key and m_oRef keeps whatever it held before; parts
        /// after the second are ignored.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression fo)
        {
            string filtext = fo.Argument.Value;

            if (filtext != null)
            {
                string[] mergeArgs = StringHelper.Split(filtext, "|");   // left + | + right
                if (mergeArgs.Length >= 2)
                {
                    filtext = mergeArgs[0];
                    m_oRef = mergeArgs[1];
                }
            }

            FilterExpression fxRet =
                        FilterExpression.Equal(FilterExpression.Property("CustomerCreditMemo.Key"),
                                FilterExpression.Constant(EntityReference.Create<CustomerCreditMemo>(this.ParseGuid(filtext))));
            return fxRet;
        }
        /// <summary>
        /// Line key taken from the second part of the combined input; it is assigned only in
        /// BuildKeyFilter and stays null until then.
        /// </summary>
        string m_oRef = null;
    }
    #endregion


    #region Purchaseorder
    /// <summary>
    /// Deletes a whole purchase order chosen by its key and reports its key, reference number and
    /// vendor ID.
    /// </summary>
    class DeletePurchaseOrder : Sage50Connector.SageOperation
        , IOperation
    {
        private static string CLASSNAME = "deletepurchaseorder";

        /// <summary>
        /// Describes the operation as rsb:info XML, with one required 'key' input and outputs for
        /// the key, reference number and vendor ID that SaveEntity writes.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("<rsb:info" +
                    " desc='Deletes a purchaseorder  from Sage 50.'"
                    + ">");
            result.Append(SageOperation.namespaceDeclaration);
            result.Append(SageOperation.requiredInputs);
            result.Append(SageOperation.SearchCriteriaInputs(false));
            result.Append("<input name='key'" +
                    " desc='The primary key of the purchaseorder.'"
                    + " required = 'true'/>");
            result.Append("<output name='sage50:key'" +
                    " desc='The primary key of the purchaseorder.'"
                    + " />");
            result.Append("<output name='sage50:referencenumber'" +
                    " desc='The referencenumber that deleted.'"
                    + " />");
            result.Append("<output name='sage50:vendorid'" +
                    " desc='The reference vendor id that in the purchaseorder.'"
                    + " />");
            result.Append("</rsb:info>");

            return result.ToString();
        }

        public void Run(RequestContext context)
        {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Runs InvokeForEntityList over PurchaseOrder entities from a PurchaseOrderList with the
        /// request's load modifiers; the null return carries no result.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company atSDK)
        {
            LoadModifiers lmods = this.BuildLoadModifiers(context);
            this.InvokeForEntityList<PurchaseOrder, PurchaseOrderList>(context, atSDK, lmods);

            return null;
        }

        /// <summary>
        /// The 'key' input here is a single purchase order key, passed on unchanged as a Key =
        /// value string condition; without it no condition is built and null is returned.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext p_ctx)
        {
            string strkey = p_ctx.getInputValue("key");

            if (strkey != null)
            {
                ComparisonExpression filter = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),
                                                "=", new FilterOperand(strkey, OperandKind.String));
                return this.BuildFilterFromCondition(filter);
            }
            return null;
        }

        /// <summary>
        /// Calls Delete on the order itself before the base OnBeforeSave; unlike the line-item
        /// classes, no Save call follows.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company atSDK, Sage.Peachtree.API.Entity entity)
        {
            PurchaseOrder p = entity as PurchaseOrder;
            if (null != p)
            {
                p.Delete();
            }
            base.OnBeforeSave(context, atSDK, entity);
        }

        protected override Object LoadEntity(Company cSDK)
        {
            Object ret = cSDK.Factories.PurchaseOrderFactory.List();
            return ret;
        }
        protected override void SaveEntity(RequestContext ctx, Sage.Peachtree.API.Company cmp, Sage.Peachtree.API.Entity entity)
        {
            PurchaseOrder tmp = entity as PurchaseOrder;
            if (null != tmp)
            {
                // Outputs come from the entity's own fields, so the key is written in
                // Guid.ToString() form rather than as the caller typed it.
                WriteValue(ctx, "key", tmp.Key.Guid.ToString());       // the unique key.
                WriteValue(ctx, "referencenumber", tmp.ReferenceNumber);

                // The vendor is loaded from the company only when the order holds a vendor
                // reference, so an order without one yields no vendorid output.
                if (!tmp.VendorReference.IsEmpty)
                {
                    Vendor vend = tmp.VendorReference.Load(cmp);
                    WriteValue(ctx, "vendorid", vend.ID);
                }
                base.SaveEntity(ctx, cmp, tmp);
            }

        }

        protected override string GetEntityTypeName()
        {
            string n = typeof(PurchaseOrder).Name;
            return n;
        }

        /// <summary>
        /// The whole argument value goes to ParseGuid; unlike the line-item classes, nothing is
        /// split on '|' and no line key is stored.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression fo)
        {
            FilterExpression fxRet =
                        FilterExpression.Equal(FilterExpression.Property("PurchaseOrder.Key"),
                                FilterExpression.Constant(EntityReference.Create<PurchaseOrder>(this.ParseGuid(fo.Argument.Value))));
            return fxRet;
        }
    }
    #endregion


    #region Purchaseorderlinetem
    /// <summary>
    /// Removes every line whose key matches the line part of the input from a purchase order, then
    /// saves the order.
    /// </summary>
    class DeletePurchaseOrderLineItem : Sage50Connector.SageOperation
        , IOperation
    {
        private static string CLASSNAME = "deletepurchaseorderlinetem";

        /// <summary>
        /// Describes the operation as rsb:info XML: 'key' is required in the combined
        /// PurchaseOrderKey|LineItemKey form, and the outputs echo that key and the line key.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("<rsb:info" +
                    " desc='Delete a purchaseorderlineitem in Sage 50'"
                    + ">");
            result.Append(SageOperation.namespaceDeclaration);
            result.Append(SageOperation.requiredInputs);
            result.Append(SageOperation.SearchCriteriaInputs(false));
            result.Append("<input name='key'" +
                    " desc='The primary key of the purchaseorderlineitem, and format PurchaseOrderKey|LineItemKey'"
                    + " required = 'true'/>");
            result.Append("<output name='sage50:key'" +
                    " desc='The primary key of the purchaseorderlineitem, and format PurchaseOrderKey|LineItemKey'"
                    + " />");
            result.Append("<output name='sage50:lineitemkey'" +
                    " desc='The key of the purchaseorder the lineitem.'"
                     + " />");
            result.Append("</rsb:info>");

            return result.ToString();
        }

        public void Run(RequestContext context)
        {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Invokes the base InvokeForEntities over PurchaseOrder entities from a PurchaseOrderList
        /// with the request's load modifiers.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company atSDK)
        {
            LoadModifiers lmods = this.BuildLoadModifiers(context);
            this.InvokeForEntities<PurchaseOrder, PurchaseOrderList>(context, atSDK, lmods);

            return null;
        }

        /// <summary>
        /// The combined key text is placed in the condition whole; the split into order and line
        /// parts happens in BuildKeyFilter.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext p_ctx)
        {
            string strkey = p_ctx.getInputValue("key");

            if (strkey != null)
            {
                ComparisonExpression filter = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),
                                                "=", new FilterOperand(strkey, OperandKind.String));
                return this.BuildFilterFromCondition(filter);
            }
            return null;
        }

        /// <summary>
        /// The null check on m_oRef comes first, so a key without a line part fails before any line
        /// is looked at.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company atSDK, Sage.Peachtree.API.Entity entity)
        {
            PurchaseOrder p = entity as PurchaseOrder;
            if (null != p)
            {
                if (null == this.m_oRef)
                    throw new AdapterException("The input key was wrong, please check your input.");

                // Matching lines are gathered into a separate list first, so RemoveLine is never
                // called while PurchaseOrderLines is being enumerated; every line with a matching
                // key is removed, not just the first.
                List<PurchaseOrderLine> rs = new List<PurchaseOrderLine>();
                foreach (PurchaseOrderLine p_line in p.PurchaseOrderLines)
                {
                    // Ordinal comparison against Guid.ToString(), so the line key must be given in
                    // that lowercase, hyphenated form to match.
                    if (this.m_oRef.Equals(p_line.Key.Guid.ToString()))
                    {
                        rs.Add(p_line);
                    }
                }
                // An empty match list throws before any line is removed or the order saved.
                if (rs.Count == 0)
                    throw new AdapterException("Can't find the orderline throught the input.");

                foreach (PurchaseOrderLine p_line in rs)
                {
                    p.RemoveLine(p_line);
                }
            }
            // Persists the order with the matched lines gone; the base OnBeforeSave runs only
            // after this save.
            p.Save();
            base.OnBeforeSave(context, atSDK, entity);
        }

        protected override Object LoadEntity(Company cSDK)
        {
            Object ret = cSDK.Factories.PurchaseOrderFactory.List();
            return ret;
        }

        /// <summary>
        /// Writes the caller's combined key and the stored line key as outputs instead of values
        /// read from the order, and passes on only PurchaseOrder entities.
        /// </summary>
        protected override void SaveEntity(RequestContext ctx, Sage.Peachtree.API.Company cmp, Sage.Peachtree.API.Entity entity)
        {
            PurchaseOrder tmp = entity as PurchaseOrder;
            if (null != tmp)
            {
                WriteValue(ctx, "key", ctx.getInputValue("key"));
                WriteValue(ctx, "lineitemkey", m_oRef);

                base.SaveEntity(ctx, cmp, tmp);
            }
        }

        protected override string GetEntityTypeName()
        {
            string n = typeof(PurchaseOrder).Name;
            return n;
        }

        /// <summary>
        /// Example: orderKey|lineKey leaves filtext as orderKey for the PurchaseOrder.Key filter
        /// and sets m_oRef to lineKey. When the split gives fewer than two parts, the whole text is
        /// parsed as the order key and m_oRef is left unchanged.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression fo)
        {
            string filtext = fo.Argument.Value;

            if (filtext != null)
            {
                string[] mergeArgs = StringHelper.Split(filtext, "|");   // left + | + right
                if (mergeArgs.Length >= 2)
                {
                    filtext = mergeArgs[0];
                    m_oRef = mergeArgs[1];
                }
            }
            FilterExpression fxRet =
                        FilterExpression.Equal(FilterExpression.Property("PurchaseOrder.Key"),
                                FilterExpression.Constant(EntityReference.Create<PurchaseOrder>(this.ParseGuid(filtext))));
            return fxRet;
        }
        /// <summary>
        /// Line key from the combined input; null until BuildKeyFilter has split a key containing
        /// two parts.
        /// </summary>
        string m_oRef = null;
    }
    #endregion
    #region Salesinvoice
    /// <summary>
    /// Deletes a whole sales invoice chosen by its key and reports its key, reference number and
    /// customer ID.
    /// </summary>
    class DeleteSalesInvoice : Sage50Connector.SageOperation
        , IOperation
    {
        private static string CLASSNAME = "deletesalesinvoice";

        /// <summary>
        /// Describes the operation as rsb:info XML, with one required 'key' input and outputs for
        /// key, reference number and customer ID.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("<rsb:info" +
                    " desc='Deletes a salesinvoice from Sage 50.'" +
                    ">");
            result.Append(SageOperation.namespaceDeclaration);
            result.Append(SageOperation.requiredInputs);
            result.Append(SageOperation.SearchCriteriaInputs(false));
            result.Append("<input name='key'" +
                    " desc='The primary key of the salesinvoice.'"
                    + " required = 'true'/>");
            result.Append("<output name='sage50:key'" +
                    " desc='The primary key of the salesinvoice.'"
                    + " />");
            result.Append("<output name='sage50:referencenumber'" +
                    " desc='The referencenumber that deleted.'"
                    + " />");
            result.Append("<output name='sage50:customerid'" +
                    " desc='The customer id that deleted.'"
                    + " />");
            result.Append("</rsb:info>");

            return result.ToString();
        }

        public void Run(RequestContext context)
        {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Runs InvokeForEntityList over SalesInvoice entities from a SalesInvoiceList with the
        /// request's load modifiers.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company atSDK)
        {
            LoadModifiers lmods = this.BuildLoadModifiers(context);
            this.InvokeForEntityList<SalesInvoice, SalesInvoiceList>(context, atSDK, lmods);

            return null;
        }

        /// <summary>
        /// Turns the single sales invoice key into a Key = value string condition, or returns null
        /// when no 'key' input was given.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext p_ctx)
        {
            string strkey = p_ctx.getInputValue("key");

            if (strkey != null)
            {
                ComparisonExpression filter = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),
                                                "=", new FilterOperand(strkey, OperandKind.String));
                return this.BuildFilterFromCondition(filter);
            }
            return null;
        }
        /// <summary>
        /// Calls Delete on the invoice before the base OnBeforeSave; no Save follows.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company atSDK, Sage.Peachtree.API.Entity entity)
        {
            SalesInvoice s = entity as SalesInvoice;
            if (null != s)
            {
                s.Delete();
            }
            base.OnBeforeSave(context, atSDK, entity);
        }

        protected override Object LoadEntity(Company cSDK)
        {
            Object ret = cSDK.Factories.SalesInvoiceFactory.List();
            return ret;
        }

        /// <summary>
        /// Reads the key and reference number from the invoice itself, and loads the customer only
        /// when the invoice holds a customer reference.
        /// </summary>
        protected override void SaveEntity(RequestContext ctx, Sage.Peachtree.API.Company cmp, Sage.Peachtree.API.Entity entity)
        {
            SalesInvoice tmp = entity as SalesInvoice;
            if (null != tmp)
            {
                WriteValue(ctx, "key", tmp.Key.Guid.ToString());       // the unique key.
                WriteValue(ctx, "referencenumber", tmp.ReferenceNumber);

                if (!tmp.CustomerReference.IsEmpty)
                {
                    Customer cus = tmp.CustomerReference.Load(cmp);
                    WriteValue(ctx, "customerid", cus.ID);
                }
            }
            // This call sits outside the type check, so the base SaveEntity runs for any entity,
            // even when no outputs were written above.
            base.SaveEntity(ctx, cmp, entity);
        }

        protected override string GetEntityTypeName()
        {
            string n = typeof(SalesInvoice).Name;
            return n;
        }

        /// <summary>
        /// Parses the whole argument value as the invoice key for the SalesInvoice.Key filter, with
        /// no '|' split.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression fo)
        {
            FilterExpression fxRet =
                        FilterExpression.Equal(FilterExpression.Property("SalesInvoice.Key"),
                                FilterExpression.Constant(EntityReference.Create<SalesInvoice>(
                                                                         this.ParseGuid(fo.Argument.Value))));
            return fxRet;
        }
    }
    #endregion
    #region Salesinvoicelineitem
    /// <summary>
    /// Removes one sales line from a sales invoice and saves the invoice.
    /// </summary>
    class DeleteSalesInvoiceLineItem : Sage50Connector.SageOperation
        , IOperation
    {
        private static string CLASSNAME = "deletesalesinvoicelineitem";

        /// <summary>
        /// Describes the operation as rsb:info XML: the required 'key' input and outputs for the
        /// combined key and the line key.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("<rsb:info" +
                    " desc='Delete a salesinvoicelineitem in Sage 50'"
                    + ">");
            result.Append(SageOperation.namespaceDeclaration);
            result.Append(SageOperation.requiredInputs);
            result.Append(SageOperation.SearchCriteriaInputs(false));
            result.Append("<input name='key'" +
                    " desc='The key of the salesinvoicelineitem.'"
                    + " required = 'true'/>");
            result.Append("<output name='sage50:key'" +
                    " desc='The primary key of the salesinvoicelineitem, and format salesinvoicekey|lineitemkey'"
                    + " />");
            result.Append("<output name='sage50:lineitemkey'" +
                    " desc='The key of the line in the salesinvoice, the lineitem only be salesline.'"
                    + " />");
            result.Append("</rsb:info>");

            return result.ToString();
        }

        public void Run(RequestContext context)
        {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Invokes the base InvokeForEntities over SalesInvoice entities from a SalesInvoiceList
        /// with the request's load modifiers.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company atSDK)
        {
            LoadModifiers lmods = this.BuildLoadModifiers(context);
            this.InvokeForEntities<SalesInvoice, SalesInvoiceList>(context, atSDK, lmods);

            return null;
        }

        /// <summary>
        /// Passes the combined invoiceKey|lineKey text whole as a Key = value condition;
        /// BuildKeyFilter splits it.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext p_ctx)
        {
            string strkey = p_ctx.getInputValue("key");

            if (strkey != null)
            {
                ComparisonExpression filter = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),
                                                "=", new FilterOperand(strkey, OperandKind.String));
                return this.BuildFilterFromCondition(filter);
            }
            return null;
        }

        /// <summary>
        /// Only the invoice's ApplyToSalesLines are searched. The first line whose Guid.ToString()
        /// equals m_oRef is kept, and it is removed after the loop ends, so the collection does not
        /// change while it is being enumerated.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company atSDK, Sage.Peachtree.API.Entity entity)
        {
            SalesInvoice s = entity as SalesInvoice;
            if (null != s)
            {
                // A null m_oRef means no line part was split from the input, so the operation
                // stops here with an AdapterException.
                if (null == this.m_oRef)
                    throw new AdapterException("The input key was wrong, please check your input.");

                SalesInvoiceSalesLine sl_line = null;
                foreach (SalesInvoiceSalesLine sl in s.ApplyToSalesLines)
                {
                    if (this.m_oRef.Equals(sl.Key.Guid.ToString()))
                    {
                        sl_line = sl;
                        break;
                    }
                }
                // A key that matches no sales line throws before Save, leaving the invoice
                // unchanged.
                if (null != sl_line)
                {
                    s.RemoveSalesLine(sl_line);
                }
                else
                    throw new AdapterException("Can not find the lineitem through the key.");
            }
            // Persists the invoice without the removed line, then lets the base OnBeforeSave run.
            s.Save();

            base.OnBeforeSave(context, atSDK, entity);
        }

        protected override Object LoadEntity(Company cSDK)
        {
            Object ret = cSDK.Factories.SalesInvoiceFactory.List();
            return ret;
        }

        /// <summary>
        /// Echoes the caller's combined key and the line key as outputs, then passes only
        /// SalesInvoice entities to the base SaveEntity.
        /// </summary>
        protected override void SaveEntity(RequestContext ctx, Sage.Peachtree.API.Company cmp, Sage.Peachtree.API.Entity entity)
        {
            SalesInvoice tmp = entity as SalesInvoice;
            if (null != tmp)
            {
                WriteValue(ctx, "key", ctx.getInputValue("key"));
                WriteValue(ctx, "lineitemkey", m_oRef);

                base.SaveEntity(ctx, cmp, tmp);
            }
        }

        protected override string GetEntityTypeName()
        {
            string n = typeof(SalesInvoice).Name;
            return n;
        }

        /// <summary>
        /// Example: invoiceKey|lineKey sets filtext to invoiceKey for the SalesInvoice.Key filter
        /// and m_oRef to lineKey. When the split yields fewer than two parts, the whole text is
        /// treated as the invoice key and m_oRef keeps its earlier value.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression fo)
        {
            string filtext = fo.Argument.Value;

            if (filtext != null)
            {
                string[] mergeArgs = StringHelper.Split(filtext, "|");   // left + | + right
                if (mergeArgs.Length >= 2)
                {
                    filtext = mergeArgs[0];
                    m_oRef = mergeArgs[1];
                }
            }

            FilterExpression fxRet =
                        FilterExpression.Equal(FilterExpression.Property("SalesInvoice.Key"),
                                FilterExpression.Constant(EntityReference.Create<SalesInvoice>(this.ParseGuid(filtext))));
            return fxRet;
        }
        /// <summary>
        /// Line key from the second part of the input; assigned only in BuildKeyFilter.
        /// </summary>
        string m_oRef = null;
    }
    #endregion
    #region Salesorder
    /// <summary>
    /// Deletes a whole sales order chosen by its key and reports its key, reference number and
    /// customer ID.
    /// </summary>
    class DeleteSalesOrder : Sage50Connector.SageOperation
        , IOperation
    {
        private static string CLASSNAME = "deletesalesorder";

        /// <summary>
        /// Describes the operation as rsb:info XML, with one required 'key' input and outputs for
        /// key, reference number and customer ID.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("<rsb:info" +
                    " desc='Deletes a salesorder from Sage 50.'" +
                    ">");
            result.Append(SageOperation.namespaceDeclaration);
            result.Append(SageOperation.requiredInputs);
            result.Append(SageOperation.SearchCriteriaInputs(false));
            result.Append("<input name='key'" +
                    " desc='The primary key of the salesorder.'"
                    + " required = 'true'/>");
            result.Append("<output name='sage50:key'" +
                    " desc='The primary key of the salesorder.'"
                    + " />");
            result.Append("<output name='sage50:referencenumber'" +
                    " desc='The referencenumber that deleted.'"
                    + " />");
            result.Append("<output name='sage50:customerid'" +
                    " desc='The customer id that deleted.'"
                    + " />");
            result.Append("</rsb:info>");

            return result.ToString();
        }

        public void Run(RequestContext context)
        {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Runs InvokeForEntityList over SalesOrder entities from a SalesOrderList with the
        /// request's load modifiers.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company atSDK)
        {
            LoadModifiers lmods = this.BuildLoadModifiers(context);
            this.InvokeForEntityList<SalesOrder, SalesOrderList>(context, atSDK, lmods);

            return null;
        }

        /// <summary>
        /// Builds a Key = value string condition from the single sales order key, or returns null
        /// when the input is absent.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext p_ctx)
        {
            string strkey = p_ctx.getInputValue("key");

            if (strkey != null)
            {
                ComparisonExpression filter = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),
                                                "=", new FilterOperand(strkey, OperandKind.String));
                return this.BuildFilterFromCondition(filter);
            }
            return null;
        }

        /// <summary>
        /// Calls Delete on the sales order, then the base OnBeforeSave; no Save call follows.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company atSDK, Sage.Peachtree.API.Entity entity)
        {
            SalesOrder s = entity as SalesOrder;
            if (null != s)
            {
                s.Delete();
            }
            base.OnBeforeSave(context, atSDK, entity);
        }

        protected override Object LoadEntity(Company cSDK)
        {
            Object ret = cSDK.Factories.SalesOrderFactory.List();
            return ret;
        }

        /// <summary>
        /// Reads the outputs from the order itself, and loads the customer from the company only
        /// when a customer reference is set.
        /// </summary>
        protected override void SaveEntity(RequestContext ctx, Sage.Peachtree.API.Company cmp, Sage.Peachtree.API.Entity entity)
        {
            SalesOrder tmp = entity as SalesOrder;
            if (null != tmp)
            {
                WriteValue(ctx, "key", tmp.Key.Guid.ToString());       // the unique key.
                WriteValue(ctx, "referencenumber", tmp.ReferenceNumber);

                if (!tmp.CustomerReference.IsEmpty)
                {
                    Customer cus = tmp.CustomerReference.Load(cmp);
                    WriteValue(ctx, "customerid", cus.ID);
                }
            }
            // Called outside the type check, so the base SaveEntity receives the entity even when
            // it is not a SalesOrder.
            base.SaveEntity(ctx, cmp, entity);
        }

        protected override string GetEntityTypeName()
        {
            string n = typeof(SalesOrder).Name;
            return n;
        }

        /// <summary>
        /// Parses the whole argument value as the order key for the SalesOrder.Key filter; nothing
        /// is split.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression fo)
        {
            FilterExpression fxRet =
                        FilterExpression.Equal(FilterExpression.Property("SalesOrder.Key"),
                                FilterExpression.Constant(EntityReference.Create<SalesOrder>(
                                                                         this.ParseGuid(fo.Argument.Value))));
            return fxRet;
        }
    }
    #endregion


    #region Salesorderlineitem
    /// <summary>
    /// Removes every line whose key matches the line part of the input from a sales order, then
    /// saves the order.
    /// </summary>
    class DeleteSalesOrderLineItem : Sage50Connector.SageOperation
        , IOperation
    {
        private static string CLASSNAME = "deletesalesorderlineitem";

        /// <summary>
        /// Unlike the other operations here, this description appends no search-criteria inputs,
        /// only the shared required inputs, the 'key' input and the two outputs.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("<rsb:info" +
                    " desc='Deletes a salesorderlineitem in Sage 50'"
                    + ">");
            result.Append(SageOperation.namespaceDeclaration);
            result.Append(SageOperation.requiredInputs);

            result.Append("<input name='key'" +
                    " desc='The primary key of the salesorderlineitem.'"
                    + " required='true'/>");
            result.Append("<output name='sage50:key'" +
                    " desc='The primary key of the salesorderlineitem table.'"
                    + "/>");
            result.Append("<output name='sage50:lineitemkey'" +
                    " desc='The primary key in the lineitem of the salesorder.'"
                    + "/>");
            result.Append("</rsb:info>");

            return result.ToString();
        }

        public void Run(RequestContext context)
        {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Runs InvokeForEntityList over SalesOrder entities from a SalesOrderList with the
        /// request's load modifiers.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company atSDK)
        {
            LoadModifiers lmods = this.BuildLoadModifiers(context);
            this.InvokeForEntityList<SalesOrder, SalesOrderList>(context, atSDK, lmods);

            return null;
        }

        /// <summary>
        /// The combined orderKey|lineKey text goes into the condition whole; BuildKeyFilter does
        /// the split.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext p_ctx)
        {
            string strkey = p_ctx.getInputValue("key");

            if (strkey != null)
            {
                ComparisonExpression filter = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),
                                                "=", new FilterOperand(strkey, OperandKind.String));
                return this.BuildFilterFromCondition(filter);
            }
            return null;
        }

        /// <summary>
        /// Checks m_oRef for null, collects all lines whose Guid.ToString() equals it, and removes
        /// them in a second loop, so SalesOrderLines is not changed during enumeration. No match
        /// throws an AdapterException before anything is removed or saved.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company atSDK, Sage.Peachtree.API.Entity entity)
        {
            SalesOrder s = entity as SalesOrder;
            if (null != s)
            {
                List<SalesOrderLine> rs = new List<SalesOrderLine>();
                if (null == this.m_oRef)
                    throw new AdapterException("The key was wrong, please check your input.");
                foreach (SalesOrderLine s_line in s.SalesOrderLines)
                {
                    if (this.m_oRef.Equals(s_line.Key.Guid.ToString()))
                    {
                        rs.Add(s_line);
                    }
                }
                if (rs.Count == 0)
                    throw new AdapterException("Can't find the salesoederline through the input. TBD");
                foreach (SalesOrderLine s_line in rs)
                {
                    s.RemoveLine(s_line);
                }
            }
            // Persists the order with the matched lines removed, before the base OnBeforeSave
            // runs.
            s.Save();
            base.OnBeforeSave(context, atSDK, entity);
        }

        protected override Object LoadEntity(Company cSDK)
        {
            Object ret = cSDK.Factories.SalesOrderFactory.List();
            return ret;
        }

        /// <summary>
        /// Writes the caller's combined key and the stored line key as outputs, and passes only
        /// SalesOrder entities on to the base SaveEntity.
        /// </summary>
        protected override void SaveEntity(RequestContext ctx, Sage.Peachtree.API.Company cmp, Sage.Peachtree.API.Entity entity)
        {
            SalesOrder tmp = entity as SalesOrder;
            if (null != tmp)
            {
                WriteValue(ctx, "key", ctx.getInputValue("key"));
                WriteValue(ctx, "lineitemkey", m_oRef);
                base.SaveEntity(ctx, cmp, tmp);
            }
        }

        protected override string GetEntityTypeName()
        {
            string n = typeof(SalesOrder).Name;
            return n;
        }

        /// <summary>
        /// Example: orderKey|lineKey gives filtext orderKey for the SalesOrder.Key filter and
        /// m_oRef lineKey. When the split yields fewer than two parts, the full text is parsed as
        /// the order key and m_oRef is left as it was.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression fo)
        {
            string filtext = fo.Argument.Value;

            if (filtext != null)
            {
                string[] mergeArgs = StringHelper.Split(filtext, "|");
                if (mergeArgs.Length >= 2)
                {
                    filtext = mergeArgs[0];
                    m_oRef = mergeArgs[1];
                }
            }

            FilterExpression fxRet =
                        FilterExpression.Equal(FilterExpression.Property("SalesOrder.Key"),
                                FilterExpression.Constant(EntityReference.Create<SalesOrder>(this.ParseGuid(filtext))));
            return fxRet;
        }

        /// <summary>
        /// Line key split from the combined input by BuildKeyFilter; null until then, which
        /// OnBeforeSave rejects.
        /// </summary>
        string m_oRef = null;
    }
    #endregion
}
