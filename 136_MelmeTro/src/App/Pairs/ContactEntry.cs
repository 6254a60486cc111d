/*
 * Holds one contact record as plain string fields plus typed lists of child entries, and turns it
 * into two outputs. ToXml builds a complete Atom entry in the gd and gContact namespaces. It
 * writes the name and scalar fields itself and asks each child object for its own XML fragment.
 * WriteOutputs pushes the same data into an RSBContext as named outputs, and the child objects
 * again write their own keys. The Add, Remove, Count and HasPrimary methods change only the lists.
 * Each Remove method rebuilds its list without the matching entries, so the order of the remaining
 * entries is kept.
 */
using System;
using System.Security;
using MelmeTro;
namespace App.Pairs
{
	internal sealed class ContactEntry : ContactBase
	{
		// class attributes
		private string googleId = "";
		private string namePrefix = "";
		private string givenName = "";
		private string additionalName = "";
		private string familyName = "";
		private string nameSuffix = "";
		private string notes = "";
		private string nickname = "";
		private string billingInfo = "";
		private string birthday = "";
		private string gender = "";
		private string orgName = "";
		private string orgTitle = "";
		private string selfLink = "";
		private string editLink = "";
		private string photo = "";

		/// <summary>
		/// Each list is read back through qU and cast to one class: EmailAddress, InstantMessenger,
		/// PhoneNumber, PostalAddress, ContactEvent, ContactRelation, UserDefinedField, Website or
		/// ExtendedProperty, while groupIds holds strings; an entry of another class would make the
		/// casts in ToXml and WriteOutputs throw InvalidCastException.
		/// </summary>
		private EntryList emailAddresses = new EntryList();
		private EntryList imAddresses = new EntryList();
		private EntryList phoneNumbers = new EntryList();
		private EntryList postalAddresses = new EntryList();
		private EntryList groupIds = new EntryList();
		private EntryList websites = new EntryList();
		private EntryList events = new EntryList();
		private EntryList relations = new EntryList();
		private EntryList randomElements = new EntryList();
		private EntryList extendedProperties = new EntryList();

		// construction
		public ContactEntry() { }

