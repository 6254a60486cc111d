// Stand-in for the Sage 50 SDK transactions (sales orders and invoices, purchase orders and
// invoices, credit memos) and their lines: plain data holders; adding a line appends it.
using System;
using System.Collections.Generic;

namespace Sage.Peachtree.API
{
    public enum SalesTaxType { Exempt = 0, Taxable = 1 }

    public abstract class TransactionLine : DataObject
    {
        protected TransactionLine() { Key = new EntityKey(Guid.NewGuid()); }
        public EntityKey Key { get; private set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public bool IsUsed { get; set; }
        public SalesTaxType SalesTaxType { get; set; }
        public EntityReference<Account> AccountReference { get; set; }
        public EntityReference<Job> JobReference { get; set; }
        public EntityReference<InventoryItem> InventoryItemReference { get; set; }
        public void Delete() { IsUsed = false; }
    }

    public abstract class Transaction : Entity
    {
        protected Transaction() { ShipToAddress = new NameAndAddress(); }
        public string ReferenceNumber { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DateDue { get; set; }
        public DateTime? DiscountDate { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal FreightAmount { get; set; }
        public decimal SalesTaxAmount { get; set; }
        public decimal Amount { get; set; }
        public decimal AmountDue { get; set; }
        public string TermsDescription { get; set; }
        public string ShipVia { get; set; }
        public DateTime? ShipDate { get; set; }
        public DateTime? ShipByDate { get; set; }
        public DateTime? GoodThroughDate { get; set; }
        public string InternalNote { get; set; }
        public string StatementNote { get; set; }
        public bool IsPosted { get; set; }
        public bool IsClosed { get; set; }
        public bool IsDropShip { get; set; }
        public NameAndAddress ShipToAddress { get; set; }
        public NameAndAddress MainAddress { get; set; }
        public EntityReference<Account> FreightAccountReference { get; set; }
        public EntityReference<Account> AccountReference { get; set; }
        public EntityReference<Account> CashAccountReference { get; set; }
        public EntityReference<SalesTaxCode> SalesTaxCodeReference { get; set; }
    }

    public abstract class SalesTransaction : Transaction
    {
        public EntityReference<Customer> CustomerReference { get; set; }
        public EntityReference<Employee> SalesRepresentativeReference { get; set; }
        public string CustomerPurchaseOrderNumber { get; set; }
        public string CustomerNote { get; set; }
        public bool PrintCustomerNoteAfterLineItems { get; set; }
        public string ReturnAuthorization { get; set; }
    }

    public abstract class PurchaseTransaction : Transaction
    {
        public EntityReference<Vendor> VendorReference { get; set; }
        public string VendorNote { get; set; }
        public bool PrintVendorNoteAfterLineItems { get; set; }
        public bool DropShip { get; set; }
        public EntityReference<Customer> CustomerReference { get; set; }
    }

    public class SalesOrderLine : TransactionLine
    {
        public decimal QuantityShipped { get; set; }
    }

    public class SalesOrder : SalesTransaction
    {
        public SalesOrder() { SalesOrderLines = new List<SalesOrderLine>(); }
        public IList<SalesOrderLine> SalesOrderLines { get; private set; }
        public SalesOrderLine AddLine() { var l = new SalesOrderLine(); SalesOrderLines.Add(l); return l; }
        public SalesOrderLine AddSalesOrderLine() { return AddLine(); }
    }

    public class SalesInvoiceSalesLine : TransactionLine { }

    public class SalesInvoiceSalesOrderLine : TransactionLine
    {
        public EntityReference SalesOrderLineReference { get; set; }
    }

    public class SalesInvoice : SalesTransaction
    {
        public SalesInvoice() { ApplyToSalesLines = new List<SalesInvoiceSalesLine>(); ApplyToSalesOrderLines = new List<SalesInvoiceSalesOrderLine>(); }
        public IList<SalesInvoiceSalesLine> ApplyToSalesLines { get; private set; }
        public IList<SalesInvoiceSalesOrderLine> ApplyToSalesOrderLines { get; private set; }
        public SalesInvoiceSalesLine AddSalesLine() { var l = new SalesInvoiceSalesLine(); ApplyToSalesLines.Add(l); return l; }
        public SalesInvoiceSalesOrderLine AddSalesOrderLine() { var l = new SalesInvoiceSalesOrderLine(); ApplyToSalesOrderLines.Add(l); return l; }
    }

    public class CustomerCreditMemoSalesLine : TransactionLine { }

    public class CustomerCreditMemoInvoiceLine : TransactionLine
    {
        public EntityReference SalesInvoiceLineReference { get; set; }
    }

    public class CustomerCreditMemo : SalesTransaction
    {
        public CustomerCreditMemo() { ApplyToSalesLines = new List<CustomerCreditMemoSalesLine>(); ApplyToInvoiceLines = new List<CustomerCreditMemoInvoiceLine>(); }
        public IList<CustomerCreditMemoSalesLine> ApplyToSalesLines { get; private set; }
        public IList<CustomerCreditMemoInvoiceLine> ApplyToInvoiceLines { get; private set; }
        public CustomerCreditMemoSalesLine AddSalesLine() { var l = new CustomerCreditMemoSalesLine(); ApplyToSalesLines.Add(l); return l; }
    }

    public class PurchaseOrderLine : TransactionLine
    {
        public decimal QuantityReceived { get; set; }
    }

    public class PurchaseOrder : PurchaseTransaction
    {
        public PurchaseOrder() { PurchaseOrderLines = new List<PurchaseOrderLine>(); }
        public IList<PurchaseOrderLine> PurchaseOrderLines { get; private set; }
        public PurchaseOrderLine AddLine() { var l = new PurchaseOrderLine(); PurchaseOrderLines.Add(l); return l; }
    }

    public class PurchaseInvoiceLine : TransactionLine { }

    public class PurchaseInvoice : PurchaseTransaction
    {
        public PurchaseInvoice() { ApplyToPurchaseLines = new List<PurchaseInvoiceLine>(); }
        public IList<PurchaseInvoiceLine> ApplyToPurchaseLines { get; private set; }
    }

    public class VendorCreditMemoPurchasesLine : TransactionLine { }

    public class VendorCreditMemoInvoiceLine : TransactionLine { }

    public class VendorCreditMemo : PurchaseTransaction
    {
        public VendorCreditMemo() { ApplyToPurchaseLines = new List<VendorCreditMemoPurchasesLine>(); ApplyToInvoiceLines = new List<VendorCreditMemoInvoiceLine>(); }
        public IList<VendorCreditMemoPurchasesLine> ApplyToPurchaseLines { get; private set; }
        public IList<VendorCreditMemoInvoiceLine> ApplyToInvoiceLines { get; private set; }
    }
}
