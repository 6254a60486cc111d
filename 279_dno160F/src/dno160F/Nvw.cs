/*
 * Holds static lookup data as string constants and arrays. The first group gives the spellings of
 * setting names such as AccountId and Version. R and F give the paths to the fault string and
 * fault code in an error response. The remaining arrays form two sets of parallel tables, one for
 * 54 transaction type names and one for 24 item type names. Within each set, entries at the same
 * index describe the same type, so a table can only be changed at a position by changing every
 * array of that set together.
 */
using System;
using EvdeFen.NetSuite;
using EvdeFen.NetSuite.System;

namespace dno160F {
  internal class Nvw {
    /// <summary>
    /// Each field holds the exact text of one setting name, so code compares against these
    /// constants rather than repeating the spelling.
    /// </summary>
    public static readonly string beq = "AccountId";
    public static readonly string k = "AggregateColumnMode";
    public static readonly string j = "UseAggregatePostfix";
    public static readonly string ber = "ApplicationId";
    public static readonly string bes = "BatchSize";
    public static readonly string p = "ColumnSizes";
    public static readonly string d = "CountWarningsAsErrors";
    public static readonly string U = "DataCenter";
    public static readonly string t = "DefaultAggregateSize";
    public static readonly string q = "DefaultColumnSize";
    public static readonly string v = "DisableMandatoryCustomFieldValidation";
    public static readonly string x = "IgnoreReadOnly";
    public static readonly string s = "IncludeChildTables";
    public static readonly string a = "IncludeCustomFieldColumns";
    public static readonly string bet = "IncludeCustomListTables";
    public static readonly string c = "IncludeCustomRecordTables";
    public static readonly string beu = "IncludeCustomTransactions";
    public static readonly string w = "IncludeReferenceColumns";
    public static readonly string I = "LogoutUnknownSessions";
    public static readonly string N = "Pagesize";
    public static readonly string G = "RequestMemorizedTransactions";
    public static readonly string bev = "RoleId";
    public static readonly string H = "MaximumConcurrentSessions";
    public static readonly string m = "MaximumRequestRetries";
    public static readonly string bew = "NetsuiteMetadataFolder";
    public static readonly string z = "SessionTimeout";
    public static readonly string kB = "UseAsyncServices";
    public static readonly string kk = "UseInternalNamesForCustomizations";
    public static readonly string kj = "UserTimezoneOffset";
    public static readonly string kF = "UseSandbox";
    public static readonly string kE = "UseSelectedColumns";
    public static readonly string kp = "UseSessions";
    public static readonly string kd = "UseSimpleNames";
    public static readonly string kU = "Version";
    public static readonly string kt = "WarningAsError";
    public static readonly string kq = "WebServiceHost";

    public static double B = 2016.1;

    /// <summary>
    /// Path to the fault string of an error response.
    /// </summary>
    public static string[] R = {"/Envelope/Body/Fault/faultstring"};

    /// <summary>
    /// Path to the code inside the fault detail; the child of detail is addressed by the positional
    /// step [1] rather than by name.
    /// </summary>
    public static string[] F = {"/Envelope/Body/Fault/detail/[1]/code"};

    /// <summary>
    /// Master list of 54 transaction type names. T, E and S are indexed in step with it.
    /// </summary>
    public static string[] l = new string[]{"AssemblyBuild", "AssemblyUnbuild", "Bill", "BillCCard", "BillPayment", "BinWorksheet", "BinTransfer", "CashRefund", "CashSale", "CCardRefund", "Check", "Commission", "CreditCard", "CreditMemo", "CurrencyRevaluation", "CustomerDeposit", "CustomerRefund", "CustomerPayment", "CustomTransaction", "Deposit", "DepositApplication", "Estimate", "ExpenseReport", "InterCompanyJournalEntry", "InterCompanyTransferOrder", "InventoryAdjustment", "InventoryCostRevaluation", "InventoryCount", "InventoryDistribution", "InventoryTransfer", "InventoryWorksheet", "Invoice", "ItemFulfillment", "ItemReceipt", "JournalEntry", "Opportunity", "PaycheckJournal", "Payment", "PurchaseOrder", "Quote", "ReturnAuthorization", "SalesOrder", "SalesTaxPayment", "StatementCharge", "Transfer", "TransferOrder", "VendorBill", "VendorCredit", "VendorPayment", "VendorReturnAuthorization", "WorkOrder", "WorkOrderIssue", "WorkOrderCompletion", "WorkOrderClose"};

    /// <summary>
    /// Index-aligned with l, holding one underscore-prefixed name per transaction, with "" where a
    /// type has none. Example: JournalEntry at index 34 pairs with "_journal", while BillCCard at
    /// index 3 pairs with "".
    /// </summary>
    public static string[] T = new string[]{"_assemblyBuild", "_assemblyUnbuild", "_bill", "", "_billPayment", "_binWorksheet", "_binTransfer", "_cashRefund", "_cashSale", "", "_check", "", "", "_creditMemo", "", "_customerDeposit", "_customerRefund", "_customerPayment", "_custom", "_deposit", "_depositApplication", "_estimate", "_expenseReport", "", "", "_inventoryAdjustment", "", "", "", "_inventoryTransfer", "", "_invoice", "_itemFulfillment", "_itemReceipt", "_journal", "_opportunity", "_paycheckJournal", "_payment", "_purchaseOrder", "", "_returnAuthorization", "_salesOrder", "", "", "", "_transferOrder", "_vendorBill", "_vendorCredit", "_vendorPayment", "_vendorReturnAuthorization", "_workOrder", "_workOrderIssue", "_workOrderCompletion", "_workOrderClose"};

