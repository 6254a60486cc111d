/*
 * Turns a RetrieveMultiple response into IHv records that are handed one by one to rC. bm numbers
 * each element of the result: its entities, their attribute and formatted-value pairs, and nested
 * party entities. OX collects each attribute's pieces into current. When the attribute pair's
 * state 18 is handled, AddAttribute writes the attribute into entity according to its type and
 * then resets current. Handling an Entity (state 11) runs EmitEntity, which names, sends and
 * replaces entity.
 */
using System;
using System.Data;
using System.Data.CData;

namespace rms220i {
  internal sealed class IDI: IIK {
    /// <summary>
    /// Record being built; it is replaced with a new IHv only after a successful emit.
    /// </summary>
    private IHv entity = null;

    /// <summary>
    /// Working state of the attribute pair being read; AddAttribute copies it and then resets it.
    /// </summary>
    private IDI.AttributeState current = null;

    /// <summary>
    /// Party being read inside a nested entity; state 37 pushes it to current.Parties and replaces
    /// it.
    /// </summary>
    private IDI.PartyItem party = new IDI.PartyItem();

    /// <summary>
    /// Copies of each finished attribute, keyed by attribute key; cleared on each emit.
    /// </summary>
    private MsK attributes = new MsK();

    // Constructors
    public IDI(ItN context) : base(context) {
      entity = new IHv();
      current = new IDI.AttributeState();
      attributes = new MsK();
    }

    // Methods
    protected internal override void bz(int state, string name) {
      // bz records this.V() as the attribute type in state 21 and as the aliased type in state 30.
      // AddAttribute branches on both.
      if (state == 21) current.Type = this.V();
      else if (state == 30) current.AliasType = this.V();
    }

    protected internal override void OX(int state, string name, string text) {
      // Every text passes through AC.OC before any state uses it.
      text = AC.OC(text);
      string cookie;

      switch (state) {
        default: break;
        case  1: break;
        // Both an Entity (11) and the RetrieveMultipleResult (4) emit. States 7 and 8 write into
        // entity, so the IHv emitted at state 4 carries MoreRecords and the paging cookie.
        case 11: EmitEntity(); break;
        case 18: AddAttribute(); break;
        case  4: EmitEntity(); break;

        case  7: entity.v = text; break;
        // The cookie comes from cix rather than from text. It is rewritten by RepairPagingCookie,
        // then by AC.OC, then by AC.OA, in that order.
        case  8:
          cookie = RepairPagingCookie(cix.ToString());
          entity.O = AC.OC(cookie);
          entity.O = AC.OA(entity.O);
          break;

        // Every Reset in AddAttribute clears EntityName. It therefore reaches EmitEntity only if
        // the LogicalName is handled after the entity's last attribute.
        case 16: current.EntityName = text; break;
        case 20: current.Key = text; break;
        case 21: current.Text = text; break;
        case 30: current.InnerValue = text; break;
        case 25: current.AliasAttributeName = text; break;
        case 26: current.AliasEntityName = text; break;
        case 27: current.ReferenceId = text; break;
        case 29: current.ReferenceName = text; break;
        case 28: current.ReferenceLogicalName = text; break;
        case 35: current.AliasValue = text; break;
        // Values are joined with ';'. text is added bare while AC.OJ holds for the list and after
        // a separator otherwise, so 1 then 2 can give 1;2.
        case 44: current.OptionValues += AC.OJ(current.OptionValues) ? text : ";" + text; break;

        case 32: current.AliasId = text; break;
        case 34: current.AliasName = text; break;
        case 33: current.AliasLogicalName = text; break;

        // Each finished pair of a nested entity becomes one party; states 38 to 42 and 50 set its
        // fields.
        case 37:
          current.Parties.Add(party);
          party = new IDI.PartyItem();
          break;
        // Groups the parties gathered so far under the attribute key, ':' and the entity Id: key k
        // and Id 1 give k:1. It then starts a new list, so the nested entity's attributes must be
        // handled before its Id.
        case 45: current.Collections.d(current.Key + ":" + text, current.Parties); current.Parties = new HNz <IDI.PartyItem>(); break;
        case 38: current.ItemKey = text; party.Key = text; break;
        case 39:
          // A plain value fills party.Value only when AC.OJ holds for it, so a Value already
          // stored by state 50 keeps priority.
          if (AC.OJ(party.Value)) {
            party.Value = text;
          }
          break;
        case 50: party.Value = text; break;
        case 40: party.Id = text; break;
        case 41: party.Name = text; break;
        case 42: party.LogicalName = text; break;

        case 22: current.FormattedKey = text; break;
        case 23: current.FormattedValue = text; break;
        // Each formatted pair goes straight into entity, using the last key and value read.
        case 19: entity.g(current.FormattedKey, current.FormattedValue); break;
      }
    }

