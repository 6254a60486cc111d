/*
 * Builds a new contact from the operation's inputs, sends it to the contacts service as an insert,
 * and reports success and the new entry's links. Exec first fills a ContactEntry field by field.
 * It then walks numbered input groups in which each value needs a type input at the same index,
 * parsed into one of the App.Pairs type classes. The assembled XML is posted with the token from
 * Authorize, to either the default service URL or a domain URL. The response goes to parser_
 * before the self and edit links are read. Info returns the matching input and output
 * declarations.
 */
using System.Collections.Generic;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    public class ContactCreate : ContactCore, RSBOperation
    {
        /// <summary>
        /// Every count check in Exec runs before authorization and the request. So a mismatched
        /// input group throws OperationException without anything being sent.
        /// </summary>
        public void Exec(RSBContext rsbContext)
        {
            // When ApiHelper.jj() returns true, ApiHelper.kd receives the context and null before
            // any input is read.
            if (ApiHelper.jj()) {
                ApiHelper.kd(rsbContext, null);
            }
            ContactEntry contact = new ContactEntry();

            // ctu and Client are set from this context before the entry is built. ctu is assigned
            // the same context again just before authorization.
            ctu = rsbContext;
            Client = new GoogleClient(rsbContext);

            // Set fullname value
            string fullname = rsbContext.GetInput("fullname");
            // Each single-valued input, from fullname through notes, is passed straight to its
            // setter, whether or not the caller supplied it.
            contact.SetFullName(fullname);

            // Set nickname value if exists
            string nickname = rsbContext.GetInput("nickname");
            contact.SetNickname(nickname);

            // Set orgname value if exists
            string orgname = rsbContext.GetInput("orgname");
            contact.SetOrgName(orgname);

            // Set orgtitle value if exists
            string orgtitle = rsbContext.GetInput("orgtitle");
            contact.SetOrgTitle(orgtitle);

            // Set billinginfo value if exists
            string billinginfo = rsbContext.GetInput("billinginfo");
            contact.SetBillingInfo(billinginfo);

            // Set birthday value if exists
            string birthday = rsbContext.GetInput("birthday");
            // The birthday text reaches SetBirthday unchanged. Info documents the expected form as
            // yyyy-MM-dd.
            contact.SetBirthday(birthday);

            // Set gender value if exists
            string gender = rsbContext.GetInput("gender");
            contact.SetGender(gender);

            // Set notes value if exists
            string notes = rsbContext.GetInput("notes");
            contact.SetNotes(notes);

            int eventTypeCount = rsbContext.GetInputCount("eventtype");
            // The value name is chosen once. It is event if any event input exists; otherwise it
            // is when, the name Info declares.
            string remindersnames = rsbContext.GetInputCount("event") <= 0 ? "when" : "event";
            int remindersCount = rsbContext.GetInputCount(remindersnames);
            for (int i = 0; i < remindersCount; i++) {
                // Set event datetime value if exists
                string value = rsbContext.GetInput(remindersnames + "#" + (i + 1));

                // This check runs after the value is read but before its type is parsed, so values
                // may not outnumber types. Surplus types are never read. For example, when#1 and
                // when#2 with only eventtype#1 give counts of 2 and 1, and the pass with i = 1
                // throws.
                if (i >= eventTypeCount) {
                    throw new OperationException("You must specify an equal number of Event Types and Event Values");
                }

                // Set event type value if exists
                EventType type = EventType.Parse(rsbContext.GetInput("eventtype#" + (i + 1)));

                // Each event value and its parsed EventType are handed to AddCustomField.
                contact.AddCustomField(value, type);
            }

            // Set email address value(s)
            int emailTypeCount = rsbContext.GetInputCount("emailaddresstype");
            int emailValueCount = rsbContext.GetInputCount("emailaddress");
            // The loop index i is zero-based while input names are one-based, so pass i reads
            // emailaddress#(i+1) and emailaddresstype#(i+1).
            for (int i = 0; i < emailValueCount; i++) {
                // Set email address value if exists
                string value = rsbContext.GetInput("emailaddress#" + (i + 1));

                if (i >= emailTypeCount) {
                    throw new OperationException("You must specify an equal number of Email Types and Email Values");
                }

                // Set email address type value if exists
                EmailAddressType type = EmailAddressType.Parse(rsbContext.GetInput("emailaddresstype#" + (i + 1)));
                // The third argument is true only for the first email (i == 0). Every later one
                // gets false.
                contact.AddEmail(value, type, i == 0);
            }

            // Set phone number value(s)
            int phoneTypeCount = rsbContext.GetInputCount("phonenumbertype");
            int phoneValueCount = rsbContext.GetInputCount("phonenumber");
            for (int i = 0; i < phoneValueCount; i++) {
                // Set phone number value if exists
                string value = rsbContext.GetInput("phonenumber#" + (i + 1));

                if (i >= phoneTypeCount) {
                    throw new OperationException("You must specify an equal number of PhoneNumber Types and PhoneNumber Values");
                }

                // Set phone number type value if exists
                PhoneNumberType type = PhoneNumberType.Parse(rsbContext.GetInput("phonenumbertype#" + (i + 1)));
                // As with email, only the first phone number gets true as the third argument.
                // Types such as WORKFAX or GOOGLEVOICE are resolved by PhoneNumberType.Parse.
                contact.AddPhone(value, type, i == 0);
            }

            // Set address value(s)
            int addressTypeCount = rsbContext.GetInputCount("addresstype");
            int addressValueCount = rsbContext.GetInputCount("address");
            for (int i = 0; i < addressValueCount; i++) {
                // Set address value if exists
                string value = rsbContext.GetInput("address#" + (i + 1));

                if (i >= addressTypeCount) {
                    throw new OperationException("You must specify an equal number of Address Types and Address Values");
                }

                // Set address type value if exists
                EmailAddressType type = EmailAddressType.Parse(rsbContext.GetInput("addresstype#" + (i + 1)));

                // Address types go through EmailAddressType.Parse, so HOME, WORK and OTHER map to
                // its shared instances and other text becomes a custom type. Only the first
                // address gets true.
                contact.AddAddress(value, type, i == 0);
            }

            // Set relation value(s)
            int relationTypeCount = rsbContext.GetInputCount("relationtype");
            // This is the same fallback used for events: relation# is used if present, otherwise
            // person#. The remindersnames variable is reused to hold the choice.
            remindersnames = rsbContext.GetInputCount("relation") <= 0 ? "person" : "relation";
            int relationValueCount = rsbContext.GetInputCount(remindersnames);
            for (int i = 0; i < relationValueCount; i++) {
                // Set relation value if exists
                string value = rsbContext.GetInput(remindersnames + "#" + (i + 1));

                if (i >= relationTypeCount) {
                    throw new OperationException("You must specify an equal number of Relation Types and Relation Values");
                }

                // Set relation type value if exists
                RelationType type = RelationType.Parse(rsbContext.GetInput("relationtype#" + (i + 1)));

                // AddRelation takes no first-entry flag, unlike the email, phone, address, website
                // and IM calls.
                contact.AddRelation(value, type);
            }

            // Set website value(s)
            int websiteTypeCount = rsbContext.GetInputCount("websitetype");
            int websiteValueCount = rsbContext.GetInputCount("website");
            for (int i = 0; i < websiteValueCount; i++) {
                // Set website value if exists
                string value = rsbContext.GetInput("website#" + (i + 1));

                if (i >= websiteTypeCount) {
                    throw new OperationException("You must specify an equal number of Website Types and Website Values");
                }

                // Set website type value if exists
                WebsiteType type = WebsiteType.Parse(rsbContext.GetInput("websitetype#" + (i + 1)));

                // Only the first website gets true as the third argument. Types are resolved by
                // WebsiteType.Parse, and unknown text becomes custom.
                contact.AddWebsite(value, type, i == 0);
            }

            // Set Im value(s)
            int imTypeCount = rsbContext.GetInputCount("imtype");
            int imValueCount = rsbContext.GetInputCount("im");
            for (int i = 0; i < imValueCount; i++) {
                // Set IM value if exists
                string value = rsbContext.GetInput("im#" + (i + 1));

                if (i >= imTypeCount) {
                    throw new OperationException("You must specify an equal number of IM Types and IM Values");
                }

                // Set IM type value if exists
                ImType type = ImType.Parse(rsbContext.GetInput("imtype#" + (i + 1)));

                // Only the first IM entry gets true. ImType.Parse maps GOOGLETALK and GOOGLE_TALK
                // alike to GoogleTalk.
                contact.AddInstantMessenger(value, type, i == 0);
            }

            // Set group membership info value if exists
            int groupCount = rsbContext.GetInputCount("group");
            // Groups have no type input, so every group#n value up to the count is passed to
            // AddGroupMembership without a count check.
            for (int i = 0; i < groupCount; i++) {
                // Set group value
                string value = rsbContext.GetInput("group#" + (i + 1));

                // Add new group value in to the list
                contact.AddGroupMembership(value);
            }

            // Set user defined field value(s)
            int sizeName = rsbContext.GetInputCount("userdefinedname");
            int sizeValue = rsbContext.GetInputCount("userdefinedvalue");

            // Names and values must have equal counts. Unlike the typed groups above, a mismatch
            // in either direction throws before the loop starts.
            if (sizeName != sizeValue) {
                throw new OperationException("The userdefinedname count must equal to userdefinedvalue count.");
            }

            // These inputs are read with GetInput(name, i), passing the zero-based index directly
            // instead of building a name#(i+1) key.
            for (int i = 0; i < sizeName; i++) {
                // Set user define values if exists
                string name = rsbContext.GetInput("userdefinedname", i);
                string value = rsbContext.GetInput("userdefinedvalue", i);

                contact.AddCustomFieldValue(name, value);
            }

            // Set extendedpropertyname value(s)
            int propertyNameCount = rsbContext.GetInputCount("extendedpropertyname");
            int propertyValueCount = rsbContext.GetInputCount("extendedpropertyvalue");
            // Type inputs are optional per index. A missing type at index i defaults to
            // KeyValuePair, and an unrecognized one makes ExtendedPropertyType.Parse throw.
            int propertyTypeCount = rsbContext.GetInputCount("extendedpropertytype");

            // Only names and values have to match in count; there may be fewer types.
            if (propertyNameCount != propertyValueCount) {
                throw new OperationException("The extendedpropertyname count must equal to extendedpropertyvalue count.");
            }

            for (int i = 0; i < propertyNameCount; i++) {
                // Set extended property values if exists
                string name = rsbContext.GetInput("extendedpropertyname", i);
                string value = rsbContext.GetInput("extendedpropertyvalue", i);
                // Example: with two names, two values and one type, index 0 uses the parsed type
                // and index 1 falls back to KeyValuePair.
                ExtendedPropertyType type = i < propertyTypeCount ? ExtendedPropertyType.Parse(rsbContext.GetInput("extendedpropertytype", i)) : ExtendedPropertyType.KeyValuePair;

                // Each property's name, value and type are handed to AddGroup.
                contact.AddGroup(name, value, type);
            }

            ctu = rsbContext;

            // Authorize user
            string authorization = Authorize(rsbContext, SERVICE);
            // The token from Authorize goes with contact.ToXml() in an insert request. When
            // ApiHelper.jI returns true for the domain input, the fixed CONTACTSERVICEURL is used.
            // Otherwise GetDomainContactServiceURL builds the URL from the domain. Both paths pass
            // the same final argument.
            string responseText = (ApiHelper.jI(rsbContext.GetInput("domain")) ? HttpRequest(Core.REQUEST_INSERT, contact.ToXml(), authorization, CONTACTSERVICEURL, "3.0") : HttpRequest(Core.REQUEST_INSERT, contact.ToXml(), authorization, GetDomainContactServiceURL(rsbContext.GetInput("domain")), "3.0"));

            // A new parser_ is created on each call and given the response text after its two
            // setting calls. success is set only after this, so an exception anywhere earlier
            // leaves it unset.
            parser_ = new nsoftware.IPWorks.EXMLp();
            parser_.LV(true);
            parser_.MO("CacheContent=true");
            parser_.MB(responseText);

            rsbContext.SetOutput("success", "true");
            // Both XPaths select a link under the root entry element by its rel attribute.
            // TryGetFieldValue is asked for each one's href.
            string xpath_for_selflink = "/entry/link[@rel=\"self\"]";
            string xpath_for_editlink = "/entry/link[@rel=\"edit\"]";

            // One array slot is shared by both lookups, and result[0] is copied to an output after
            // each call.
            string[] result = new string[1];
            TryGetFieldValue(xpath_for_selflink, "href", result);
            rsbContext.SetOutput("selflink", result[0]);

            TryGetFieldValue(xpath_for_editlink, "href", result);
            rsbContext.SetOutput("editlink", result[0]);

            // nG() is the last call, made after all three outputs are set.
            nG();
        }

        /// <summary>
        /// Info passes each declaration string to template.qB in this order and returns
        /// template.jq(). It reads no inputs.
        /// </summary>
        public string Info()
        {
            InfoBuilder template = new InfoBuilder();

            template.qB("<rsb:info desc='Creates a google contact.'>");
            template.qB(Core.NS);
            template.qB(Core.IN_AUTHTOKEN);
            template.qB(Core.IN_EMAIL);
            template.qB(Core.IN_PASS);
            // fullname is the only input declared here with req=true.
            template.qB("<input name=fullname                     desc='The fullname of the contact.'  req=true/>");
            template.qB("<input name=nickname                     desc='The nickname of the contact.' />");
            template.qB("<input name=orgname                      desc='The name of the orgnization which the contact belongs to.' />");
            template.qB("<input name=orgtitle                     desc='The title the contact has in the orgnization' />");
            template.qB("<input name=billinginfo                  desc='The billing information of the contact.' />");
            template.qB("<input name=birthday                     desc='The birthday of the contact.(yyyy-MM-dd)' />");
            template.qB("<input name=gender                       desc='The gender of the person represented by the contact.' values='Female,Male' />");
            template.qB("<input name=notes                        desc='The notes for the contact. ' />");

            template.qB("<input name=eventtype#                   desc='The type of the event to create for the contact. Common values: ANNIVERSARY'  def='ANNIVERSARY' />");
            // Exec reads when# only if no event# input exists; event# takes precedence when
            // present.
            template.qB("<input name=when#                        desc='The time of the event to create.(yyyy-MM-dd)'  />");

            template.qB("<input name=emailaddresstype#            desc='The type of email for the contact. Common values: HOME, WORK' def='HOME' />");
            template.qB("<input name=emailaddress#                desc='The email address of the contact.' />");

            // The listed values match case-insensitively in PhoneNumberType.Parse. WORKFAX and
            // HOMEFAX match through the underscore-free names and GOOGLEVOICE through its own
            // case, all landing on shared instances.
            template.qB("<input name=phonenumbertype#             desc='The type of phone number for the contact. Common values: MOBILE, HOME, GOOGLEVOICE, WORKFAX, HOMEFAX, WORK, PAGER' def='HOME' />");
            template.qB("<input name=phonenumber#                 desc='The phone number of the contact.'  />");

            // Address types are parsed with EmailAddressType.Parse, which is why HOME and WORK are
            // the listed values.
            template.qB("<input name=addresstype#                 desc='The type of address for the contact. Common values: HOME, WORK'  def='HOME' />");
            template.qB("<input name=address#                     desc='The address of the contact.' />");

            // The hyphens in DOMESTIC-PARTNER and REFERRED-BY are needed, because
            // RelationType.Parse keeps them when matching.
            template.qB("<input name=relationtype#                desc='The person&apos;s relationship to the contact. Common values: ASSISTANT, BROTHER, CHILD, DOMESTIC-PARTNER, FATHER, FRIEND, MANAGER, MOTHER, PARENT, PARTNER, REFERRED-BY, RELATIVE, SISTER, SPOUSE'  def='SPOUSE' />");
            // Exec reads person# only when no relation# input exists.
            template.qB("<input name=person#                      desc='The person who is related to the contact.' />");

            template.qB("<input name=websitetype#                 desc='The type of website for the contact. Common values: HOMEPAGE, BLOG, PROFILE, HOME, WORK, FTP'  def='HOMEPAGE'  />");
            template.qB("<input name=website#                     desc='The website of the contact.' />");

            // GOOGLETALK reaches ImType.GoogleTalk through the underscore-free comparison in
            // ImType.Parse.
            template.qB("<input name=imtype#                      desc='The instant messaging protocol for the contact. Common values: GOOGLETALK, AIM, YAHOO, SKYPE, MSN, ICQ, JABBER, QQ'  def='GOOGLETALK' />");
            template.qB("<input name=im#                          desc='The instant messaging number or screen name of the contact.' />");

            template.qB("<input name=group#                       desc='Assigns the contact to a group. You can use ContactGroupList to find the ID for the specified group.' />");

            // Exec requires as many userdefinedname inputs as userdefinedvalue inputs and throws
            // otherwise.
            template.qB("<input name=userdefinedname#             desc='Adds custom field name for the contact.' />");
            template.qB("<input name=userdefinedvalue#            desc='Adds custom field value for the contact.' />");

            // KEYVALUEPAIR and XMLBLOB match the two ExtendedPropertyType instances
            // case-insensitively. Any other value makes Exec throw.
            template.qB("<input name=extendedpropertytype#        desc='The type of the extended property to associate with the contact.'  values='KEYVALUEPAIR, XMLBLOB'  def='KEYVALUEPAIR' />");
            template.qB("<input name=extendedpropertyname#        desc='The name of the extended property to associate with the contact. Each contact may have at most ten (10) extended properties associated.' />");
            template.qB("<input name=extendedpropertyvalue#       desc='The value of the extended property to associate with the contact. Each contact may have at most ten (10) extended properties associated.' />");

            // Exec uses this value only to choose between CONTACTSERVICEURL and the URL from
            // GetDomainContactServiceURL.
            template.qB("<input name=domain                       desc='If specified, determines whether or not to list domain contacts. Ex: example.com' />");

            template.qB(Core.IN_CORE_COMMON);

            // These three are the only outputs Exec writes.
            template.qB("<output name=success               desc='True if the contact is created successfully.' />");
            template.qB("<output name=selflink              desc='The selflink of the contact.'/>");
            template.qB("<output name=editlink              desc='The editlink of the contact.'/>");

            template.qB("</rsb:info>");

            return template.jq();
        }
	}
}
