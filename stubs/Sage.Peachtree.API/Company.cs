// Stand-in for the Sage 50 SDK company, factories and entity lists: the company keeps its
// entities in memory; a factory creates new entities and empty lists; a list loads the company's
// entities of its type that pass the load modifiers' filter, in their sort order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage.Peachtree.API
{
    public class Company : IDisposable
    {
        readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();

        public Company(CompanyIdentifier identifier)
        {
            CompanyIdentifier = identifier;
            Factories = new FactoryCollection(this);
        }

        public CompanyIdentifier CompanyIdentifier { get; private set; }
        public FactoryCollection Factories { get; private set; }

        internal void Store(Entity e) { entities[e.Key.Guid] = e; }
        internal void Remove(Entity e) { entities.Remove(e.Key.Guid); }
        internal T Find<T>(Guid key) where T : Entity { Entity e; return entities.TryGetValue(key, out e) ? e as T : null; }
        internal IEnumerable<T> All<T>() where T : Entity { return entities.Values.OfType<T>(); }

        public void Close() { }
        public void Dispose() { }
    }

    public class EntityFactory<TEntity, TList> where TEntity : Entity, new() where TList : EntityList<TEntity>, new()
    {
        readonly Company company;
        internal EntityFactory(Company company) { this.company = company; }

        public TEntity Create() { return new TEntity { Company = company }; }

        public TList List() { var list = new TList(); list.Company = company; return list; }
    }

    public class FactoryCollection
    {
        internal FactoryCollection(Company c)
        {
            AccountFactory = new EntityFactory<Account, AccountList>(c);
            CustomerFactory = new EntityFactory<Customer, CustomerList>(c);
            VendorFactory = new EntityFactory<Vendor, VendorList>(c);
            EmployeeFactory = new EntityFactory<Employee, EmployeeList>(c);
            InventoryItemFactory = new EntityFactory<InventoryItem, InventoryItemList>(c);
            JobFactory = new EntityFactory<Job, JobList>(c);
            SalesTaxCodeFactory = new EntityFactory<SalesTaxCode, SalesTaxCodeList>(c);
            SalesOrderFactory = new EntityFactory<SalesOrder, SalesOrderList>(c);
            SalesInvoiceFactory = new EntityFactory<SalesInvoice, SalesInvoiceList>(c);
            CustomerCreditMemoFactory = new EntityFactory<CustomerCreditMemo, CustomerCreditMemoList>(c);
            PurchaseOrderFactory = new EntityFactory<PurchaseOrder, PurchaseOrderList>(c);
            PurchaseInvoiceFactory = new EntityFactory<PurchaseInvoice, PurchaseInvoiceList>(c);
            VendorCreditMemoFactory = new EntityFactory<VendorCreditMemo, VendorCreditMemoList>(c);
        }

        public EntityFactory<Account, AccountList> AccountFactory { get; private set; }
        public EntityFactory<Customer, CustomerList> CustomerFactory { get; private set; }
        public EntityFactory<Vendor, VendorList> VendorFactory { get; private set; }
        public EntityFactory<Employee, EmployeeList> EmployeeFactory { get; private set; }
        public EntityFactory<InventoryItem, InventoryItemList> InventoryItemFactory { get; private set; }
        public EntityFactory<Job, JobList> JobFactory { get; private set; }
        public EntityFactory<SalesTaxCode, SalesTaxCodeList> SalesTaxCodeFactory { get; private set; }
        public EntityFactory<SalesOrder, SalesOrderList> SalesOrderFactory { get; private set; }
        public EntityFactory<SalesInvoice, SalesInvoiceList> SalesInvoiceFactory { get; private set; }
        public EntityFactory<CustomerCreditMemo, CustomerCreditMemoList> CustomerCreditMemoFactory { get; private set; }
        public EntityFactory<PurchaseOrder, PurchaseOrderList> PurchaseOrderFactory { get; private set; }
        public EntityFactory<PurchaseInvoice, PurchaseInvoiceList> PurchaseInvoiceFactory { get; private set; }
        public EntityFactory<VendorCreditMemo, VendorCreditMemoList> VendorCreditMemoFactory { get; private set; }
    }

    public abstract class EntityList<T> : IEnumerable<T> where T : Entity
    {
        List<T> items = new List<T>();

        internal Company Company { get; set; }

        public int Count { get { return items.Count; } }

        public T this[int index] { get { return items[index]; } }

        public void Load() { Load(LoadModifiers.Create()); }

        public void Load(LoadModifiers modifiers)
        {
            IEnumerable<T> all = Company == null ? Enumerable.Empty<T>() : Company.All<T>();
            if (modifiers != null && modifiers.Filters != null) all = all.Where(e => modifiers.Filters.Matches(e));
            if (modifiers != null && modifiers.Sort != null) all = modifiers.Sort.Apply(all);
            items = all.ToList();
        }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class AccountList : EntityList<Account> { }
    public class CustomerList : EntityList<Customer> { }
    public class VendorList : EntityList<Vendor> { }
    public class EmployeeList : EntityList<Employee> { }
    public class InventoryItemList : EntityList<InventoryItem> { }
    public class JobList : EntityList<Job> { }
    public class SalesTaxCodeList : EntityList<SalesTaxCode> { }
    public class SalesOrderList : EntityList<SalesOrder> { }
    public class SalesInvoiceList : EntityList<SalesInvoice> { }
    public class CustomerCreditMemoList : EntityList<CustomerCreditMemo> { }
    public class PurchaseOrderList : EntityList<PurchaseOrder> { }
    public class PurchaseInvoiceList : EntityList<PurchaseInvoice> { }
    public class VendorCreditMemoList : EntityList<VendorCreditMemo> { }
}

namespace Sage.Peachtree.API.Collections.Generic
{
    /// <summary>A filter over entity properties: "Type.Property" paths, constants and comparisons.</summary>
    public class FilterExpression
    {
        readonly Func<object, object> evaluate;

        protected FilterExpression(Func<object, object> evaluate) { this.evaluate = evaluate; }

        internal object Evaluate(object entity) { return evaluate(entity); }

        internal bool Matches(object entity) { return Evaluate(entity) as bool? == true; }

        public static PropertyFilterExpression Property(string path) { return new PropertyFilterExpression(path); }

        public static FilterExpression Constant(object value) { return new FilterExpression(e => value); }

        public static FilterExpression StringConstant(string value) { return Constant(value); }

        public static FilterExpression Equal(FilterExpression left, FilterExpression right) { return Compare(left, right, c => c == 0); }
        public static FilterExpression NotEqual(FilterExpression left, FilterExpression right) { return Compare(left, right, c => c != 0); }
        public static FilterExpression LessThan(FilterExpression left, FilterExpression right) { return Compare(left, right, c => c < 0); }
        public static FilterExpression LessThanOrEqual(FilterExpression left, FilterExpression right) { return Compare(left, right, c => c <= 0); }
        public static FilterExpression GreaterThan(FilterExpression left, FilterExpression right) { return Compare(left, right, c => c > 0); }
        public static FilterExpression GreaterThanOrEqual(FilterExpression left, FilterExpression right) { return Compare(left, right, c => c >= 0); }

        public static FilterExpression Contains(FilterExpression left, FilterExpression right)
        {
            return new FilterExpression(e => Convert.ToString(left.Evaluate(e) ?? "").IndexOf(Convert.ToString(right.Evaluate(e) ?? ""), StringComparison.OrdinalIgnoreCase) >= 0);
        }

        public static FilterExpression AndAlso(FilterExpression left, FilterExpression right) { return new FilterExpression(e => left.Matches(e) && right.Matches(e)); }
        public static FilterExpression OrElse(FilterExpression left, FilterExpression right) { return new FilterExpression(e => left.Matches(e) || right.Matches(e)); }

        static FilterExpression Compare(FilterExpression left, FilterExpression right, Func<int, bool> test)
        {
            return new FilterExpression(e => test(CompareValues(left.Evaluate(e), right.Evaluate(e))));
        }

        internal static int CompareValues(object a, object b)
        {
            if (a is EntityKey) a = ((EntityKey)a).Guid;
            if (b is EntityKey) b = ((EntityKey)b).Guid;
            if (a is EntityReference) a = ((EntityReference)a).Guid;
            if (b is EntityReference) b = ((EntityReference)b).Guid;
            if (a == null || b == null) return a == null && b == null ? 0 : a == null ? -1 : 1;
            if (a.GetType() != b.GetType() && a is IConvertible && b is IConvertible)
                try { b = Convert.ChangeType(b, a.GetType(), System.Globalization.CultureInfo.InvariantCulture); } catch (Exception) { }
            var ca = a as IComparable;
            return ca != null && a.GetType() == b.GetType() ? ca.CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString());
        }
    }

    public class PropertyFilterExpression : FilterExpression
    {
        internal PropertyFilterExpression(string path) : base(e => Read(e, path)) { PropertyPath = path; }

        public string PropertyPath { get; private set; }

        /// <summary>"Customer.ID" reads ID from the entity; the first step names the entity type.</summary>
        internal static object Read(object entity, string path)
        {
            object value = entity;
            foreach (string step in path.Split('.').Skip(1))
            {
                if (value == null) return null;
                var p = value.GetType().GetProperty(step);
                value = p == null ? null : p.GetValue(value, null);
            }
            return value;
        }
    }

    public class SortExpression
    {
        readonly string path;
        readonly bool descending;

        SortExpression(string path, bool descending) { this.path = path; this.descending = descending; }

        public static SortExpression OrderByAscending(PropertyFilterExpression property) { return new SortExpression(property.PropertyPath, false); }
        public static SortExpression OrderByDescending(PropertyFilterExpression property) { return new SortExpression(property.PropertyPath, true); }

        internal IEnumerable<T> Apply<T>(IEnumerable<T> items)
        {
            var comparer = Comparer<object>.Create(FilterExpression.CompareValues);
            return descending
                ? items.OrderByDescending(i => PropertyFilterExpression.Read(i, path), comparer)
                : items.OrderBy(i => PropertyFilterExpression.Read(i, path), comparer);
        }
    }

    public class LoadModifiers
    {
        LoadModifiers() { }
        public static LoadModifiers Create() { return new LoadModifiers(); }
        public FilterExpression Filters { get; set; }
        public SortExpression Sort { get; set; }
    }
}
