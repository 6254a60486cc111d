/*
 * Updates one existing contact in place. Exec fetches the contact entry from its edit link and
 * loads it into a ContactEntry through the XML parser. It then applies each supplied input on top
 * of that entry and sends the whole entry back with an If-Match header. An input that is left out
 * (null) leaves the stored value alone, while each repeated typed list (events, emails, phones,
 * addresses, relations, websites, IMs) replaces the stored items of every type named in the
 * request. Every validation throw comes before the update request, so a rejected input sends
 * nothing; Info returns the operation's input and output description.
 */
namespace MelmeTro.GoogleOps
{
  using System;
  using System.Collections.Generic;
  using App.Pairs;

  public class ContactUpdate : ContactCore, RSBOperation
  {

    /// <summary>
    /// Reads every input from rsbContext and writes success plus the updated contact's fields back
    /// to it; an OperationException thrown before the final update request leaves the stored
    /// contact untouched on the server.
    /// </summary>
    public void Exec(RSBContext rsbContext)
    {
   
      // When the caller only wants the method list, fill it in here and return without running
      // the update below.
      if (ApiHelper.InMethodList())
      {
        ApiHelper.PopulateMethodList(rsbContext, null);
        return;
      }

      // The client and context are assigned before any of the inherited request helpers below are
      // called.
      Client = new GoogleClient(rsbContext);
      Context = rsbContext;

      String sAuth = Authorize(rsbContext, SERVICE);

      // This edit link is used only to fetch the current entry; the update itself goes to the edit
      // link read back from that entry.
      String sEditURI = rsbContext.GetInput("editlink");

      // Create our initial HttpRequest
      String strxml = this.HttpRequest(Core.REQUEST_GET, null, sAuth, sEditURI, "3.0");

      // An empty fetch response is reported as a missing contact instead of being handed to the
      // parser.
      if (ApiHelper.IsNullOrEmpty(strxml))
      {
        throw new OperationException("The contact specified is not found.");
      }

      // The fetched XML is loaded into the parser before ReadContact runs, and the editable
      // contact is read from its "/entry" root.
      parser_ = new nsoftware.IPWorks.EXMLp();
      parser_.CacheContent = true;
      parser_.Config("CacheContent=true");
      parser_.InputData = strxml;

      ContactEntry xPathCol = ReadContact(rsbContext, "/entry");
      String sEtag = rsbContext.GetInput("etag");
      QueryParameters header = new QueryParameters();

      // With a supplied etag the server applies the update only if the contact still has that
      // version; without one, If-Match "*" matches any version, so the update overwrites whatever
      // is stored.
      if (!ApiHelper.IsNullOrEmpty(sEtag))
      {
        header.Put("If-Match", sEtag);
      }
      else
      {
        header.Put("If-Match", "*");
      }

      //set the UserSpecifiedFullname
      String sFullname = rsbContext.GetInput("fullname");
      //set the UserSpecifiedNamePrefix
      String sNamePrefix = rsbContext.GetInput("namePrefix");
      //set the UserSpecifiedGivenName
      String sGivenName = rsbContext.GetInput("givenName");
      //set the UserSpecifiedMiddleName
      String sMiddleName = rsbContext.GetInput("additionalName");
      //set the UserSpecifiedFamilyName
      String sFamilyName = rsbContext.GetInput("familyName");
      //set the UserSpecifiedNameSuffix
      String sNameSuffix = rsbContext.GetInput("nameSuffix");

      // Set the name
      if (sFullname != null)
      {
        // They modified the full name, therefore overwrite all other fields
        if (sFullname.Equals(""))
          throw new OperationException("The name of the contact must be specified.");

        // A non-null full name wins over the separate name parts: the parts are blanked even if
        // they were also supplied, so fullname="Ann Lee" together with givenName="Ann" stores only
        // the full name.
        xPathCol.SetFullName(sFullname);
        xPathCol.SetNamePrefix("");
        xPathCol.SetGivenName("");
        xPathCol.SetAdditionalName("");
        xPathCol.SetFamilyName("");
        xPathCol.SetNameSuffix("");
      }
      else if (sNamePrefix != null || sGivenName != null || sMiddleName != null ||
              sFamilyName != null || sNameSuffix != null)
      {
        // They modified one of the seperated fields, therefore update just those
        if ((ApiHelper.IsNullOrEmpty(sNamePrefix) && ApiHelper.IsNullOrEmpty(sGivenName) &&
              ApiHelper.IsNullOrEmpty(sMiddleName) && ApiHelper.IsNullOrEmpty(sFamilyName) &&
              ApiHelper.IsNullOrEmpty(sNameSuffix)))
          throw new OperationException("The name of the contact must be specified.");

        // Only the parts that were supplied change; givenName="Ann" with all other parts null
        // keeps the stored prefix, middle name, family name and suffix. The check above rejects
        // input where every supplied part is empty, such as familyName="" alone.
        if (sNamePrefix != null)
          xPathCol.SetNamePrefix(sNamePrefix);
        if (sGivenName != null)
          xPathCol.SetGivenName(sGivenName);
        if (sMiddleName != null)
          xPathCol.SetAdditionalName(sMiddleName);
        if (sFamilyName != null)
          xPathCol.SetFamilyName(sFamilyName);
        if (sNameSuffix != null)
          xPathCol.SetNameSuffix(sNameSuffix);
      }

      //set the nick name
      String sNickname = rsbContext.GetInput("nickname");
      // For these single fields null means leave unchanged, while an empty string is still passed
      // to the setter.
      if (sNickname != null)
        xPathCol.SetNickname(sNickname);

      //set the org name
      String sOrgname = rsbContext.GetInput("orgname");
      if (sOrgname != null)
        xPathCol.SetOrgName(sOrgname);

      //set the org title
      String sOrgtitle = rsbContext.GetInput("orgtitle");
      if (sOrgtitle != null)
        xPathCol.SetOrgTitle(sOrgtitle);

      //set the billing info
      String sBillingInfo = rsbContext.GetInput("billinginfo");
      if (sBillingInfo != null)
        xPathCol.SetBillingInfo(sBillingInfo);

      //set the UserSpecifiedGender
      String sGender = rsbContext.GetInput("gender");
      if (sGender != null)
        xPathCol.SetGender(sGender);

      String sBirthday = rsbContext.GetInput("birthday");
      if (sBirthday != null)
        xPathCol.SetBirthday(sBirthday);

      String sNotes = rsbContext.GetInput("notes");
      if (sNotes != null)
        xPathCol.SetNotes(sNotes);

      // Deal with the inputs
      EntryList checkedShTypes = new EntryList();
      int eventTypeCount = rsbContext.GetInputCount("eventtype");
      // Events are read from "event#n" when any such input exists, otherwise from "when#n";
      // indexes are 1-based, so value n pairs with eventtype#n.
      string evKeyName = rsbContext.GetInputCount("event") > 0 ? "event" : "when";
      int eventInCount = rsbContext.GetInputCount(evKeyName);

      checkedShTypes.Clear();
      for (int i = 0; i < eventInCount; i++)
      {
        string eventvalue = rsbContext.GetInput(evKeyName + "#" + (i + 1));

        // More values than types fails at the first value without a type; extra types beyond the
        // value count are ignored.
        if (i >= eventTypeCount)
        {
          throw new OperationException("You must specify an equal number of Event Types and Event Values");
        }

        EventType eventType = EventType.Parse(rsbContext.GetInput("eventtype#" + (i + 1)));
        // The first use of a type removes all stored events of that type, so the request replaces
        // them; later values of the same type are added alongside.
        if (!checkedShTypes.Contains(eventType))
        {
          xPathCol.RemoveCustomFields(eventType);
          checkedShTypes.Add(eventType);
        }

        if (!ApiHelper.IsNullOrEmpty(eventvalue))
        {
          xPathCol.AddCustomField(eventvalue, eventType);
        }
        else if (eventvalue != null && eventvalue.Equals(""))
        {
          // An empty value removes every event of that type again, including ones added earlier in
          // this loop; two ANNIVERSARY inputs with the second empty leave no anniversary at all.
          xPathCol.RemoveCustomFields(eventType);
        }
      }

      int emailTypeCount = rsbContext.GetInputCount("emailaddresstype");
      int emailInCount = rsbContext.GetInputCount("emailaddress");

      checkedShTypes.Clear();
      // Same per-type replace rule as events: emailaddress#1=a and emailaddress#2=b, both HOME,
      // remove the stored HOME addresses once and then add both a and b.
      for (int i = 0; i < emailInCount; i++)
      {
        String value = rsbContext.GetInput("emailaddress#" + (i + 1));

        if (i >= emailTypeCount)
        {
          throw new OperationException("You must specify an equal number of Email Types and Email Values");
        }

        EmailAddressType emailType = EmailAddressType.Parse(rsbContext.GetInput("emailaddresstype#" + (i + 1)));
        if (!checkedShTypes.Contains(emailType))
        {
          xPathCol.RemoveEmails(emailType);
          checkedShTypes.Add(emailType);
        }

        if (value != null)
        {
          // Only the first input (i == 0) can become primary, and only when no primary email
          // remains after the removals above. A null value adds nothing, but its type's stored
          // emails were still removed.
          xPathCol.AddEmail(value, emailType, !xPathCol.HasPrimaryEmail() && i == 0);
        }
      }


      int phonenumberTypeCount = rsbContext.GetInputCount("phonenumbertype");
      int phonenumberInCount = rsbContext.GetInputCount("phonenumber");

      checkedShTypes.Clear();
      // Phones follow the email pattern: per-type replacement and the primary flag offered only to
      // index 1.
      for (int i = 0; i < phonenumberInCount; i++)
      {
        String value = rsbContext.GetInput("phonenumber#" + (i + 1));

        if (i >= phonenumberTypeCount)
        {
          throw new OperationException("You must specify an equal number of PhoneNumber Types and PhoneNumber Values");
        }

        PhoneNumberType phonenumberType = PhoneNumberType.Parse(rsbContext.GetInput("phonenumbertype#" + (i + 1)));
        if (!checkedShTypes.Contains(phonenumberType))
        {
          xPathCol.RemovePhones(phonenumberType);
          checkedShTypes.Add(phonenumberType);
        }

        if (value != null)
        {
          xPathCol.AddPhone(value, phonenumberType, !xPathCol.HasPrimaryPhone() && i == 0);
        }
      }


      int addressTypeCount = rsbContext.GetInputCount("addresstype");
      int addressInCount = rsbContext.GetInputCount("address");

      checkedShTypes.Clear();
      for (int i = 0; i < addressInCount; i++)
      {
        String value = rsbContext.GetInput("address#" + (i + 1));

        if (i >= addressTypeCount)
        {
          throw new OperationException("You must specify an equal number of Address Types and Address Values");
        }

        // Address types are parsed with EmailAddressType, the same parser used for email types.
        EmailAddressType addressType = EmailAddressType.Parse(rsbContext.GetInput("addresstype#" + (i + 1)));
        if (!checkedShTypes.Contains(addressType))
        {
          xPathCol.RemoveAddresses(addressType);
          checkedShTypes.Add(addressType);
        }

        if (value != null)
        {
          xPathCol.AddAddress(value, addressType, !xPathCol.HasPrimaryAddress() && i == 0);
        }
      }


      int relationTypeCount = rsbContext.GetInputCount("relationtype");
      // Relations come from "relation#n" when any exist, otherwise from "person#n"; unlike the
      // other lists, no primary flag is passed.
      string relationPrefix = rsbContext.GetInputCount("relation") > 0 ? "relation" : "person";
      int relationInCount = rsbContext.GetInputCount(relationPrefix);

      checkedShTypes.Clear();
      for (int i = 0; i < relationInCount; i++)
      {
        String value = rsbContext.GetInput(relationPrefix + "#" + (i + 1));

        if (i >= relationTypeCount)
        {
          throw new OperationException("You must specify an equal number of Relation Types and Relation Values");
        }

        RelationType relationType = RelationType.Parse(rsbContext.GetInput("relationtype#" + (i + 1)));
        if (!checkedShTypes.Contains(relationType))
        {
          xPathCol.RemoveRelations(relationType);
          checkedShTypes.Add(relationType);
        }

        if (value != null)
        {
          xPathCol.AddRelation(value, relationType);
        }
      }


      int websiteTypeCount = rsbContext.GetInputCount("websitetype");
      int websiteInCount = rsbContext.GetInputCount("website");

      checkedShTypes.Clear();
      for (int i = 0; i < websiteInCount; i++)
      {
        String value = rsbContext.GetInput("website#" + (i + 1));

        if (i >= websiteTypeCount)
        {
          throw new OperationException("You must specify an equal number of Website Types and Website Values");
        }

        WebsiteType websiteType = WebsiteType.Parse(rsbContext.GetInput("websitetype#" + (i + 1)));
        if (!checkedShTypes.Contains(websiteType))
        {
          xPathCol.RemoveWebsites(websiteType);
          checkedShTypes.Add(websiteType);
        }

        if (value != null)
        {
          // Websites, like IMs below, offer primary only to the first input when the contact has
          // no primary left.
          xPathCol.AddWebsite(value, websiteType, !xPathCol.HasPrimaryWebsite() && i == 0);
        }
      }



      int imTypeCount = rsbContext.GetInputCount("imtype");
      int imInCount = rsbContext.GetInputCount("im");

      checkedShTypes.Clear();
      for (int i = 0; i < imInCount; i++)
      {
        String value = rsbContext.GetInput("im#" + (i + 1));

        if (i >= imTypeCount)
        {
          throw new OperationException("You must specify an equal number of IM Types and IM Values");
        }

        ImType imType = ImType.Parse(rsbContext.GetInput("imtype#" + (i + 1)));
        if (!checkedShTypes.Contains(imType))
        {
          xPathCol.RemoveInstantMessengers(imType);
          checkedShTypes.Add(imType);
        }

        if (value != null)
        {
          xPathCol.AddInstantMessenger(value, imType, !xPathCol.HasPrimaryInstantMessenger() && i == 0);
        }
      }

      int groupInCount = rsbContext.GetInputCount("group");
      // Any group input replaces all memberships: they are cleared once before the loop, so groups
      // not listed are dropped.
      if (groupInCount > 0)
      {
        xPathCol.ClearGroupMemberships();
      }

      for (int i = 0; i < groupInCount; i++)
      {
        String value = rsbContext.GetInput("group#" + (i + 1));
        if (!ApiHelper.IsNullOrEmpty(value))
        {
          xPathCol.AddGroupMembership(value);
        }
        else if (value != null && value.Equals(""))
        {
          // An empty group value clears memberships again, dropping groups added from earlier
          // indexes; null values are skipped.
          xPathCol.ClearGroupMemberships();
        }
      }

      int nameInCount = rsbContext.GetInputCount("userdefinedname");
      int valueInCount = rsbContext.GetInputCount("userdefinedvalue");

      // Names and values must match in count exactly here, unlike the typed lists, which allow
      // extra types.
      if (nameInCount != valueInCount)
      {
        throw new OperationException("The userdefinedname count must equal to userdefinedvalue count.");
      }

      checkedShTypes.Clear();
      for (int i = 0; i < nameInCount; i++)
      {
        // These pairs are read by position i through GetInput(name, index) rather than by a "#n"
        // key.
        string key = rsbContext.GetInput("userdefinedname", i);
        string val = rsbContext.GetInput("userdefinedvalue", i);
        // Names are compared lower-cased, so "Size" and "size" trigger only one removal, while the
        // remove and add calls receive the name as typed.
        if (!checkedShTypes.Contains(key.ToLower()))
        {
          xPathCol.RemoveCustomFieldValues(key);
          checkedShTypes.Add(key.ToLower());
        }

        xPathCol.AddCustomFieldValue(key, val);
      }

      int epNameInCount = rsbContext.GetInputCount("extendedpropertyname");
      int epValueInCount = rsbContext.GetInputCount("extendedpropertyvalue");
      int epTypeCount = rsbContext.GetInputCount("extendedpropertytype");

      if (epNameInCount != epValueInCount)
      {
        throw new OperationException("The extendedpropertyname count must equal to extendedpropertyvalue count.");
      }

      checkedShTypes.Clear();
      for (int i = 0; i < epNameInCount; i++)
      {
        string key = rsbContext.GetInput("extendedpropertyname", i);
        string val = rsbContext.GetInput("extendedpropertyvalue", i);
        // A type is optional per index: when fewer types than names are given, the remaining
        // properties default to KeyValuePair.
        ExtendedPropertyType propType = i < epTypeCount ? ExtendedPropertyType.Parse(rsbContext.GetInput("extendedpropertytype", i)) : ExtendedPropertyType.KeyValuePair;

        if (!checkedShTypes.Contains(key.ToLower()))
        {
          // As with custom fields, the first occurrence of a name (ignoring case) removes the
          // stored properties of that name before adding.
          xPathCol.RemoveGroups(key);
          checkedShTypes.Add(key.ToLower());
        }

        xPathCol.AddGroup(key, val, propType);
      }

      // The whole modified entry is serialized and sent to the edit link taken from the fetched
      // entry, with the If-Match header built above.
      strxml = this.HttpRequest(REQUEST_UPDATE, xPathCol.ToXml(), sAuth, xPathCol.GetEditLink(), header, "3.0");

      // The parser is reset and reloaded so that it holds the update response rather than the
      // fetched entry when the contact is output.
      parser_.Reset();
      parser_.CacheContent = true;
      parser_.Config("CacheContent=true");
      parser_.InputData = strxml;

      rsbContext.SetOutput("success", "true");

      OutputEntry(rsbContext, CONTACT, false);
    }

