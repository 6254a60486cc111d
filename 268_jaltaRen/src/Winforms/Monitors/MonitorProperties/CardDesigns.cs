/*
 * Builds the list of card designs a user can pick from for one monitor type. It merges personal
 * designs kept in the docking state with shared designs loaded from the profile state service. The
 * constructor runs a fixed pipeline. Stored designs whose serialized data lacks a card id get
 * their row key written back and are saved again. Personal and permitted shared designs are
 * merged, a built-in default fills an empty list, known default ids get localized names, and the
 * rows are reordered. Callers then read the merged and shared sets, check permissions and
 * deserialize a chosen design with FindWith.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors.Configuration;
using jaltaRen.WinForms.Monitors.Reusable;
using ICardLayoutProvider = jaltaRen.WinForms.CustomControls.ICardLayoutProvider;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;

namespace jaltaRen.WinForms.Monitors.MonitorProperties
{
  public class CardDesigns
  {
    private readonly EMonitorType mMonitorType;
    private readonly IList<Guid> mSortOrder;
    private readonly IList<Guid> mReadonlyCards;
    /// <summary>
    /// Starts as an empty set and is replaced by the service result in AddSharedDesigns; unlike
    /// mAllDesigns it is filtered by access but not by monitor type.
    /// </summary>
    private DSMonitorCardDesign mSharedDesigns;
    /// <summary>
    /// Merged result for this monitor type; personal rows go in first, so a shared row with the
    /// same key is skipped.
    /// </summary>
    private readonly DSMonitorCardDesign mAllDesigns;
    /// <summary>
    /// Serialized default layouts keyed by monitor type, filled by CreateDefaultDesigns and read
    /// only by AddDefaultDesign.
    /// </summary>
    private IDictionary<EMonitorType, string> mDefaultCardMap;
    private readonly ExtendedPrincipal mSecurity;

    public CardDesigns(EMonitorType aMonitorType)
      : this(aMonitorType, MonitorConfig.GetConfig().CardSortOrder(aMonitorType), MonitorConfig.GetConfig().ReadonlyCards())
    {
    }

    private CardDesigns(EMonitorType aMonitorType, IList<Guid> aSortOrder, IList<Guid> aReadonlyCards)
    {
      // The principal must be set before ConfigureAvailableDesigns, because AddLocalDesigns and
      // CanAccessCard run permission checks on it. Likewise CreateDefaultDesigns must run first so
      // AddDefaultDesign can read mDefaultCardMap.
      mSecurity = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
      mMonitorType = aMonitorType;
      mSortOrder = aSortOrder;
      mReadonlyCards = aReadonlyCards;
      mSharedDesigns = new DSMonitorCardDesign();
      mAllDesigns = new DSMonitorCardDesign();
      CreateDefaultDesigns();
      ConfigureAvailableDesigns();
    }

    public bool CanManageSharedDesigns
    {
      get
      {
        // Each permission check writes the "operation" parameter of the shared principal before
        // calling CheckAccess, so the value left there is that of the last check made.
        mSecurity.AuthorizationParameters["operation"] = "uuid://OPERATION/managecarddesigns";
        return mSecurity.CheckAccess();
      }
    }

    public bool CanManagePersonalDesigns
    {
      get
      {
        mSecurity.AuthorizationParameters["operation"] = "uuid://OPERATION/ManagePersonalCardDesigns";
        return mSecurity.CheckAccess();
      }
    }

    public ICardLayoutProvider FindWith(Lookup aLookup)
    {
      return FindWith(aLookup.Id);
    }

    public ICardLayoutProvider FindWith(Guid aCardId)
    {
      DSMonitorCardDesign.tblMonitorCardDesignsRow row = mAllDesigns.tblMonitorCardDesigns.FindByPkey(aCardId);
      if (row != null)
      {
        // The row's key and shared flag are written onto the deserialized design, overriding what
        // the stored data holds; an unknown id yields null.
        var design = Serializer.Deserialize<ICardLayoutProvider>(row.DesignData);
        design.CardId = row.Pkey;
        design.IsShared = row.IsShared;
        return design;
      }
      return null;
    }

    public DSMonitorCardDesign Shared()
    {
      return mSharedDesigns;
    }

    public DSMonitorCardDesign All()
    {
      return mAllDesigns;
    }

    public bool IsReadonly(Guid aCardDesignId)
    {
      // The readonly list comes from configuration and does not depend on which designs were
      // loaded.
      return mReadonlyCards.Contains(aCardDesignId);
    }

    public bool Contains(Guid aCardId)
    {
      return mAllDesigns.tblMonitorCardDesigns.FindByPkey(aCardId) != null;
    }

    public DSMonitorCardDesign.tblMonitorCardDesignsRow First()
    {
      // Expects at least one row, since Rows[0] on an empty table throws. With a configured order,
      // this is the first id of that order that is present; failing that, the first row by name.
      return (DSMonitorCardDesign.tblMonitorCardDesignsRow)All().tblMonitorCardDesigns.Rows[0];
    }

    private void ConfigureAvailableDesigns()
    {
      // The order matters. Personal rows are added before shared ones, so duplicates resolve to
      // the personal copy. The default is added only if both left the list empty. Names are
      // translated before sorting because rows outside the configured order are sorted by
      // DesignName.
      EnsureSavedCardsHaveGuids();
      AddLocalDesigns();
      AddSharedDesigns();
      AddDefaultDesign();
      TranslateDefaultCardNames();
      SortDesigns();
    }

    private void TranslateDefaultCardNames()
    {
      TranslateDefaultNames(mAllDesigns);
      TranslateDefaultNames(mSharedDesigns);
    }

    /// <summary>
    /// Maps built-in card ids to localized names from resources; filled once by the static
    /// constructor and applied to both sets by TranslateDefaultNames.
    /// </summary>
    private static readonly Dictionary<Guid, string> mDefaultCardNames = new Dictionary<Guid, string>();
    /// <summary>
    /// Card id that CanAccessCard refuses before any permission check, so it is removed from the
    /// shared set.
    /// </summary>
    private static readonly Guid mSilentMonitorLyncDefaultCardDesignId = new Guid("37e10af1-2412-4896-8b72-ba6c42c25a9d");

    private static void TranslateDefaultNames(DSMonitorCardDesign aCardDesigns)
    {
      foreach (DSMonitorCardDesign.tblMonitorCardDesignsRow row in aCardDesigns.tblMonitorCardDesigns.Rows)
      {
        if (mDefaultCardNames.ContainsKey(row.Pkey))
        {
          row.DesignName = mDefaultCardNames[row.Pkey];
        }
      }
    }

    /// <summary>
    /// Each resource string is assigned to several ids, so rows with any of those ids get the same
    /// display name.
    /// </summary>
    static CardDesigns()
    {
      string callerIdCard = MonitorResources.CallerIdCard;
      mDefaultCardNames[new Guid("11000000-0000-0000-0000-000000000011")] = callerIdCard;
      mDefaultCardNames[new Guid("22000000-0000-0000-0000-000000000022")] = callerIdCard;
      mDefaultCardNames[new Guid("33000000-0000-0000-0000-000000000033")] = callerIdCard;
      string classicCard = MonitorResources.ClassicCard;
      mDefaultCardNames[new Guid("10000000-0000-0000-0000-000000000001")] = classicCard;
      mDefaultCardNames[new Guid("20000000-0000-0000-0000-000000000002")] = classicCard;
      mDefaultCardNames[new Guid("30000000-0000-0000-0000-000000000003")] = classicCard;
      mDefaultCardNames[Guid.Empty] = classicCard;
      string callCostCard = MonitorResources.CallCostCard;
      mDefaultCardNames[new Guid("11100000-0000-0000-0000-000000000111")] = callCostCard;
      mDefaultCardNames[new Guid("22200000-0000-0000-0000-000000000222")] = callCostCard;
      mDefaultCardNames[new Guid("33300000-0000-0000-0000-000000000333")] = callCostCard;
      
    }

    private static void EnsureSavedCardsHaveGuids()
    {
        EnforceCardGuid(GetLocalCards(), false);
        EnforceCardGuid(GetSharedCards(), true);
        
    }

    /// <summary>
    /// A null set is skipped. A row's key is copied into its serialized design only when the data
    /// deserializes and its CardId is empty; other rows are left as they are.
    /// </summary>
    private static void EnforceCardGuid(DSMonitorCardDesign aCardDesigns, bool aIsShared)
    {
      if(aCardDesigns != null) {
        bool lDesignsChanged = false;
        foreach (DSMonitorCardDesign.tblMonitorCardDesignsRow row in aCardDesigns.tblMonitorCardDesigns)
        {
          ICardLayoutProvider design = Serializer.Deserialize<ICardLayoutProvider>(row.DesignData);
          if (design != null && design.CardId == Guid.Empty)
          {
            design.CardId = row.Pkey;
            row.DesignData = design.ToBase64String();
            lDesignsChanged = true;
          }
        }
        // Nothing is written unless at least one row was changed.
        SaveCards(aCardDesigns, lDesignsChanged, aIsShared);
      }
    }

    private static void SaveCards(DataSet aCardDesigns, bool lDesignsChanged, bool aIsShared)
    {
      if (lDesignsChanged)
      {
        // For shared sets, only the changed rows go to the service via GetChanges; personal sets
        // are stored whole under the same "CARDDESIGN" property that GetLocalCards reads.
        if (aIsShared)
          ServiceFactory.Configuration.CreateProfileStateService().SaveCardDesigns(new SaveCardDesignsRequest { CardDesignData = (DSMonitorCardDesign)aCardDesigns.GetChanges() });
        else
            DockingState.SetGlobalProperty("CARDDESIGN", aCardDesigns);
      }
    }

    private bool CanAccessCard(Guid id)
    {
      // This id is refused before the unrestricted check, so even users with unrestricted access
      // do not get it.
      if (id == mSilentMonitorLyncDefaultCardDesignId)
      {
        return false;
      }
      if (HasUnrestrictedAccess())
      {
        return true;
      }
      mSecurity.AuthorizationParameters["operation"] = "uuid://CardDesign/" + id.ToString("D");
      return mSecurity.CheckAccess();
    }


    private bool HasUnrestrictedAccess()
    {
      mSecurity.AuthorizationParameters["operation"] = "uuid://CardDesign/unrestricted";
      return mSecurity.CheckAccess();
    }

    private void SortDesigns()
    {
      // With an empty configured order, the rows stay in the order they were added.
      if (mSortOrder.Count > 0)
      {
        // Example: order [A], with rows A, B and C named "c", "a" and "b". The name-sorted copy is
        // B, C, A. AddOrderedRows moves A first, and AddRows appends B and C, giving A, B, C.
        DSMonitorCardDesign.tblMonitorCardDesignsDataTable importTable = UnsortedTable();
        AddOrderedRows(importTable);
        AddRows(importTable);
      }
    }

    private DSMonitorCardDesign.tblMonitorCardDesignsDataTable UnsortedTable()
    {
      var importTable = new DSMonitorCardDesign.tblMonitorCardDesignsDataTable();
      // Rows are copied in name order into a detached table, and the source table is then cleared,
      // so the temporary table holds the only copy until the rows are imported back.
      foreach (DataRow row in mAllDesigns.tblMonitorCardDesigns.Select(string.Empty, "DesignName ASC"))
      {
        importTable.ImportRow(row);
      }
      importTable.AcceptChanges();
      mAllDesigns.tblMonitorCardDesigns.Clear();
      return importTable;
    }

    private void AddRows(IEnumerable<DSMonitorCardDesign.tblMonitorCardDesignsRow> aUnsortedTable)
    {
      foreach (DSMonitorCardDesign.tblMonitorCardDesignsRow row in aUnsortedTable)
      {
        mAllDesigns.tblMonitorCardDesigns.ImportRow(row);
      }
    }

    private void AddOrderedRows(DSMonitorCardDesign.tblMonitorCardDesignsDataTable aUnsortedTable)
    {
      foreach (Guid cardId in mSortOrder)
      {
        DataRow row = aUnsortedTable.FindByPkey(cardId);
        if (row != null)
        {
          mAllDesigns.tblMonitorCardDesigns.ImportRow(row);
          // Removing the row keeps AddRows from importing it a second time; ids in the order that
          // match no row are ignored.
          aUnsortedTable.Rows.Remove(row);
        }
      }
    }

    private void CreateDefaultDesigns()
    {
      mDefaultCardMap = new Dictionary<EMonitorType, string>();
      mDefaultCardMap[EMonitorType.Agent] = AStateCardLayoutProvider<AgentStateCardLayoutProvider>.Default().ToBase64String();
      mDefaultCardMap[EMonitorType.Employee] = AStateCardLayoutProvider<EmployeeStateCardLayoutProvider>.Default().ToBase64String();
      mDefaultCardMap[EMonitorType.Extension] = AStateCardLayoutProvider<ExtensionStateCardLayoutProvider>.Default().ToBase64String();
    }

    private void AddSharedDesigns()
    {
      DSMonitorCardDesign sharedCardDesigns = GetSharedCards();
      if(sharedCardDesigns != null) {
        // If the service returns null, mSharedDesigns keeps the empty set from the constructor and
        // no shared rows are merged.
        mSharedDesigns = sharedCardDesigns;
        // Filtering is done on the shared set itself before merging, so refused cards are absent
        // from Shared() and never reach All() from this set.
        RemoveRestricedCardsFrom(mSharedDesigns);
        AddMatchingRows(mSharedDesigns, true);
      }
    }

    private static DSMonitorCardDesign GetSharedCards()
    {
      var lLoadCardDesigns = ServiceFactory.Configuration.CreateProfileStateService().LoadCardDesigns(new LoadCardDesignsRequest());
      // Errors in the response are checked before CardDesignData is read.
      lLoadCardDesigns.CheckErrorsAndThrow();
      return lLoadCardDesigns.CardDesignData;
    }

    private void RemoveRestricedCardsFrom(DSMonitorCardDesign aDesigns)
    {
      foreach (DSMonitorCardDesign.tblMonitorCardDesignsRow row in aDesigns.tblMonitorCardDesigns)
      {
        if (!CanAccessCard(row.Pkey))
        {
          row.Delete();
        }
      }
      // Delete only marks rows during the loop; AcceptChanges then drops the marked rows and
      // leaves the rest unchanged.
      aDesigns.AcceptChanges();
    }

    private void AddLocalDesigns()
    {
      // Personal designs are included only when the user may manage them, and they do not pass
      // through CanAccessCard.
      if (CanManagePersonalDesigns)
      {
        DSMonitorCardDesign localCardDesigns = GetLocalCards();
        if (localCardDesigns != null)
        {
          AddMatchingRows(localCardDesigns, false);
        }
      }
    }

    private static DSMonitorCardDesign GetLocalCards()
    {
      return (DSMonitorCardDesign)DockingState.GetGlobalProperty("CARDDESIGN");
    }

    private void AddMatchingRows(DSMonitorCardDesign aCardDesign, bool aIsShared)
    {
      foreach (DSMonitorCardDesign.tblMonitorCardDesignsRow row in aCardDesign.tblMonitorCardDesigns)
      {
        // Rows of other monitor types are skipped, and so is any key already present, so the set
        // merged first wins.
        if ((row.MonitorType == (int) mMonitorType) && (mAllDesigns.tblMonitorCardDesigns.FindByPkey(row.Pkey) == null))
        {
          // The flag is set on the source row too, so the passed set also carries it afterwards.
          row.IsShared = aIsShared;
          // A new row is built from the values and accepted at once, so merged rows are Unchanged
          // rather than Added.
          mAllDesigns.tblMonitorCardDesigns.Rows.Add(row.ItemArray).AcceptChanges();
        }
      }
    }

    private void AddDefaultDesign()
    {
      // Only the three monitor types set in CreateDefaultDesigns have a default. The fallback row
      // is keyed with the same id the static constructor maps to the classic card name, so its
      // name lookup succeeds.
      if (mDefaultCardMap.ContainsKey(mMonitorType) && (mAllDesigns.tblMonitorCardDesigns.Count == 0))
      {
        int monitorType = (int) mMonitorType;
        mAllDesigns.tblMonitorCardDesigns.AddtblMonitorCardDesignsRow(Guid.Empty, (byte) monitorType, mDefaultCardMap[mMonitorType], mDefaultCardNames[Guid.Empty], false, Guid.Empty);
      }
    }

    /// <summary>
    /// Pairs a design's id with its name; ToString returns the name, and FindWith(Lookup) resolves
    /// the id back to a design.
    /// </summary>
    public class Lookup
    {
      private readonly string mName;
      private readonly Guid mId;

      public Lookup(DSMonitorCardDesign.tblMonitorCardDesignsRow aDesign)
      {
        mName = aDesign.DesignName;
        mId = (Guid) aDesign["Pkey"];
      }

      public Guid Id
      {
        get { return mId; }
      }

      public override string ToString()
      {
        return mName;
      }
    }
  }
}