    /// <summary>
    /// Index-aligned with l, grouping transactions by a shared name; Invoice, CashSale and
    /// SalesOrder all map to "Sale". Entries left as "" have no group.
    /// </summary>
    public static string[] E = new string[]{"AssemblyBuild", "AssemblyBuild", "Purchase", "", "VendorPayment", "", "", "Sale", "Sale", "Purchase", "Purchase", "", "Purchase", "Sale", "", "CustomerPayment", "CustomerPayment", "CustomerPayment", "CustomTransaction", "Deposit", "", "Sale", "ExpenseReport", "Journal", "TransferOrder", "InventoryAdjustment", "InventoryAdjustment", "InventoryAdjustment", "", "", "InventoryAdjustment", "Sale", "ItemFulfillment", "ItemReceipt", "Journal", "Opportunity", "", "VendorPayment", "Purchase", "Sale", "Sale", "Sale", "", "", "", "TransferOrder", "Purchase", "Purchase", "VendorPayment", "Purchase", "AssemblyBuild", "AssemblyBuild", "AssemblyBuild", "AssemblyBuild"};

    /// <summary>
    /// A second grouping aligned with l. It often repeats E but differs in places, such as "Build"
    /// for AssemblyBuild and "" for the payment types.
    /// </summary>
    public static string[] S = new string[]{"Build", "Build", "Purchase", "", "", "", "", "Sale", "Sale", "Purchase", "Purchase", "", "Purchase", "Sale", "", "", "", "", "", "", "", "Sale", "ExpenseReport", "Journal", "TransferOrder", "", "", "", "", "", "", "Sale", "ItemFulfillment", "ItemReceipt", "Journal", "Opportunity", "", "", "Purchase", "Sale", "Sale", "Sale", "", "", "", "TransferOrder", "Purchase", "Purchase", "", "Purchase", "AssemblyBuild", "AssemblyBuild", "Build", "Build"};

    /// <summary>
    /// Master list of 24 item type names; Y, b, u and h are indexed in step with it.
    /// </summary>
    public static string[] o = new string[]{"AssemblyItem", "DescriptionItem", "DiscountItem", "DownloadItem", "GiftCertificateItem", "InventoryItem", "ItemGroup", "KitItem", "LotNumberedAssemblyItem", "LotNumberedInventoryItem", "MarkupItem", "NonInventoryPurchaseItem", "NonInventoryResaleItem", "NonInventorySaleItem", "OtherChargePurchaseItem", "OtherChargeResaleItem", "OtherChargeSaleItem", "PaymentItem", "SerializedAssemblyItem", "SerializedInventoryItem", "ServicePurchaseItem", "ServiceResaleItem", "ServiceSaleItem", "SubtotalItem"};

    /// <summary>
    /// Base name per item, shared by related kinds; for example, InventoryItem,
    /// LotNumberedInventoryItem and SerializedInventoryItem all map to "_inventoryItem".
    /// </summary>
    public static string[] Y = new string[]{"_assembly", "_description", "_discount", "_downloadItem", "_giftCertificateItem", "_inventoryItem", "_itemGroup", "_kit", "_assembly", "_inventoryItem", "_markup", "_nonInventoryItem", "_nonInventoryItem", "_nonInventoryItem", "_otherCharge", "_otherCharge", "_otherCharge", "_payment", "_assembly", "_inventoryItem", "_service", "_service", "_service", "_subtotal"};

    /// <summary>
    /// Usage suffix per item, filled only for the purchase, resale and sale variants;
    /// NonInventoryPurchaseItem at index 11 gives "_forPurchase".
    /// </summary>
    public static string[] b = new string[]{"", "", "", "", "", "", "", "", "", "", "", "_forPurchase", "_forResale", "_forSale", "_forPurchase", "_forResale", "_forSale", "", "", "", "_forPurchase", "_forResale", "_forSale", ""};

    /// <summary>
    /// Comma-separated suffix choices per item. AssemblyItem and InventoryItem list four choices,
    /// lot-numbered and serialized kinds list one each, and the rest have none.
    /// </summary>
    public static string[] u = new string[]{"_standard,_average,_lifo,_fifo", "", "", "", "", "_standard,_average,_lifo,_fifo", "", "", "_lotNumbered", "_lotNumbered", "", "", "", "", "", "", "", "", "_serialized", "_serialized", "", "", "", ""};

    /// <summary>
    /// Aligned with o like the others, but every entry is empty.
    /// </summary>
    public static string[] h = new string[]{"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""};

    /// <summary>
    /// The private constructor keeps the class from being instantiated, so it is used only through
    /// its static members.
    /// </summary>
    private Nvw() {
    }
  }
}//end-package