    public String Info()
    {
      System.Text.StringBuilder inf = new System.Text.StringBuilder();
      // Builds the rsb:info description; input names ending in '#' are indexed inputs that Exec
      // reads as name#1, name#2 and so on.
      inf.Append("<rsb:info desc='Updates a Google contact.'>");
      inf.Append(NS);
      inf.Append(IN_AUTHTOKEN);
      inf.Append(IN_EMAIL);
      inf.Append(IN_PASS);
      inf.Append(@"
<input name=editlink                     desc='The editlink of the contact you want to update.' req=true />
<input name=etag                         desc='Sets this tag to avoid overwriting other ones' modifications of the contact. Use the ContactGet operation to get the ETag of the contact.' />
<input name=fullname                     desc='The fullname of the contact.' />
<input name=nameprefix                   desc='The name prefix of the contact.' />
<input name=givenname                    desc='The first name of the contact.' />
<input name=additionalname               desc='The middle name of the contact.' />
<input name=familyname                   desc='The last name of the contact.' />
<input name=namesuffix                   desc='The name suffix of the contact.' />
<input name=nickname                     desc='The nickname of the contact.' />
<input name=orgname                      desc='The name of the orgnization which the contact belongs to.' />
<input name=orgtitle                     desc='The title the contact has in the orgnization' />
<input name=billinginfo                  desc='The billing information of the contact.' />
<input name=birthday                     desc='The birthday of the contact.(yyyy-MM-dd)' />
<input name=gender                       desc='The gender of the person represented by the contact.' values='Female,Male' />
<input name=notes                        desc='The notes for the contact. ' />
<input name=eventtype#                   desc='The type of the event to create for the contact. Common values: ANNIVERSARY'  def='ANNIVERSARY' />
<input name=when#                        desc='The time of the event to create.(yyyy-MM-dd)'  />
<input name=emailaddresstype#            desc='The type of email for contact. Common values: HOME, WORK' def='HOME' />
<input name=emailaddress#                desc='The email address of the contact.' />
<input name=phonenumbertype#             desc='The type of phone number for the contact. Common values: MOBILE, HOME, GOOGLEVOICE, WORKFAX, HOMEFAX, WORK, PAGER' def='HOME' />
<input name=phonenumber#                 desc='The phone number of the contact.'  />
<input name=addresstype#                 desc='The type of address for the contact. Common values: HOME, WORK'  def='HOME' />
<input name=address#                     desc='The address of the contact.' />
<input name=relationtype#                desc='The person&apos;s relationship to the contact. Common values: ASSISTANT, BROTHER, CHILD, DOMESTIC-PARTNER, FATHER, FRIEND, MANAGER, MOTHER, PARENT, PARTNER, REFERRED-BY, RELATIVE, SISTER, SPOUSE'  def='SPOUSE' />
<input name=person#                      desc='The person who is related to the contact.' />
<input name=websitetype#                 desc='The type of website for the contact. Common values: HOMEPAGE, BLOG, PROFILE, HOME, WORK, FTP'  def='HOMEPAGE'  />
<input name=website#                     desc='The website of the contact.' />
<input name=imtype#                      desc='The instant messaging protocol for the contact. Common values: GOOGLETALK, AIM, YAHOO, SKYPE, MSN, ICQ, JABBER, QQ'  def='GOOGLETALK' />
<input name=im#                          desc='The instant messaging number or screen name of the contact.' />
<input name=group#                       desc='Assigns the contact to a group. Here is the group id needed. You can use ContactGroupList to find the ID for the specified group.' />
<input name=userdefinedname#             desc='Adds custom field name for the contact.' />
<input name=userdefinedvalue#            desc='Adds custom field value for the contact.' />
<input name=extendedpropertytype#        desc='The type of the extended property to associate with the contact.'  values='KEYVALUEPAIR, XMLBLOB'  def='KEYVALUEPAIR' />
<input name=extendedpropertyname#        desc='The name of the extended property to associate with the contact. Each contact may have at most ten (10) extended properties associated.' />
<input name=extendedpropertyvalue#       desc='The value of the extended property to associate with the contact. Each contact may have at most ten (10) extended properties associated.' />
"
      );

      // Shared core inputs come next, then the success output and the contact output fields from
      // ContactCore.
      inf.Append(IN_CORE_COMMON);

      inf.Append(@"
<output name=success                     desc='True if the contact is updated successfully.' />"
      );

      inf.Append(ContactCore.OutContact);

      inf.Append("</rsb:info>");


      return inf.ToString();
    }


  }
}