		/// <summary>
		/// Appends every fragment through rs.qB and returns rs.jq(); element order is name,
		/// nickname, billing, birthday, gender, organization, notes, then the child lists, with
		/// group memberships last.
		/// </summary>
		public string ToXml()
		{
			InfoBuilder rs = new InfoBuilder();
			rs.qB("<atom:entry xmlns:atom='http://www.w3.org/2005/Atom' xmlns:gContact='http://schemas.google.com/contact/2008' xmlns:gd='http://schemas.google.com/g/2005'>");
			rs.qB("<atom:category scheme='http://schemas.google.com/g/2005#kind' term='http://schemas.google.com/contact/2008#contact' />");

			rs.qB("<gd:name>");
			// Uses Equals("") directly, so none of the five name parts may be null here or this
			// throws. The gd:name element is always written: with the full name alone when every
			// part is empty, otherwise with only the non-empty parts, e.g. givenName "Ann" and
			// familyName "Lee" give givenName and familyName elements and no fullName.
			if (this.namePrefix.Equals("") && this.givenName.Equals("") && this.additionalName.Equals("") && this.familyName.Equals("") && this.nameSuffix.Equals(""))
			{
				rs.qB("<gd:fullName>" + ApiHelper.jM(googleId) + "</gd:fullName>");
			}
			else
			{
				if (!this.namePrefix.Equals("")) rs.qB("<gd:namePrefix>" + ApiHelper.jM(this.GetNamePrefix()) + "</gd:namePrefix>");
				if (!this.givenName.Equals("")) rs.qB("<gd:givenName>" + ApiHelper.jM(this.GetGivenName()) + "</gd:givenName>");
				if (!this.additionalName.Equals("")) rs.qB("<gd:additionalName>" + ApiHelper.jM(this.GetAdditionalName()) + "</gd:additionalName>");
				if (!this.familyName.Equals("")) rs.qB("<gd:familyName>" + ApiHelper.jM(this.GetFamilyName()) + "</gd:familyName>");
				if (!this.nameSuffix.Equals("")) rs.qB("<gd:nameSuffix>" + ApiHelper.jM(this.GetNameSuffix()) + "</gd:nameSuffix>");
			}
			rs.qB("</gd:name>");

			if (!ApiHelper.jI(this.nickname)) rs.qB("<gContact:nickname>" + ApiHelper.jM(this.nickname) + "</gContact:nickname>");
			if (!ApiHelper.jI(this.billingInfo)) rs.qB("<gContact:billingInformation>" + ApiHelper.jM(this.billingInfo) + "</gContact:billingInformation>");
			// Birthday and gender land inside attribute values, so they go through
			// SecurityElement.Escape, which replaces quotes, apostrophes, angle brackets and
			// ampersands with entities; gender is lowercased before escaping.
			if (!ApiHelper.jI(this.birthday)) rs.qB("<gContact:birthday when='" + SecurityElement.Escape(this.birthday) + "'/>");
			if (!ApiHelper.jI(this.gender)) rs.qB("<gContact:gender value='" + SecurityElement.Escape(this.gender.ToLower()) + "'/>");
			// The organization block is written when either name or title passes the check, always
			// with the fixed work rel, and each inner element only for its own value.
			if (!ApiHelper.jI(this.orgName) || !ApiHelper.jI(this.orgTitle))
			{
				rs.qB("<gd:organization rel='http://schemas.google.com/g/2005#work'>");
				if (!ApiHelper.jI(this.orgName)) rs.qB("<gd:orgName>" + ApiHelper.jM(this.orgName) + "</gd:orgName>");
				if (!ApiHelper.jI(this.orgTitle)) rs.qB("<gd:orgTitle>" + ApiHelper.jM(this.orgTitle) + "</gd:orgTitle>");
				rs.qB("</gd:organization>");
			}
			if (!ApiHelper.jI(this.notes))
			{
				rs.qB("<atom:content type='text'>");
				rs.qB(ApiHelper.jM(this.notes));
				rs.qB("</atom:content>");
			}

			// EmailAddress, InstantMessenger, PhoneNumber, PostalAddress and Website return an
			// empty string when their value fails the jI check, so such entries add nothing to the
			// entry.
			for(int i=0; i < this.emailAddresses.qf(); i++) rs.qB(((EmailAddress)this.emailAddresses.qU(i)).ToXml());
			for (int i = 0; i < this.imAddresses.qf(); i++) rs.qB(((InstantMessenger)this.imAddresses.qU(i)).ToXml());
			for(int i=0; i < this.phoneNumbers.qf(); i++) rs.qB(((PhoneNumber)this.phoneNumbers.qU(i)).ToXml());
			for(int i=0; i < this.postalAddresses.qf(); i++) rs.qB(((PostalAddress)this.postalAddresses.qU(i)).ToXml());
			for(int i=0; i < this.events.qf(); i++) rs.qB(((ContactEvent)this.events.qU(i)).ToXml());
			for(int i=0; i < this.relations.qf(); i++) rs.qB(((ContactRelation)this.relations.qU(i)).ToXml());
			for(int i=0; i < this.randomElements.qf(); i++) rs.qB(((UserDefinedField)this.randomElements.qU(i)).ToXml());
			for(int i=0; i < this.websites.qf(); i++) rs.qB(((Website)this.websites.qU(i)).ToXml());
			for(int i=0; i < this.extendedProperties.qf(); i++) rs.qB(((ExtendedProperty)this.extendedProperties.qU(i)).ToXml());
			// Group ids are written as the href attribute value, escaped because they sit inside
			// single quotes.
			for(int i=0; i < this.groupIds.qf(); i++) rs.qB("<gContact:groupMembershipInfo href='" + SecurityElement.Escape((string)this.groupIds.qU(i)) + "'/>");

			rs.qB("</atom:entry>");
			return rs.jq();		
		}
		
