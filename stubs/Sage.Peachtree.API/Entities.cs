// Stand-in for the Sage 50 SDK entities: plain data holders for the values the program reads and
// writes; Save and Delete act on the company's in-memory store (see Company).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Sage.Peachtree.API
{
    public abstract class DataObject { }

    public class EntityKey
    {
        public EntityKey(Guid guid) { Guid = guid; }
        public Guid Guid { get; private set; }
        public override string ToString() { return Guid.ToString(); }
        public override bool Equals(object obj) { var k = obj as EntityKey; return k != null && k.Guid == Guid; }
        public override int GetHashCode() { return Guid.GetHashCode(); }
    }

    public class CustomFieldValue
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class CustomFieldValueCollection : Collection<CustomFieldValue> { }

    public abstract class Entity : DataObject
    {
        protected Entity()
        {
            Key = new EntityKey(Guid.NewGuid());
            IsNew = true;
            CustomFieldValues = new CustomFieldValueCollection();
        }

        internal Company Company { get; set; }
        public EntityKey Key { get; internal set; }
        public bool IsNew { get; internal set; }
        public bool IsSaveAllowed { get { return true; } }
        public bool IsDeleteAllowed { get { return !IsNew; } }
        public DateTime? LastSavedAt { get; internal set; }
        public CustomFieldValueCollection CustomFieldValues { get; private set; }

        public virtual void Save()
        {
            if (Company != null) Company.Store(this);
            IsNew = false;
            LastSavedAt = DateTime.Now;
        }

        public virtual void Delete()
        {
            if (Company != null) Company.Remove(this);
        }
    }

    public class EntityReference
    {
        protected EntityReference(Guid guid) { Guid = guid; }
        public Guid Guid { get; private set; }
        public bool IsEmpty { get { return Guid == Guid.Empty; } }

        public static EntityReference<T> Create<T>(Guid guid) where T : Entity { return new EntityReference<T>(guid); }

        public override bool Equals(object obj) { var r = obj as EntityReference; return r != null && r.Guid == Guid; }
        public override int GetHashCode() { return Guid.GetHashCode(); }
        public override string ToString() { return Guid.ToString(); }
    }

    public class EntityReference<T> : EntityReference where T : Entity
    {
        internal EntityReference(Guid guid) : base(guid) { }
        internal Company Company { get; set; }

        public T Load()
        {
            return Company == null ? null : Company.Find<T>(Guid);
        }

        public static implicit operator EntityReference<T>(T entity) { return entity == null ? null : new EntityReference<T>(entity.Key.Guid) { Company = entity.Company }; }
    }

    public class Address
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public EntityReference<SalesTaxCode> SalesTaxCode { get; set; }
    }

    public class NameAndAddress
    {
        public NameAndAddress() { Address = new Address(); }
        public string Name { get; set; }
        public Address Address { get; set; }
    }

    public enum PhoneNumberKind { Phone1, Phone2, Fax, Mobile }

    public class PhoneNumber
    {
        public PhoneNumberKind Key { get; set; }
        public string Number { get; set; }
    }

    public class PhoneNumberCollection : Collection<PhoneNumber> { }

    public class Contact : Entity
    {
        public Contact() { Address = new Address(); PhoneNumbers = new PhoneNumberCollection(); }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string MiddleInitial { get; set; }
        public string LastName { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Title { get; set; }
        public string Gender { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string Notes { get; set; }
        public bool IsPrimaryContact { get; set; }
        public Address Address { get; set; }
        public PhoneNumberCollection PhoneNumbers { get; private set; }
    }

    public class PaymentTerms
    {
        public bool IsStandardTerms { get; set; }
        public int DueDays { get; set; }
        public int DiscountDays { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal CreditLimit { get; set; }
        public string PaymentTimeFrame { get; set; }
        public bool UseDiscounts { get; set; }
    }

    public enum AccountClassification { Cash, AccountsReceivable, Inventory, OtherCurrentAssets, FixedAssets, AccumulatedDepreciation, OtherAssets, AccountsPayable, OtherCurrentLiabilities, LongTermLiabilities, EquityDoesntClose, EquityGetsClosed, EquityRetainedEarnings, Income, CostOfSales, Expenses }

    public class Account : Entity
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public AccountClassification Classification { get; set; }
        public bool IsInactive { get; set; }
        public decimal GetEndingBalance(DateTime date) { return 0m; }
    }

    public class Job : Entity
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public bool IsInactive { get; set; }
    }

    public class SalesTaxCode : Entity
    {
        public string ID { get; set; }
        public string Description { get; set; }
    }

    public class Employee : Entity
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public bool IsInactive { get; set; }
    }

    public class InventoryItem : Entity
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public bool IsInactive { get; set; }
    }

    public abstract class ContactOwner : Entity
    {
        readonly List<Contact> contacts = new List<Contact>();

        protected ContactOwner() { PhoneNumbers = new PhoneNumberCollection(); Terms = new PaymentTerms(); }

        public string ID { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string WebSiteURL { get; set; }
        public bool IsInactive { get; set; }
        public bool UseEmailToDeliverForms { get; set; }
        public string AccountNumber { get; set; }
        public string Category { get; set; }
        public decimal Balance { get; set; }
        public decimal LastPaymentAmount { get; set; }
        public DateTime? LastPaymentDate { get; set; }
        public decimal LastInvoiceAmount { get; set; }
        public DateTime? LastInvoiceDate { get; set; }
        public string PaymentMethod { get; set; }
        public string OpenPurchaseOrderNumber { get; set; }
        public string TaxIDNumber { get; set; }
        public PaymentTerms Terms { get; set; }
        public bool UsingPaymentDefaults { get; set; }
        public PhoneNumberCollection PhoneNumbers { get; private set; }
        public IList<Contact> Contacts { get { return contacts; } }

        public Contact AddContact()
        {
            var c = new Contact { Company = Company };
            contacts.Add(c);
            return c;
        }
    }

    public class Customer : ContactOwner
    {
        public Customer() { BillToContact = AddContact(); ShipToContact = AddContact(); }
        public Contact BillToContact { get; set; }
        public Contact ShipToContact { get; set; }
        public DateTime? CustomerSince { get; set; }
        public DateTime? LastStatementDate { get; set; }
        public string ResaleNumber { get; set; }
        public int PriceLevel { get; set; }
        public bool IsProspect { get; set; }
        public bool ChargeInterest { get; set; }
        public string CreditStatus { get; set; }
        public EntityReference<Employee> SalesRepresentativeReference { get; set; }
        public EntityReference<Account> UsualSalesAccountReference { get; set; }
    }

    public enum Form1099Type { None, Interest, Independent, Rent, Royalties }

    public class Vendor : ContactOwner
    {
        public Vendor()
        {
            MailToContact = AddContact(); PaymentsContact = AddContact();
            PurchaseOrdersContact = AddContact(); ShipmentsContact = AddContact();
        }

        public Contact MailToContact { get; set; }
        public Contact PaymentsContact { get; set; }
        public Contact PurchaseOrdersContact { get; set; }
        public Contact ShipmentsContact { get; set; }
        public DateTime? VendorSince { get; set; }
        public Form1099Type Form1099Type { get; set; }
        public string NameToUseOnForms { get; set; }
        public bool IncludePurchaseRepresentativeOnEmailedForms { get; set; }
        public EntityReference<Account> ExpenseAccountReference { get; set; }
        public EntityReference<Employee> PurchaseRepresentativeReference { get; set; }
    }

    public class VendorForm { public string Name { get; set; } }
}