    protected internal override int bm(int state, string name) {
      int next = 255;

      switch (state) {
        default: break;

        // 255 marks any element with no rule in the current state.
        case  0: if (name.Equals("Envelope"                      )) next =  1; break;
        case  1: if (name.Equals("Body"                          )) next =  2; break;
        case  2: if (name.Equals("RetrieveMultipleResponse"      )) next =  3; break;
        case  3: if (name.Equals("RetrieveMultipleResult"        )) next =  4; break;
        case  4: if (   name.Equals("Entities"                   )) next =  5;
            else if (name.Equals("EntityName"                    )) next =  6;
            else if (name.Equals("MoreRecords"                   )) next =  7;
            else if (name.Equals("PagingCookie"                  )) next =  8;
            else if (name.Equals("TotalRecordCount"              )) next =  9;
            else if (name.Equals("TotalRecordCountLimitExceeded" )) next = 10;
          break;
        case  5: if (name.Equals("Entity")) next = 11; break;
        case 11:
          if (   name.Equals("Attributes"             )) next = 12;
          else if (name.Equals("EntityState"          )) next = 13;
          else if (name.Equals("FormattedValues"      )) next = 14;
          else if (name.Equals("Id"                   )) next = 15;
          else if (name.Equals("LogicalName"          )) next = 16;
          else if (name.Equals("RelatedEntities"      )) next = 17;
          break;
        case 12: if (name.Equals("KeyValuePairOfstringanyType")) next = 18; break;
        case 14: if (name.Equals("KeyValuePairOfstringstring" )) next = 19; break;

        case 18:
          if (   name.Equals("key"  )) next = 20;
          else if (name.Equals("value")) next = 21;
          break;
        case 19:
          if (   name.Equals("key"  )) next = 22;
          else if (name.Equals("value")) next = 23;
          break;
        case 21:
          if (   name.Equals("AttributeLogicalName")) next = 25;
          else if (name.Equals("Entities"          )) next = 24;
          else if (name.Equals("EntityLogicalName" )) next = 26;
          else if (name.Equals("Id"                )) next = 27;
          else if (name.Equals("LogicalName"       )) next = 28;
          else if (name.Equals("Name"              )) next = 29;
          else if (name.Equals("OptionSetValue"    )) next = 43;
          else if (name.Equals("Value"             )) next = 30;
          break;

        case 24: if (name.Equals("Entity")) next = 31; break;
        case 30:
          if (   name.Equals("Id"        )) next = 32;
          else if (name.Equals("Name"      )) next = 34;
          else if (name.Equals("Value"     )) next = 35;
          else if (name.Equals("LogicalName")) next = 33;
          break;
        case 31:
          if (   name.Equals("Attributes")) next = 36;
          else if (name.Equals("Id"        )) next = 45;
          break;
        case 36: if (name.Equals("KeyValuePairOfstringanyType")) next = 37; break;
        case 37:
          if (   name.Equals("key"  )) next = 38;
          else if (name.Equals("value")) next = 39;
          break;
        case 39:
          if (   name.Equals("Id"       )) next = 40;
          else if (name.Equals("Name"     )) next = 41;
          else if (name.Equals("LogicalName" )) next = 42;
          else if (name.Equals("Value"           )) next = 50;
          break;
        case 43: if (name.Equals("Value")) next = 44; break;
      }
      return next;
    }

    /// <summary>
    /// Only the exact sequence &amp;amp;;&amp;lt is rewritten, to &amp;gt;&amp;lt through AC.hF.
    /// Any other cookie is returned as given.
    /// </summary>
    private string RepairPagingCookie(string cookie) {
      string repaired;
      if (cookie.Contains("&amp;;&lt")) {
        cookie = AC.hF(cookie, "&amp;;&lt", "&gt;&lt");
      }
      repaired = cookie;
      return repaired;
    }