		// getter/setter
		public string GetFullName() { return this.googleId; }
		public void SetFullName(string v) { this.googleId = v; }
		public string GetNamePrefix() { return this.namePrefix; }
		public void SetNamePrefix(string v) { this.namePrefix = v; }
		public string GetGivenName() { return this.givenName; }
		public void SetGivenName(string v) { this.givenName = v; }
		public string GetAdditionalName() { return this.additionalName; }
		public void SetAdditionalName(string v) { this.additionalName = v; }
		public string GetFamilyName() { return this.familyName; }
		public void SetFamilyName(string v) { this.familyName = v; }
		public string GetNameSuffix() { return this.nameSuffix; }
		public void SetNameSuffix(string v) { this.nameSuffix = v; }
		public string GetNotes() { return this.notes; }
		public void SetNotes(string v) { this.notes = v; }
		public string GetNickname() { return this.nickname; }
		public void SetNickname(string v) { this.nickname = v; }
		public string GetBirthday() { return this.birthday; }
		/// <summary>
		/// A null or empty argument leaves the stored birthday unchanged. Otherwise the result of
		/// DateParser.qr(v).qG("yyyy-MM-dd") is stored. If that throws any exception, v is stored
		/// exactly as given instead.
		/// </summary>
		public void SetBirthday(string v)
		{
			if(v == null || v.Equals("")) return;
			try
			{
				this.birthday = DateParser.qr(v).qG("yyyy-MM-dd");
			}
			catch(System.Exception)
			{
				this.birthday = v;
				return;
			}
		}
		public string GetBillingInfo() { return this.billingInfo; }
		public void SetBillingInfo(string v) { this.billingInfo = v; }
		public string GetGender() { return this.gender; }
		public void SetGender(string v) { this.gender = v; }
		public string GetOrgName() { return this.orgName; }
		public void SetOrgName(string v) { this.orgName = v; }
		public string GetOrgTitle() { return this.orgTitle; }
		public void SetOrgTitle(string v) { this.orgTitle = v; }
		public string GetSelfLink() { return this.selfLink; }
		public void SetSelfLink(string v) { this.selfLink = v; }
		public string GetEditLink() { return this.editLink; }
		public void SetEditLink(string v) { this.editLink = v; }
		public string GetPhotoLink() { return this.photo; }
		public void SetPhotoLink(string v) { this.photo = v; }

