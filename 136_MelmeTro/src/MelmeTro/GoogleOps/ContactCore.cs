/*
 * Turns Google Contacts feed XML into named outputs on a MIRORELContext, and deletes a contact
 * over HTTP. OutputEntry walks either a whole feed or a single entry. For each entry it writes the
 * shared fields, then calls ReadContact or ReadContactGroup. ReadContact hands repeated child
 * elements to the Normalize and Add helpers, each of which builds a 1-based path, reads attributes
 * and finishes with a ".." path. All of these methods share the one parser_ instance, so each
 * helper's paths must stay balanced for the caller's loop to keep its place.
 */
using System;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
  public class ContactCore : Core
  {
	/// <summary>
	/// Service name passed to Authorize in DeleteContact to obtain the request token.
	/// </summary>
	public static readonly string SERVICE = "cp";
  public static readonly string CONTACTSERVICEURL = "https://www.google.com/m8/feeds/contacts/default/full";
  public static readonly string CONTACTGROUPSERVICEURL = "https://www.google.com/m8/feeds/groups/default/full";
  /// <summary>
  /// Builds the contacts feed URL for a domain by plain concatenation, with no encoding; e.g.
  /// "example.com" gives ".../m8/feeds/contacts/example.com/full", and a null domain gives
  /// ".../contacts//full".
  /// </summary>
  public static string GetDomainContactServiceURL(string domain)
  {
	  string domainurl = "https://www.google.com/m8/feeds/contacts/" + domain + "/full";
	  return (domainurl);
  }

	/// <summary>
	/// CONTACT and CONTACTGROUP are the two entryType values OutputEntry recognises; any other
	/// value still writes id, updated, title and etag but reads no contact or group data.
	/// </summary>
	public static readonly int CONTACT = 0;
  public static readonly int CONTACTGROUP = 1;

  /// <summary>
  /// Shared by every reading method here and dereferenced without a null check, so it must hold a
  /// loaded document before any of them runs.
  /// </summary>
  protected internal nsoftware.IPWorks.EXMLp parser_ = null;

  /// <summary>
  /// Returns the number of entry elements handled in feed mode; in single-entry mode the counter is
  /// never incremented, so the result is 0.
  /// </summary>
  protected internal int OutputEntry(MIRORELContext ctx, int entryType, bool isFeed)
  {
	  if (isFeed)
		parser_.MI("/feed");
	  else
		parser_.MI("/entry");
	  
	  // cnt counts the entries already processed and also forms their 1-based path index.
	  int cnt = 0;

	  // The paging values are filled in document order, so an entry that comes before the
	  // openSearch elements is written with whichever of them have been seen so far, possibly
	  // empty strings.
	  string totalResults = "";
    string startIndex = "";
    string itemsPerPage = "";

	  for (int i = 0; i < parser_.Bk(); i++)
	  {		
		  string name = parser_.Mq(i);
		  string val = parser_.Mp(i);

      if (isFeed)
      {
        if (name.Equals("openSearch:totalResults"))
        {
          totalResults = val;
        }
        else if (name.Equals("openSearch:startIndex"))
        {
          startIndex = val;
        }
        else if (name.Equals("openSearch:itemsPerPage"))
        {
          itemsPerPage = val;
        }
        else if (name.Equals("entry"))
        {
          // The path index is cnt + 1 because the paths are 1-based; e.g. the third entry met is
          // addressed as "./entry[3]".
          parser_.MI("./entry[" + (cnt + 1) + "]");

          // etag is read from the entry's own attribute before its children are scanned.
          ctx.SetOutput("etag", parser_.MH("etag"));
          for (int j = 0; j < parser_.Bk(); j++)
          {		
		        string fName = parser_.Mq(j);
		        string fVal = parser_.Mp(j);
			      if (fName.Equals("id"))
				      ctx.SetOutput("id", fVal);
			      else if (fName.Equals("updated"))
				      ctx.SetOutput("updated", NormalizeDateTime(fVal));
            else if (fName.Equals("title"))
              ctx.SetOutput("rss:title", fVal);
          }

          if (entryType == CONTACT)
          {
            // The current path is passed, so the equality test at the start of ReadContact
            // succeeds and no extra path call is made.
            ContactEntry cData = ReadContact(ctx, parser_.Lj());
            cData.WriteOutputs(ctx);
          }
          else if (entryType == CONTACTGROUP)
          {
            ContactGroup cData = ReadContactGroup(ctx, parser_.Lj());
            cData.WriteOutputs(ctx);
          }

          // Paging outputs are written once per entry rather than once per feed, so each entry's
          // output row carries the totals.
          Output(ctx, totalResults, startIndex, itemsPerPage);
          OutputPaging();

          cnt++;
          // Balances the "./entry[n]" path so the outer loop continues over the feed's remaining
          // children.
          parser_.MI("..");
        }
      }
      else
      {
        // For a single entry, the common fields are written while scanning, and the detailed read
        // follows after the loop.
        if (name.Equals("id"))
          ctx.SetOutput("id", val);
        else if (name.Equals("updated"))
          ctx.SetOutput("updated", NormalizeDateTime(val)); 
        else if (name.Equals("title"))
          ctx.SetOutput("rss:title", val);
      }
	  }

    // The single-entry branch reads the contact or group once, after all of the entry's direct
    // children have been scanned.
    if (!isFeed)
    {
      ctx.SetOutput("etag", parser_.MH("etag"));
      if (entryType == CONTACT)
      {
        ContactEntry cData = ReadContact(ctx, parser_.Lj());
        cData.WriteOutputs(ctx);
      }
      else if (entryType == CONTACTGROUP)
      {
        ContactGroup cData = ReadContactGroup(ctx, parser_.Lj());
        cData.WriteOutputs(ctx);
      }
      OutputPaging();
    }

    return cnt;
  }

  /// <summary>
  /// Writes the three paging strings unchanged, then writes nextindex only when another page
  /// exists; e.g. start 1, 25 per page, 60 total gives 26 &lt;= 60, so nextindex is "26", while a
  /// total of 25 gives 26 &gt; 25, so nextindex is not written.
  /// </summary>
  private void Output(MIRORELContext ctx, string totalResults, string startIndex, string itemsPerPage)
  {
    ctx.SetOutput("totalresults", totalResults);
    ctx.SetOutput("startindex", startIndex);
    ctx.SetOutput("itemsperpage", itemsPerPage);

    int totalInt = ApiHelper.StringToInt(totalResults, 0);
    int startInt = ApiHelper.StringToInt(startIndex, 0);
    int perPageInt = ApiHelper.StringToInt(itemsPerPage, 0);

    // The test uses <= because startIndex is 1-based: start 1 with 25 per page and 26 results
    // leaves item 26 still to fetch.
    if ((startInt + perPageInt) <= totalInt)
    {
      ctx.SetOutput("nextindex", (startInt + perPageInt) + "");
    }
  }

  /// <summary>
  /// Appends the parameters as a query string, joining pairs with "&amp;". Values go through
  /// ApiHelper.UrlEncode but keys are appended as they are. Pair order follows the enumerator from
  /// parameters.Keys(). A null or empty collection returns url unchanged.
  /// </summary>
  protected internal string GetCombineUrl(string url, QueryParameters parameters)
  {
    if ((parameters != null) && (parameters.GetCount() > 0))
    {
      url += "?";
      for (ParameterEnumerator itr = parameters.Keys(); itr.MoveNext(); )
      {
        string key = (string)itr.GetCurrent();
        string value = (string)parameters.GetByKey(key);
        // Only the first pair follows "?" directly; every later pair finds the URL ending in a
        // value instead, so it gets an "&" in front.
        if (!url.EndsWith("?"))
        {
          url += "&";
        }
        url += key + "=" + ApiHelper.UrlEncode(value);
      }
    }

    return (url);
  }

  /// <summary>
  /// The index is the number of emails already stored, so the n-th gd:email is addressed as [n+1];
  /// this only advances if each AddEmail raises EmailCount by one.
  /// </summary>
  private void NormalizeEmail(ContactEntry csData)
  {
    int index = csData.EmailCount();
    parser_.MI("./gd:email[" + (index + 1) + "]");
    string address = parser_.MH("address");
    // Defaults to Home. The type is taken from rel, or from label when rel is empty, and the
    // default stays only when both are empty.
    EmailAddressType emailRel = EmailAddressType.Home;
    string rel = parser_.MH("rel");
    if (ApiHelper.IsNullOrEmptyString(rel))
    {
      rel = parser_.MH("label");
    }
    if (!ApiHelper.IsNullOrEmptyString(rel))
    {
      emailRel = EmailAddressType.Parse(rel);
    }
    // A missing or unparsable primary attribute counts as false.
    bool primary =  ApiHelper.Bool(parser_.MH("primary"), false);
    csData.AddEmail(address, emailRel, primary);
    parser_.MI("..");
  }

  private void NormalizePhone(ContactEntry csData)
	{
    // Indexes by PhoneCount in the same way as emails, so each AddPhone must raise that count for
    // the next phone to be reached.
    int index = csData.PhoneCount();
    parser_.MI("./gd:phoneNumber[" + (index + 1) + "]");
		string phone = parser_.LI();
		PhoneNumberType phoneRel = PhoneNumberType.Home;
    string rel = parser_.MH("rel");
    if (ApiHelper.IsNullOrEmptyString(rel))
    {
      rel = parser_.MH("label");
    }
		if(!ApiHelper.IsNullOrEmptyString(rel))
		{
			phoneRel = PhoneNumberType.Parse(rel);
		}
		bool primary =  ApiHelper.Bool(parser_.MH("primary"), false);
		csData.AddPhone(phone, phoneRel, primary);
    parser_.MI("..");
	}

	private void NormalizeAddress(ContactEntry csData)
	{
    int index = csData.AddressCount();
    parser_.MI("./gd:structuredPostalAddress[" + (index + 1) + "]");
		// The address kind is parsed with EmailAddressType, defaulting to Home, and follows the
		// same rel-then-label fallback.
		EmailAddressType addressRel = EmailAddressType.Home;
    string rel = parser_.MH("rel");
    if (ApiHelper.IsNullOrEmptyString(rel))
    {
      rel = parser_.MH("label");
    }
    if(!ApiHelper.IsNullOrEmptyString(rel))
		{
			addressRel = EmailAddressType.Parse(rel);
		}
		bool primary =  ApiHelper.Bool(parser_.MH("primary"), false);

		string formattedAddress = "";
		string street = "";
		string postcode = "";
		string city = "";
		string region = "";
    string country = "";

    // Unrecognised children are ignored, and any part that is absent stays "", so a partial
    // address is still added.
    for(int i = 0; i < parser_.Bk(); i++)
    {
      string name = parser_.Mq(i);
      string val = parser_.Mp(i);
      if (name.Equals("gd:formattedAddress"))
      {
        formattedAddress = val;
      }
      else if (name.Equals("gd:street"))
      {
        street = val;
      }
      else if (name.Equals("gd:postcode"))
      {
        postcode = val;
      }
      else if (name.Equals("gd:city"))
      {
        city = val;
      }
      else if (name.Equals("gd:region"))
      {
        region = val;
      }
      else if (name.Equals("gd:country"))
      {
        country = val;
      }
    }
		csData.AddStructuredAddress(formattedAddress, street, postcode, city, region, country, addressRel, primary);
    parser_.MI("..");
  }

	private void NormalizeRelation(ContactEntry csData)
	{
    // The position comes from RelationCount. The kind defaults to Spouse when neither rel nor
    // label is present.
    int index = csData.RelationCount();
    parser_.MI("./gContact:relation[" + (index + 1) + "]");
    string relation = parser_.LI();
		RelationType relationRel = RelationType.Spouse;
		string rel = parser_.MH("rel");
		if (ApiHelper.IsNullOrEmptyString(rel))
		{
			rel = parser_.MH("label");
		}
		if (!ApiHelper.IsNullOrEmptyString(rel))
		{
			relationRel = RelationType.Parse(rel);
		}
    csData.AddRelation(relation, relationRel);
    parser_.MI("..");
  }

	private void NormalizeWebsite(ContactEntry csData)
	{
    // The URL comes from the href attribute rather than element content. The type defaults to Home
    // and follows the rel-then-label fallback.
    int index = csData.WebsiteCount();
    parser_.MI("./gContact:website[" + (index + 1) + "]");
    string website = parser_.MH("href");
    bool primary = ApiHelper.Bool(parser_.MH("primary"), false);
		WebsiteType websiteRel = WebsiteType.Home;
    string rel = parser_.MH("rel");
    if (ApiHelper.IsNullOrEmptyString(rel))
    {
      rel = parser_.MH("label");
    }
    if(!ApiHelper.IsNullOrEmptyString(rel))
    {
      websiteRel = WebsiteType.Parse(rel);
    }
    csData.AddWebsite(website, websiteRel, primary);
    parser_.MI("..");
  }

	private void NormalizeGroupMembershipInfo(ContactEntry csData)
	{
    // The href attribute is stored as the group identifier; no type or primary flag is read.
    int index = csData.GroupMembershipCount();
    parser_.MI("./gContact:groupMembershipInfo[" + (index + 1) + "]");
    string groupId = parser_.MH("href");
    csData.AddGroupMembership(groupId);
    parser_.MI("..");
  }

	private void NormalizeIM(ContactEntry csData)
	{
    int index = csData.InstantMessengerCount();
    parser_.MI("./gd:im[" + (index + 1) + "]");
		// The IM kind comes from the protocol attribute, not rel or label, and defaults to
		// GoogleTalk when protocol is empty.
		ImType imRel = ImType.GoogleTalk;
    string protocol = parser_.MH("protocol");
    if(!ApiHelper.IsNullOrEmptyString(protocol))
    {
      imRel = ImType.Parse(protocol);
		}
		bool primary = ApiHelper.Bool(parser_.MH("primary"), false);
    string address = parser_.MH("address");
    csData.AddInstantMessenger(address, imRel, primary);
    parser_.MI("..");
  }

	private void NormalizeEvent(ContactEntry csData)
	{
    // Events are indexed by CustomFieldCount and stored with AddCustomField, so the two must stay
    // in step for successive events to be reached.
    int index = csData.CustomFieldCount();
    parser_.MI("./gContact:event[" + (index + 1) + "]");
    string when = "";
		// Only the first gd:when child is used, through its startTime attribute; when none exists,
		// the event is added with an empty date.
		for(int i = 0; i < parser_.Bk(); i++)
		{
			string name = parser_.Mq(i);
			if(name.Equals("gd:when"))
			{
				parser_.MI("./gd:when");
        when = parser_.MH("startTime");
        parser_.MI("..");
				break;
			}
		}
    EventType eventRel = EventType.Anniversary;
		string rel = parser_.MH("rel");
		if(ApiHelper.IsNullOrEmptyString(rel))
		{
			rel = parser_.MH("label");
		}
		if(!ApiHelper.IsNullOrEmptyString(rel))
		{
			eventRel = EventType.Parse(rel);
		}
    csData.AddCustomField(when, eventRel);
    parser_.MI("..");
  }

  /// <summary>
  /// Unlike the Normalize helpers, this takes its index from the caller, because filtered-out
  /// fields are never stored and a stored count would fall behind the document position.
  /// </summary>
  private void AddUserDefinedField(ContactEntry csData, MIRORELContext ctx, int index)
  {
    // ContactUpdate instances keep every user-defined field; other callers filter by the
    // comma-separated "userdefinedfields" input.
    string useUserDefinedFields = (this is ContactUpdate) ? "ALL" : ctx.GetInput("userdefinedfields");
    EntryList selectedUserDefinedFields = SelectServiceFields(useUserDefinedFields);
    // With an empty selection the element is never visited and nothing is added; the caller still
    // advances its index.
    if (selectedUserDefinedFields.GetCount() > 0)
    {
      // Means "take all" only when "ALL" is the sole entry, matched case-sensitively; in "ALL,
      // Hobby" it is just another name to compare against keys.
      bool allSelected = selectedUserDefinedFields.GetCount() == 1 && selectedUserDefinedFields.GetItem(0).Equals("ALL");
      parser_.MI("./gContact:userDefinedField[" + (index + 1) + "]");
      string key = parser_.MH("key");
      if (!ApiHelper.IsNullOrEmptyString(key))
      {
        bool canAdd = false;
        for (int i = 0; i < selectedUserDefinedFields.GetCount(); i++)
        {
          // Names are compared in lower case; e.g. a selection "hobby" matches a key "Hobby".
          if (allSelected || selectedUserDefinedFields.GetItem(i).ToString().ToLower().Equals(key.ToLower()))
          {
            canAdd = true;
            break;
          }
        }
        if (canAdd)
        {
          string value = parser_.MH("value");
          csData.AddCustomFieldValue(key, value);
        }
      }
      parser_.MI("..");
    }
  }

  /// <summary>
  /// Mirrors AddUserDefinedField but accepts ContactBase, so contacts and groups share it; both
  /// update types keep every property.
  /// </summary>
  private void AddExtendedProperty(ContactBase cData, MIRORELContext ctx, int index)
  {
    string useExtendedProperties = ((this is ContactUpdate) || (this is ContactGroupUpdate)) ? "ALL" : ctx.GetInput("extendedproperties");
    EntryList selectedExtendedProperties = SelectServiceFields(useExtendedProperties);
    if (selectedExtendedProperties.GetCount() > 0)
    {
      bool allSelected = selectedExtendedProperties.GetCount() == 1 && selectedExtendedProperties.GetItem(0).Equals("ALL");
      parser_.MI("./gd:extendedProperty[" + (index + 1) + "]");
      string name = parser_.MH("name");
      if (!ApiHelper.IsNullOrEmptyString(name))
      {
        bool canAdd = false;
        for (int i = 0; i < selectedExtendedProperties.GetCount(); i++)
        {
          if (allSelected || selectedExtendedProperties.GetItem(i).ToString().ToLower().Equals(name.ToLower()))
          {
            canAdd = true;
            break;
          }
        }
        if (canAdd)
        {
          // null marks "no value found", which is kept apart from a value that is present but
          // empty.
          string value = null;
          ExtendedPropertyType valueType = ExtendedPropertyType.KeyValuePair;
          // If an item named "value" is found, its paired string is kept as a KeyValuePair.
          for (int i = 0; i < parser_.Bf(); i++)
          {
            string tag = parser_.Lf(i);
            if (tag.Equals("value"))
            {
              valueType = ExtendedPropertyType.KeyValuePair;
              value = parser_.MY(i);
              break;
            }
          }
          // Otherwise the property is stored as an XmlBlob. The content comes through a path built
          // from the first name parser_.Mq yields when parser_.Bk() is positive, and from
          // parser_.LI() when it is not.
          if (value == null)
          {
            valueType = ExtendedPropertyType.XmlBlob;
            if (parser_.Bk() > 0)
            {
              parser_.MI("./" + parser_.Mq(0));
              value = parser_.Lp();
              parser_.MI("..");
            }
            else
            {
              value = parser_.LI();
            }
          }
          cData.AddExtendedProperty(name, value, valueType);
        }
      }
      parser_.MI("..");
    }
  }

  /// <summary>
  /// Splits a comma-separated list into trimmed names and drops entries that ApiHelper rejects as
  /// empty; e.g. "Hobby, Pet" gives ["Hobby", "Pet"], and null or "" gives an empty list.
  /// </summary>
  private EntryList SelectServiceFields(string fieldValues)
  {
    EntryList selectedFields = new EntryList();
    if ((fieldValues != null) && (!fieldValues.Equals("")))
    {
      if (!ApiHelper.IsNullOrEmptyString(fieldValues))
      {
        string[] fields = StringHelper.StringSplit(fieldValues, ",");
        for (int i = 0; i < fields.Length; i++)
        {
          if (!ApiHelper.IsNullOrEmptyString(fields[i]))
          {
            selectedFields.Add(fields[i].Trim());
          }
        }
      }
    }
    return selectedFields;
  }

  /// <summary>
  /// Reports its result through element 0 of xmlvalue, which acts as an out parameter. The array
  /// must have at least one element, because the reset happens outside the try and would throw.
  /// </summary>
  internal bool TryGetFieldValue(string path, string xmlname, string[] xmlvalue)
  {
    bool found = false;
    xmlvalue[0] = "";

    try
    {
      parser_.MI(path);

      // There is no break, so when several items match xmlname, the last one's trimmed string is
      // the result.
      for (int i = 0; i < parser_.Bf(); i++)
      {
        string attributename = parser_.MY(i);
        string attrvalue = parser_.Lf(i);

        if (attrvalue.Equals(xmlname))
        {
          xmlvalue[0] = attributename.Trim();
          found = true;
        }
      }
    }
    catch (System.Exception) { }
    return found;
  }

  /// <summary>
  /// Matches children by exact prefixed names such as "gd:name" and sets single-valued fields
  /// directly. Repeated elements go to the helpers, each of which locates its own element by index.
  /// </summary>
  internal ContactEntry ReadContact(MIRORELContext ctx, string path)
  {
    ContactEntry csData = new ContactEntry();

    if (!parser_.Lj().Equals(path))
    {
      parser_.MI(path);
    }
    // linkIndex starts at 1 because it goes straight into a 1-based path. The other two counters
    // start at 0 because their helpers add 1.
    int linkIndex = 1, userDfIndex = 0, extPropIndex = 0;
    for (int i = 0; i < parser_.Bk(); i++)
    {
      string name = parser_.Mq(i);
      string val = parser_.Mp(i);

      // Name parts and organization parts are read from nested children, while billing info,
      // nickname and notes use the direct value read at the top of the loop.
      if (name.Equals("gd:name"))
      {
        parser_.MI("./gd:name");
        for (int j = 0; j < parser_.Bk(); j++)
        {
          string fName = parser_.Mq(j);
          string fVal = parser_.Mp(j);
          if (fName.Equals("gd:fullName"))
            csData.SetFullName(fVal);
          else if (fName.Equals("gd:namePrefix"))
            csData.SetNamePrefix(fVal);
          else if (fName.Equals("gd:givenName"))
            csData.SetGivenName(fVal);
          else if (fName.Equals("gd:additionalName"))
            csData.SetAdditionalName(fVal);
          else if (fName.Equals("gd:familyName"))
            csData.SetFamilyName(fVal);
          else if (fName.Equals("gd:nameSuffix"))
            csData.SetNameSuffix(fVal);
        }
        parser_.MI("..");
      }
      else if (name.Equals("gContact:billingInformation"))
        csData.SetBillingInfo(val);
      else if (name.Equals("gContact:birthday"))
      {
        parser_.MI("./gContact:birthday");
        // Birthday is taken from the when attribute and gender from the value attribute, not from
        // element text.
        csData.SetBirthday(parser_.MH("when"));
        parser_.MI("..");
      }
      else if (name.Equals("gContact:gender"))
      {
        parser_.MI("./gContact:gender");
        csData.SetGender(parser_.MH("value"));
        parser_.MI("..");
      }
      else if (name.Equals("gd:organization"))
      {
        parser_.MI("./gd:organization");
        for (int j = 0; j < parser_.Bk(); j++)
        {
          string fName = parser_.Mq(j);
          string fVal = parser_.Mp(j);
          if (fName.Equals("gd:orgName"))
            csData.SetOrgName(fVal);
          else if (fName.Equals("gd:orgTitle"))
            csData.SetOrgTitle(fVal);
        }
        parser_.MI("..");
      }
      else if (name.Equals("gContact:nickname"))
        csData.SetNickname(val);
      else if (name.Equals("content"))
        csData.SetNotes(val);
      else if (name.Equals("link"))
      {
        parser_.MI("./link[" + linkIndex + "]");
        string relAtt = parser_.MH("rel");
        if (!ApiHelper.IsNullOrEmptyString(relAtt))
        {
          if (relAtt.Equals("self"))
            csData.SetSelfLink(parser_.MH("href"));
          else if (relAtt.Equals("edit"))
            csData.SetEditLink(parser_.MH("href"));
          else if (relAtt.Equals("http://schemas.google.com/contacts/2008/rel#photo"))
            csData.SetPhotoLink(parser_.MH("href"));
        }
        // Advanced for every link, including ones whose rel is not self, edit or photo, so later
        // links are still addressed at the right index.
        linkIndex++;
        parser_.MI("..");
      }
      else if (name.Equals("gd:email"))
        NormalizeEmail(csData);
      else if (name.Equals("gd:phoneNumber"))
        NormalizePhone(csData);
      else if (name.Equals("gd:structuredPostalAddress"))
        NormalizeAddress(csData);
      else if (name.Equals("gContact:relation"))
        NormalizeRelation(csData);
      else if (name.Equals("gContact:website"))
        NormalizeWebsite(csData);
      else if (name.Equals("gContact:event"))
        NormalizeEvent(csData);
      else if (name.Equals("gContact:groupMembershipInfo"))
        NormalizeGroupMembershipInfo(csData);
      else if (name.Equals("gd:im"))
        NormalizeIM(csData);
      else if (name.Equals("gContact:userDefinedField"))
      {
        AddUserDefinedField(csData, ctx, userDfIndex);
        userDfIndex++;
      }
      else if (name.Equals("gd:extendedProperty"))
      {
        AddExtendedProperty(csData, ctx, extPropIndex);
        extPropIndex++;
      }
    }
    return (csData);
  }

  /// <summary>
  /// Reads a group's name, self and edit links, system flag and extended properties from the
  /// current entry.
  /// </summary>
  internal ContactGroup ReadContactGroup(MIRORELContext ctx, string path)
  {
    ContactGroup ctData = new ContactGroup();

    if (!parser_.Lj().Equals(path))
    {
      parser_.MI(path);
    }
    int linkIndex = 1, extPropIndex = 0;
    for (int i = 0; i < parser_.Bk(); i++)
    {
      string name = parser_.Mq(i);
      string val = parser_.Mp(i);

      if (name.Equals("title"))
      {
        // Strips a "System Group" prefix; e.g. "System Group: Friends" becomes "Friends", while
        // "Team: A" keeps its full title because the first part differs.
        string[] title = StringHelper.StringSplit(val, ": ");
        if ((title.Length > 1) && (title[0].Equals("System Group")))
        {
          ctData.SetGroupName(title[1]);
        }
        else
        {
          ctData.SetGroupName(val);
        }
      }
      else if (name.Equals("link"))
      {
        parser_.MI("./link[" + linkIndex + "]");
        string relAtt = parser_.MH("rel");
        if (!ApiHelper.IsNullOrEmptyString(relAtt))
        {
          if (relAtt.Equals("self"))
            ctData.SetSelfLink(parser_.MH("href"));
          else if (relAtt.Equals("edit"))
            ctData.SetEditLink(parser_.MH("href"));
        }
        linkIndex++;
        parser_.MI("..");
      }
      else if (name.Equals("gContact:systemGroup"))
        ctData.SetIsSystemGroup(true);
      else if (name.Equals("gd:extendedProperty"))
      {
        AddExtendedProperty(ctData, ctx, extPropIndex);
        extPropIndex++;
      }
    }
    return (ctData);
  }

  /// <summary>
  /// Needs the "editlink" input as the target URL. It deletes the contact and then records success
  /// on the context.
  /// </summary>
  internal void DeleteContact(MIRORELContext ctx)
  {
    Context = ctx;

    string token = Authorize(ctx, ContactCore.SERVICE);
    string url = ctx.GetInput("editlink");
    string etag = ctx.GetInput("etag");

    QueryParameters httpparams = new QueryParameters();
    // A supplied etag makes the delete conditional on the stored version; without one, "*" is sent
    // so the delete applies to any version.
    if (!ApiHelper.IsNullOrEmptyString(etag))
    {
      httpparams.SetByKey("If-Match", etag);
    }
    else
    {
      httpparams.SetByKey("If-Match", "*");
    }

    // Sends a DELETE with no body and version "3.0", using the token obtained above. If the
    // request throws, none of the outputs below are written.
    this.HttpRequest(Core.REQUEST_DELETE, null, token, url, httpparams, "3.0");

    ctx.SetOutput("editlink", url);
    ctx.SetOutput("success", "true");	

    // Pushes the editlink and success outputs as one result item.
    ctx.PushItem();
  }
	/// <summary>
	/// Lists each contact output name with its description. Names ending in "#" belong to the
	/// repeated fields that the Normalize helpers collect, such as emails, phones, addresses,
	/// relations, websites and IMs.
	/// </summary>
	protected internal static string OutContact =
	@"<output name=etag                        desc='Note, the quotation marks are part of the etag.' /><output name=id                          desc='The id of the contact.' /><output name=updated                     desc='The last update time.' /><output name=fullname                    desc='The full name of the contact.' /><output name=nameprefix                  desc='The name prefix of the contact.' /><output name=givenname                   desc='The first name of the contact.' /><output name=additionalname              desc='The middle name of the contact.' /><output name=familyname                  desc='The last name of the contact.' /><output name=namesuffix                  desc='The name suffix of the contact.' /><output name=nickname                    desc='The nickname of the contact.' /><output name=billinginfo                 desc='The billing information of the contact.' /><output name=birthday                    desc='The birthday of the contact.' /><output name=gender                      desc='The gender of the person represented by the contact.' /><output name=notes                       desc='The notes added for the contact.' /><output name=orgname                     desc='The name of the organization the contact belongs to.' /><output name=orgtitle                    desc='The title of the contact in the organization.' /><output name=photo                       desc='The photo link of the contact.' /><output name=event_customtype#           desc='The custom event type of the contact.' /><output name=event_custom#               desc='The custom event value of the contact.' /><output name=event_anniversary#          desc='The anniversaries of the contact.' /><output name=group#                      desc='The group the contact belongs to.' /><output name=email_home#                 desc='The home email of the contact.' /><output name=email_work#                 desc='The work email of the contact.' /><output name=email_customtype#           desc='The custom email type of the contact.' /><output name=email_custom#               desc='The custom email value of the contact.' /><output name=phonenumber_home#           desc='The home phone number of the contact.' /><output name=phonenumber_work#           desc='The work phone number of the contact.' /><output name=phonenumber_mobile#         desc='The mobile phone number of the contact.' /><output name=phonenumber_googlevoice#    desc='The google voice phone number of the contact.' /><output name=phonenumber_customtype#     desc='The custom phone number type of the contact.' /><output name=phonenumber_custom#         desc='The custom phone number value of the contact.' /><output name=homefax#                    desc='The home fax of the contact.' /><output name=workfax#                    desc='The work fax of the contact.' /><output name=pager#                      desc='The pager of the contact.' /><output name=address_home#               desc='The home address of the contact.' /><output name=address_home_city#          desc='The home city of the contact.' /><output name=address_home_country#       desc='The home country of the contact.' /><output name=address_home_postcode#      desc='The home postcode of the contact.' /><output name=address_home_region#        desc='The home region of the contact.' /><output name=address_home_street#        desc='The home street of the contact.' /><output name=address_work#               desc='The work address of the contact.' /><output name=address_work_city#          desc='The work city of the contact.' /><output name=address_work_country#       desc='The work country of the contact.' /><output name=address_work_postcode#      desc='The work postcode of the contact.' /><output name=address_work_region#        desc='The work region of the contact.' /><output name=address_work_street#        desc='The work street of the contact.' /><output name=address_customtype#         desc='The custom address type of the contact.' /><output name=address_custom#              desc='The custom address of the contact.' /><output name=address_custom_city#         desc='The custom city of the contact.' /><output name=address_custom_country#      desc='The custom country of the contact.' /><output name=address_custom_postcode#     desc='The custom postcode of the contact.' /><output name=address_custom_region#       desc='The custom region of the contact.' /><output name=address_custom_street#       desc='The custom street of the contact.' /><output name=relation_assistant#         desc='The assistant of the contact.' /><output name=relation_brother#           desc='The brother of the contact.' /><output name=relation_child#             desc='The child of the contact.' /><output name=relation_domesticpartner#   desc='The domestic partner of the contact.' /><output name=relation_father#            desc='The father of the contact.' /><output name=relation_friend#            desc='The friend of the contact.' /><output name=relation_manager#           desc='The manager of the contact.' /><output name=relation_mother#            desc='The mother of the contact.' /><output name=relation_parent#            desc='The parent of the contact.' /><output name=relation_partner#           desc='The partner of the contact.' /><output name=relation_referredby#        desc='The referred by of the contact.' /><output name=relation_relative#          desc='The relative of the contact.' /><output name=relation_sister#            desc='The sister of the contact.' /><output name=relation_spouse#            desc='The spouse of the contact.' /><output name=relation_customtype#        desc='The custom relation type of the contact.' /><output name=relation_custom#            desc='The custom relation value of the contact.' /><output name=website_homepage#           desc='The homepage website of the contact.' /><output name=website_blog#               desc='The work website of the contact.' /><output name=website_profile#            desc='The profile website of the contact.' /><output name=website_home#               desc='The home website of the contact.' /><output name=website_work#               desc='The work website of the contact.' /><output name=website_ftp#                desc='The ftp website of the contact.' /><output name=website_customtype#         desc='The custom website type of the contact.' /><output name=website_custom#             desc='The custom website value of the contact.' /><output name=im_googletalk#              desc='The Google Talk IM of the contact.' /><output name=im_aim#                     desc='The AIM IM of the contact.' /><output name=im_yahoo#                   desc='The Yahoo IM of the contact.' /><output name=im_skype#                   desc='The Skype IM of the contact.' /><output name=im_qq#                      desc='The QQ IM of the contact.' /><output name=im_msn#                     desc='The MSN IM of the contact.' /><output name=im_icq#                     desc='The ICQ IM of the contact.' /><output name=im_jabber#                  desc='The Jabber IM of the contact.' /><output name=im_customtype#              desc='The custom IM type of the contact.' /><output name=im_custom#                  desc='The custom IM value of the contact.' /><output name=selflink                    desc='The self link of the contact.' /><output name=editlink                    desc='The edit link of the contact.' />";
  }
}