    private void AddAttribute() {
      MCx ids;
      MCx names;
      MCx logicalNames;
      int externalCount;
      int partyCount, namedCount;
      MCx externalNames;
      MsR keys;
      bool hasParty;
      string key;
      MCx addresses;
      HNz <IDI.PartyItem> items;
      int index;
      IDI.PartyItem item;
      int missing;

      // InnerValue, taken from a nested Value element, becomes Value unless AC.OJ holds for it or
      // the type is aliasedvalue. Aliased values keep it apart for the alias branch.
      if (!(AC.OJ(current.InnerValue) || AC.tx(current.Type, "aliasedvalue"))) {
        current.Value = current.InnerValue;
      }

      if (AC.tx(current.Type, "money") || AC.tx(current.Type, "optionsetvalue")) {
        entity.w(current.Key, current.Value, current.Type);
      } else if (AC.tx(current.Type, "entityreference")) {
        // A reference splits into three columns: key_id, key_name and key_logicalname.
        entity.w(current.Key + "_id", current.ReferenceId, current.Type);
        entity.w(current.Key + "_name", current.ReferenceName, current.Type);
        entity.w(current.Key + "_logicalname", current.ReferenceLogicalName, current.Type);
      } else if (AC.tx(current.Type, "entitycollection")) {
        ids = new MCx();
        names = new MCx();
        logicalNames = new MCx();
        externalCount = 0;
        partyCount = 0;
        namedCount = 0;
        externalNames = new MCx();

        keys = current.Collections.a();
        while (keys.kA()) {
          hasParty = false;
          key = (string)keys.kG();
          addresses = new MCx();
          items = current.Collections.H(key);
          index = 0;
          while (index < items.br()) {
            item = items.hC(index);
            // Items whose key matches IHN.lN count as parties. Each adds its id, name and logical
            // name wherever AC.OJ does not hold for that value. addressused items collect
            // addresses for the group.
            if (AC.tx(item.Key, IHN.lN)) {
              hasParty = true;
              partyCount++;
              if (!AC.OJ(item.Id)) {
                ids.kC(item.Id).kC(";");
              }
              if (!AC.OJ(item.Name)) {
                namedCount++;
                names.kC(item.Name).kC(";");
              }
              if (!AC.OJ(item.LogicalName)) {
                logicalNames.kC(item.LogicalName).kC(";");
              }
            } else if (AC.tx(item.Key, "addressused")) {
              addresses.kC(item.Value).kC(";");
            }
            index = index + 1;
          }
          // A group with no party but some address counts as one external entry, and its addresses
          // are kept.
          if (!(hasParty || addresses.c() <= 0)) {
            externalCount++;
            externalNames.kC(addresses.ToString());
          }
        }
        // Unnamed parties are padded with NULL; after all named ones, not at their own position.
        // For example, groups {party id 1, name X}, {party id 2, no name} and {address a} give
        // names X;NULL;a; and ids 1;2;external;.
        for (missing = partyCount - namedCount; missing > 0; missing--) {
          names.kC("NULL;");
        }
        // Each external group adds one external; to ids and one to logical names.
        if (externalNames.c() > 0) {
          names.kC(externalNames.ToString());
          for (index = 0; index < externalCount; index++) {
            ids.kC("external;");
            logicalNames.kC("external;");
          }
        }

        entity.w(current.Key + "_ids", ids.ToString(), current.Type);
        entity.w(current.Key + "_names", names.ToString(), current.Type);
        entity.w(current.Key + "_logicalnames", logicalNames.ToString(), current.Type);
      } else if (AC.tx(current.Type, "aliasedvalue")) {
        if (AC.tx(current.AliasType, "money") || AC.tx(current.AliasType, "optionsetvalue")) {
          entity.o(current.Key, current.AliasValue, current.AliasType, current.AliasEntityName, current.AliasAttributeName);
        } else if (AC.tx(current.AliasType, "entityreference")) {
          entity.o(current.Key + "_id", current.AliasId, current.AliasType, current.AliasEntityName, current.AliasAttributeName);
          entity.o(current.Key + "_name", current.AliasName, current.AliasType, current.AliasEntityName, current.AliasAttributeName);
          entity.o(current.Key + "_logicalname", current.AliasLogicalName, current.AliasType, current.AliasEntityName, current.AliasAttributeName);
        } else if (AC.tx(current.AliasType, "entitycollection")) {
          // do nothing.
        } else {
          entity.o(current.Key, current.InnerValue, current.AliasType, current.AliasEntityName, current.AliasAttributeName);
        }
      } else if (AC.tx(current.Type, "optionsetvaluecollection")) {
        entity.w(current.Key, current.OptionValues, current.Type);
      } else {
        // Fallback for other types: Value, or the value element's own Text when AC.OJ holds for
        // Value.
        entity.w(current.Key, AC.OJ(current.Value) ? current.Text : current.Value, current.Type);
      }

      // The copy is taken before Reset clears current for the next pair.
      attributes.a(current.Key, new IDI.AttributeState(current));
      // set these values to their default state so they aren't carried over
      current.Reset();
    }