		/// <summary>
		/// No check for duplicates or for an existing primary entry, so several emails can be
		/// flagged primary; HasPrimaryEmail can be asked first.
		/// </summary>
		public void AddEmail(string v, EmailAddressType type, bool primary)
		{
			this.emailAddresses.Add(new EmailAddress(v, type, primary));
		}
		public int EmailCount()
		{
			return this.emailAddresses.qf();
		}
		/// <summary>
		/// Matches on the EmailAddressType returned by EmailAddress.GetType, which hides
		/// object.GetType. Every other entry is copied to tmp in order before the list is cleared
		/// and passed tmp through qM.
		/// </summary>
		public void RemoveEmails(EmailAddressType v)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.emailAddresses.qf(); i++)
			{
				if(((EmailAddress)this.emailAddresses.qU(i)).GetType() == v) continue;
				tmp.Add(this.emailAddresses.qU(i));
			}
			this.emailAddresses.Clear();
			this.emailAddresses.qM(tmp);
		}
		/// <summary>
		/// Stops at the first primary entry; an empty list returns false.
		/// </summary>
		public bool HasPrimaryEmail()
		{
			bool found = false;
			for(int i=0; i < this.emailAddresses.qf(); i++)
			{
				if(((EmailAddress)this.emailAddresses.qU(i)).GetIsPrimary())
				{
					found = true;
					break;
				}
			}
			return found;
		}

		public void AddInstantMessenger(string v, ImType type, bool primary)
		{
			this.imAddresses.Add(new InstantMessenger(v, type, primary));
		}
		public int InstantMessengerCount()
		{
			return this.imAddresses.qf();
		}
		/// <summary>
		/// Same rebuild as RemoveEmails, matching on the protocol instead of a type.
		/// </summary>
		public void RemoveInstantMessengers(ImType v)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.imAddresses.qf(); i++)
			{
				if(((InstantMessenger)this.imAddresses.qU(i)).GetProtocol() == v) continue;
				tmp.Add(this.imAddresses.qU(i));
			}
			this.imAddresses.Clear();
			this.imAddresses.qM(tmp);
		}
		public bool HasPrimaryInstantMessenger()
		{
			bool found = false;
			for(int i=0; i < this.imAddresses.qf(); i++)
			{
				if(((InstantMessenger)this.imAddresses.qU(i)).GetIsPrimary())
				{
					found = true;
					break;
				}
			}
			return found;
		}

		public void AddPhone(string v, PhoneNumberType type, bool primary)
		{
			this.phoneNumbers.Add(new PhoneNumber(v, type, primary));
		}
		public int PhoneCount()
		{
			return this.phoneNumbers.qf();
		}
		public void RemovePhones(PhoneNumberType v)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.phoneNumbers.qf(); i++)
			{
				if(((PhoneNumber)this.phoneNumbers.qU(i)).GetType() == v) continue;
				tmp.Add(this.phoneNumbers.qU(i));
			}
			this.phoneNumbers.Clear();
			this.phoneNumbers.qM(tmp);
		}
		public bool HasPrimaryPhone()
		{
			bool found = false;
			for(int i=0; i < this.phoneNumbers.qf(); i++)
			{
				if(((PhoneNumber)this.phoneNumbers.qU(i)).GetIsPrimary())
				{
					found = true;
					break;
				}
			}
			return found;
		}
		
		/// <summary>
		/// Stores null for street, postcode, city, region and country, and those nulls reach
		/// PostalAddress.WriteOutputs as output values.
		/// </summary>
		public void AddAddress(string v, EmailAddressType type, bool primary)
		{
			this.postalAddresses.Add(new PostalAddress(v, null, null, null, null, null, type, primary));
		}
		public void AddStructuredAddress(string v, string street, string postcode, string city, string region, string country, EmailAddressType type, bool primary)
		{
			this.postalAddresses.Add(new PostalAddress(v, street, postcode, city, region, country, type, primary));
		}
		public int AddressCount()
		{
			return this.postalAddresses.qf();
		}
		/// <summary>
		/// Same rebuild pattern, matching on the address's EmailAddressType.
		/// </summary>
		public void RemoveAddresses(EmailAddressType v)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.postalAddresses.qf(); i++)
			{
				if(((PostalAddress)this.postalAddresses.qU(i)).GetType() == v) continue;
				tmp.Add(this.postalAddresses.qU(i));
			}
			this.postalAddresses.Clear();
			this.postalAddresses.qM(tmp);
		}
		public bool HasPrimaryAddress()
		{
			bool found = false;
			for(int i=0; i < this.postalAddresses.qf(); i++)
			{
				if(((PostalAddress)this.postalAddresses.qU(i)).GetIsPrimary())
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// A group id is added only when groupIds.Contains(v) is false, so repeated calls with the
		/// same id keep one entry.
		/// </summary>
		public void AddGroupMembership(string v)
		{
			if(!this.groupIds.Contains(v)) this.groupIds.Add(v);
		}
		public int GroupMembershipCount()
		{
			return this.groupIds.qf();
		}
		public void ClearGroupMemberships()
		{
			this.groupIds.Clear();
		}

		public void AddWebsite(string v, WebsiteType type, bool primary)
		{
			this.websites.Add(new Website(v, type, primary));
		}
		public int WebsiteCount()
		{
			return this.websites.qf();
		}
		public void RemoveWebsites(WebsiteType v)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.websites.qf(); i++)
			{
				if(((Website)this.websites.qU(i)).GetType() == v) continue;
				tmp.Add(this.websites.qU(i));
			}
			this.websites.Clear();
			this.websites.qM(tmp);
		}
		public bool HasPrimaryWebsite()
		{
			bool found = false;
			for(int i=0; i < this.websites.qf(); i++)
			{
				if(((Website)this.websites.qU(i)).GetIsPrimary())
				{
					found = true;
					break;
				}
			}
			return found;
		}
		
		/// <summary>
		/// Custom fields are kept as ContactEvent objects in the events list, and ToXml and
		/// WriteOutputs hand them to that class.
		/// </summary>
		public void AddCustomField(string v, EventType type)
		{
			this.events.Add(new ContactEvent(v, type));
		}
		public int CustomFieldCount()
		{
			return this.events.qf();
		}
		/// <summary>
		/// Matches on GetEventType and keeps all other events in order.
		/// </summary>
		public void RemoveCustomFields(EventType v)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.events.qf(); i++)
			{
				if(((ContactEvent)this.events.qU(i)).GetEventType() == v) continue;
				tmp.Add(this.events.qU(i));
			}
			this.events.Clear();
			this.events.qM(tmp);
		}

		public void AddRelation(string v, RelationType type)
		{
			this.relations.Add(new ContactRelation(v, type));
		}
		public int RelationCount()
		{
			return this.relations.qf();
		}
		/// <summary>
		/// Matches on GetRelationType and keeps all other relations in order.
		/// </summary>
		public void RemoveRelations(RelationType v)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.relations.qf(); i++)
			{
				if(((ContactRelation)this.relations.qU(i)).GetRelationType() == v) continue;
				tmp.Add(this.relations.qU(i));
			}
			this.relations.Clear();
			this.relations.qM(tmp);
		}
		
		/// <summary>
		/// No duplicate check: the same nodeName can be added more than once, and each copy is
		/// written.
		/// </summary>
		public void AddCustomFieldValue(string nodeName, string node)
		{
			this.randomElements.Add(new UserDefinedField(nodeName, node));
		}
		/// <summary>
		/// Compares names after ToLower on both sides, so "Hobby" removes "hobby" and "HOBBY"; a
		/// null nodeName throws NullReferenceException.
		/// </summary>
		public void RemoveCustomFieldValues(string nodeName)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.randomElements.qf(); i++)
			{
				if(((UserDefinedField)this.randomElements.qU(i)).GetFieldName().ToLower().Equals(nodeName.ToLower())) continue;
				tmp.Add(this.randomElements.qU(i));
			}
			this.randomElements.Clear();
			this.randomElements.qM(tmp);
		}

		/// <summary>
		/// Adds an ExtendedProperty to extendedProperties; RemoveGroups removes by property name
		/// with the same case-insensitive match as RemoveCustomFieldValues.
		/// </summary>
		public void AddGroup(string Name, string field, ExtendedPropertyType o)
		{
			this.extendedProperties.Add(new ExtendedProperty(Name, field, o));
		}
		public void RemoveGroups(string field)
		{
			EntryList tmp = new EntryList();
			for(int i=0; i < this.extendedProperties.qf(); i++)
			{
				ExtendedProperty tmpprop = (ExtendedProperty)this.extendedProperties.qU(i);
				if(tmpprop.GetPropertyName().ToLower().Equals(field.ToLower())) continue;
				tmp.Add(tmpprop);
			}
			this.extendedProperties.Clear();
			this.extendedProperties.qM(tmp);
		}

		/// <summary>
		/// fullname, the links, photo, notes, orgname and orgtitle are always written, even when
		/// empty. Name parts, nickname, billinginfo, birthday and gender are written only when
		/// ApiHelper.jI returns false for them. Keys ending in "#" are written once per entry, so
		/// two groups give two "group#" outputs. Children are written in a different order from
		/// ToXml: events first and extended properties last.
		/// </summary>
		public void WriteOutputs(RSBContext context)
		{
			context.SetOutput("fullname", this.GetFullName());
			
			if(!ApiHelper.jI(this.namePrefix))     context.SetOutput("namePrefix", this.GetNamePrefix());
			if(!ApiHelper.jI(this.givenName)) 	  context.SetOutput("givenName", this.GetGivenName());
			if(!ApiHelper.jI(this.additionalName)) context.SetOutput("additionalName", this.GetAdditionalName());
			if(!ApiHelper.jI(this.familyName))     context.SetOutput("familyName", this.GetFamilyName());
			if(!ApiHelper.jI(this.nameSuffix))     context.SetOutput("nameSuffix", this.GetNameSuffix());
			if(!ApiHelper.jI(this.GetNickname()))   context.SetOutput("nickname", this.GetNickname());
			if(!ApiHelper.jI(this.GetBillingInfo())) context.SetOutput("billinginfo", this.GetBillingInfo());
			if(!ApiHelper.jI(this.GetBirthday()))   context.SetOutput("birthday", this.GetBirthday());
			if(!ApiHelper.jI(this.GetGender()))     context.SetOutput("gender", this.GetGender());

			context.SetOutput("selflink", this.GetSelfLink());
			context.SetOutput("editlink", this.GetEditLink());
			context.SetOutput("photo", this.GetPhotoLink());
			context.SetOutput("notes", this.GetNotes());
			context.SetOutput("orgname", this.GetOrgName());
			context.SetOutput("orgtitle", this.GetOrgTitle());

			for(int i=0; i < this.events.qf(); i++)        ((ContactEvent)this.events.qU(i)).WriteOutputs(context);
			
			for(int i=0; i < this.groupIds.qf(); i++)      context.SetOutput("group#", (string)this.groupIds.qU(i));

			for(int i=0; i < this.emailAddresses.qf(); i++) ((EmailAddress)this.emailAddresses.qU(i)).WriteOutputs(context);
			for(int i=0; i < this.phoneNumbers.qf(); i++)  ((PhoneNumber)this.phoneNumbers.qU(i)).WriteOutputs(context);
			for(int i=0; i < this.postalAddresses.qf(); i++)  ((PostalAddress)this.postalAddresses.qU(i)).WriteOutputs(context);
			for(int i=0; i < this.relations.qf(); i++)     ((ContactRelation)this.relations.qU(i)).WriteOutputs(context);
			for(int i=0; i < this.websites.qf(); i++)      ((Website)this.websites.qU(i)).WriteOutputs(context);
			for(int i=0; i < this.imAddresses.qf(); i++)   ((InstantMessenger)this.imAddresses.qU(i)).WriteOutputs(context);
			for(int i=0; i < this.randomElements.qf(); i++)  ((UserDefinedField)this.randomElements.qU(i)).WriteOutputs(context);
			for(int i=0; i < this.extendedProperties.qf(); i++)        ((ExtendedProperty)this.extendedProperties.qU(i)).WriteOutputs(context);
		}
	}
}