    /// <summary>
    /// Names entity from current.EntityName and passes it to rC; on success it clears attributes
    /// and starts a new IHv. If any step throws, G receives the message and entity is kept, so
    /// later attributes go into the same IHv.
    /// </summary>
    private void EmitEntity() {
      try {
        entity.l = current.EntityName;
        rC (entity);
        attributes.Clear();
        entity = new IHv();
      } catch (Exception Ex) {
        G = AC.kL("The XML could not be parsed: {0}", new string[] {
          AC.Fr(Ex)
        });
      }
    }

    /// <summary>
    /// Scratch values of one attribute pair; Reset empties all strings and both party containers.
    /// </summary>
    private sealed class AttributeState {
      // Methods
      public void Reset() {
        this.Key = "";
        this.Type = "";
        this.Text = "";
        this.Value = "";
        this.EntityName = "";
        this.OptionValues = "";
        this.ReferenceId = "";
        this.ReferenceName = "";
        this.ReferenceLogicalName = "";
        this.ItemKey = "";
        this.AliasEntityName = "";
        this.AliasAttributeName = "";
        this.Extra = "";
        this.InnerValue = "";
        this.AliasType = "";
        this.AliasValue = "";
        this.AliasId = "";
        this.AliasName = "";
        this.AliasLogicalName = "";
        this.FormattedKey = "";
        this.FormattedValue = "";
        this.Parties.Clear();
        this.Collections.Clear();
      }

      // Constructors
      public AttributeState() {
        Reset();
      }
      /// <summary>
      /// Copy used for attributes. EntityName, OptionValues and Collections are not copied and keep
      /// their defaults.
      /// </summary>
      public AttributeState(IDI.AttributeState source) {
        this.Key = source.Key;
        this.Type = source.Type;
        this.Text = source.Text;
        this.Value = source.Value;
        this.ReferenceId = source.ReferenceId;
        this.ReferenceName = source.ReferenceName;
        this.ReferenceLogicalName = source.ReferenceLogicalName;
        this.ItemKey = source.ItemKey;
        this.AliasEntityName = source.AliasEntityName;
        this.AliasAttributeName = source.AliasAttributeName;
        this.Extra = source.Extra;
        this.AliasType = source.AliasType;
        this.InnerValue = source.InnerValue;
        this.AliasValue = source.AliasValue;
        this.AliasId = source.AliasId;
        this.AliasName = source.AliasName;
        this.AliasLogicalName = source.AliasLogicalName;
        this.FormattedKey = source.FormattedKey;
        this.FormattedValue = source.FormattedValue;
        this.Parties.c(source.Parties);
      }

      // Fields
      public string Key = "";
      public string Type = "";
      public string Text = "";
      public string Value = "";
      public string OptionValues = "";
      public string EntityName = "";
      public string ReferenceId = "";
      public string ReferenceName = "";
      public string ReferenceLogicalName = "";
      public string ItemKey = "";
      public string AliasEntityName = "";
      public string AliasAttributeName = "";
      public string Extra = "";
      public string InnerValue = "";
      public string AliasType = "";
      public string AliasValue = "";
      public string AliasId = "";
      public string AliasName = "";
      public string AliasLogicalName = "";
      public string FormattedKey = "";
      public string FormattedValue = "";
      public HNz <IDI.PartyItem> Parties = new HNz <IDI.PartyItem>();
      public Hzs <string, HNz <IDI.PartyItem>> Collections = new Hzs <string, HNz <IDI.PartyItem>>();
    }
    /// <summary>
    /// One key/value pair of a nested party entity, with a reference id, name and logical name when
    /// present.
    /// </summary>
    private sealed class PartyItem {
      // Fields
      public string Key, Value, Id, Name, LogicalName;
    }
  }
}
