/*
 * Translates between ApiOperation values, their upper-snake-case text names and the details needed
 * to call a remote web API for each operation. Those details are a base endpoint URL, a
 * slash-separated path rooted at /json that names where results sit in a response, the
 * query-parameter names for a paging offset and a page size, and a page-size limit. ParseOperation
 * and GetOperationName convert between text and enum in both directions; each other method takes
 * the enum and returns one detail. Every method is static, reads no shared state and is a single
 * switch with a fallback value for operations it does not list, so calls can come in any order.
 * Adding an operation means a new enum member plus a case in every switch that should know it; a
 * forgotten case quietly returns the fallback instead of failing.
 */
using System;

namespace App.Factories {
	/// <summary>
	/// Declares only static members and no fields, so an instance would hold nothing and no state
	/// carries from one call to the next; internal keeps it visible only inside its own assembly.
	/// </summary>
	internal class ApiOperationMapper {
		/// <summary>
		/// Each member after None takes the next integer in declaration order, so inserting or
		/// moving a member renumbers every later one. The text names used by ParseOperation and
		/// GetOperationName are written out per member and do not depend on these numbers.
		/// </summary>
		public enum ApiOperation {
			/// <summary>
			/// Zero is default(ApiOperation), so an unassigned field of this type reads as None.
			/// ParseOperation also returns it for any unrecognised name, and GetEndpointUrl maps it
			/// to an empty URL.
			/// </summary>
			None = 0,
			AddContactToList,
			CreateCompany,
			CreateCompanyProperty,
			CreateCompanyPropertyGroup,
			CreateContact,
			CreateContactList,
			CreateContactProperty,
			CreateContactPropertyGroup,
			CreateDeal,
			CreateDealProperty,
			CreateDealPropertyGroup,
			CreateForm,
			CreateSetting,
			CreateSocialMediaMessage,
			CreateWorkflow,
			DeleteCompany,
			DeleteCompanyProperty,
			DeleteCompanyPropertyGroup,
			DeleteContact,
			DeleteContactList,
			DeleteContactProperty,
			DeleteContactPropertyGroup,
			DeleteDeal,
			DeleteDealProperty,
			DeleteDealPropertyGroup,
			DeleteEmailSubscription,
			DeleteForm,
			DeleteSetting,
			DeleteSocialMediaMessage,
			DeleteWorkflow,
			/// <summary>
			/// Unlike the other read operations this one has no Select prefix; its text name is
			/// RECENT_CONTACTS. It is paged with vidOffset and count in batches of 100, with
			/// results read from /json/contacts.
			/// </summary>
			RecentContacts,
			RemoveContactFromList,
			/// <summary>
			/// Its text name writes OAuth as the single word OAUTH, giving REFRESH_OAUTH_TOKEN.
			/// None of the paging lookups list it, so its offset and count names are empty and its
			/// batch limit is -1.
			/// </summary>
			RefreshOAuthToken,
			SelectAllCompanies,
			SelectAllCompanyProperties,
			SelectAllCompanyPropertyGroups,
			SelectAllContactLists,
			SelectAllContactProperties,
			SelectAllContactPropertyGroups,
			SelectAllContacts,
			SelectAllDealProperties,
			SelectAllDealPropertyGroups,
			SelectAllDeals,
			/// <summary>
			/// Its text name is SELECT_ALL_EMAILCAMPAIGNS, with EMAIL and CAMPAIGNS run together,
			/// so SELECT_ALL_EMAIL_CAMPAIGNS does not parse. The three SelectEmailCampaign members
			/// below use the same joined EMAILCAMPAIGN form.
			/// </summary>
			SelectAllEmailCampaigns,
			SelectAllForms,
			SelectAllProspectActivity,
			SelectAllSettings,
			SelectAllSocialMediaChannels,
			SelectAllSocialMediaMessages,
			SelectAllWorkflows,
			SelectBlogAuthorById,
			SelectBlogById,
			SelectBlogTopicById,
			SelectBlogPostById,
			SelectCompanyById,
			SelectCompanyPropertyByName,
			SelectCompanyPropertyGroupByName,
			SelectCommentById,
			SelectContactEmails,
			SelectContactIds,
			SelectContactListIds,
			/// <summary>
			/// Its text name is SELECT_CONTACT_PROPERTY_GROUPNAME, with GROUPNAME joined, while the
			/// Id sibling on the next line keeps GROUP_ID split. SelectDealPropertyGroupName
			/// follows the same joined form.
			/// </summary>
			SelectContactPropertyGroupName,
			SelectContactPropertyGroupId,
			SelectContactPropertyName,
			SelectContactStatistics,
			/// <summary>
			/// Its text name SELECT_CONTACT_USERTOKENS joins USER and TOKENS into one word.
			/// </summary>
			SelectContactUserTokens,
			SelectContactsInList,
			SelectContactsInCompany,
			SelectDealById,
			SelectDealPropertyGroupName,
			SelectDealPropertyGroupId,
			SelectDealPropertyName,
			SelectDomainById,
			SelectEmailCampaignById,
			SelectEmailCampaignEvents,
			SelectEmailCampaignEventId,
			SelectDynamicContactLists,
			SelectEmailSubscriptionType,
			SelectEmailSubscriptions,
			SelectFileById,
			SelectFolderById,
			SelectFormsId,
			SelectPageById,
			SelectRecentContactsInList,
			SelectRecentProspects,
			SelectSocialMediaChannelId,
			SelectSocialMediaMessageId,
			SelectStaticContactLists,
			SelectTemplateById,
			SelectUrlMappingById,
			SelectWorkflowId,
			SearchBlogs,
			SearchBlogAuthors,
			SearchBlogPosts,
			SearchBlogTopics,
			SearchComments,
			SearchContacts,
			SearchDomains,
			SearchFiles,
			SearchFolders,
			SearchPages,
			SearchProspects,
			SearchTemplates,
			SearchUrlMappings,
			UpdateCompany,
			UpdateCompanyProperty,
			UpdateCompanyPropertyGroup,
			UpdateContact,
			UpdateContactList,
			UpdateContactProperty,
			UpdateContactPropertyGroup,
			UpdateDeal,
			UpdateDealProperty,
			UpdateDealPropertyGroup,
			UpdateForm,
			UpdateSetting
		}

		/// <summary>
		/// Maps an upper-snake-case name to an operation. Matching ignores case because the input
		/// is upper-cased first, with invariant culture rules. Unknown names fall through to
		/// None rather than throwing, but a null name throws on ToUpperInvariant.
		/// </summary>
		public static ApiOperationMapper.ApiOperation ParseOperation(string name) {
			// There is no default branch, so this starting value is what every unmatched name
			// returns.
			ApiOperationMapper.ApiOperation result = ApiOperationMapper.ApiOperation.None;
			// Invariant upper-casing makes the match independent of the thread's culture. Under a
			// Turkish culture, culture-sensitive upper-casing turns i into a dotted capital İ, so
			// a lower-case name such as add_contact_to_list would miss its case. Reassigning the
			// parameter changes only the local reference; the caller's string is untouched because
			// strings are immutable.
			name = name.ToUpperInvariant();
			// The whole string must match exactly, with no trimming and no handling of separators.
			// For example, create_deal becomes CREATE_DEAL and yields CreateDeal. A leading space,
			// as in " CREATE_DEAL", or the camel-case CreateDeal (upper-cased to CREATEDEAL) both
			// match nothing and return None, as does the empty string.
			switch (name) {
			// This sets the same value as the starting value, so "NONE" and an unknown name give
			// identical results and a caller cannot tell them apart from the return value.
			case "NONE": result = ApiOperationMapper.ApiOperation.None; break;
			case "ADD_CONTACT_TO_LIST": result = ApiOperationMapper.ApiOperation.AddContactToList; break;
			case "CREATE_COMPANY": result = ApiOperationMapper.ApiOperation.CreateCompany; break;
			case "CREATE_COMPANY_PROPERTY": result = ApiOperationMapper.ApiOperation.CreateCompanyProperty; break;
			case "CREATE_COMPANY_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.CreateCompanyPropertyGroup; break;
			case "CREATE_CONTACT": result = ApiOperationMapper.ApiOperation.CreateContact; break;
			case "CREATE_CONTACT_LIST": result = ApiOperationMapper.ApiOperation.CreateContactList; break;
			case "CREATE_CONTACT_PROPERTY": result = ApiOperationMapper.ApiOperation.CreateContactProperty; break;
			case "CREATE_CONTACT_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.CreateContactPropertyGroup; break;
			case "CREATE_DEAL": result = ApiOperationMapper.ApiOperation.CreateDeal; break;
			case "CREATE_DEAL_PROPERTY": result = ApiOperationMapper.ApiOperation.CreateDealProperty; break;
			case "CREATE_DEAL_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.CreateDealPropertyGroup; break;
			case "CREATE_FORM": result = ApiOperationMapper.ApiOperation.CreateForm; break;
			case "CREATE_SETTING": result = ApiOperationMapper.ApiOperation.CreateSetting; break;
			case "CREATE_SOCIAL_MEDIA_MESSAGE": result = ApiOperationMapper.ApiOperation.CreateSocialMediaMessage; break;
			case "CREATE_WORKFLOW": result = ApiOperationMapper.ApiOperation.CreateWorkflow; break;
			case "DELETE_COMPANY": result = ApiOperationMapper.ApiOperation.DeleteCompany; break;
			case "DELETE_COMPANY_PROPERTY": result = ApiOperationMapper.ApiOperation.DeleteCompanyProperty; break;
			case "DELETE_COMPANY_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.DeleteCompanyPropertyGroup; break;
			case "DELETE_CONTACT": result = ApiOperationMapper.ApiOperation.DeleteContact; break;
			case "DELETE_CONTACT_LIST": result = ApiOperationMapper.ApiOperation.DeleteContactList; break;
			case "DELETE_CONTACT_PROPERTY": result = ApiOperationMapper.ApiOperation.DeleteContactProperty; break;
			case "DELETE_CONTACT_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.DeleteContactPropertyGroup; break;
			case "DELETE_DEAL": result = ApiOperationMapper.ApiOperation.DeleteDeal; break;
			case "DELETE_DEAL_PROPERTY": result = ApiOperationMapper.ApiOperation.DeleteDealProperty; break;
			case "DELETE_DEAL_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.DeleteDealPropertyGroup; break;
			case "DELETE_EMAIL_SUBSCRIPTION": result = ApiOperationMapper.ApiOperation.DeleteEmailSubscription; break;
			case "DELETE_FORM": result = ApiOperationMapper.ApiOperation.DeleteForm; break;
			case "DELETE_SETTING": result = ApiOperationMapper.ApiOperation.DeleteSetting; break;
			case "DELETE_SOCIAL_MEDIA_MESSAGE": result = ApiOperationMapper.ApiOperation.DeleteSocialMediaMessage; break;
			case "DELETE_WORKFLOW": result = ApiOperationMapper.ApiOperation.DeleteWorkflow; break;
			case "RECENT_CONTACTS": result = ApiOperationMapper.ApiOperation.RecentContacts; break;
			case "REMOVE_CONTACT_FROM_LIST": result = ApiOperationMapper.ApiOperation.RemoveContactFromList; break;
			case "REFRESH_OAUTH_TOKEN": result = ApiOperationMapper.ApiOperation.RefreshOAuthToken; break;
			case "SELECT_ALL_COMPANIES": result = ApiOperationMapper.ApiOperation.SelectAllCompanies; break;
			case "SELECT_ALL_COMPANY_PROPERTIES": result = ApiOperationMapper.ApiOperation.SelectAllCompanyProperties; break;
			case "SELECT_ALL_COMPANY_PROPERTY_GROUPS": result = ApiOperationMapper.ApiOperation.SelectAllCompanyPropertyGroups; break;
			case "SELECT_ALL_CONTACT_LISTS": result = ApiOperationMapper.ApiOperation.SelectAllContactLists; break;
			case "SELECT_ALL_CONTACT_PROPERTIES": result = ApiOperationMapper.ApiOperation.SelectAllContactProperties; break;
			case "SELECT_ALL_CONTACT_PROPERTY_GROUPS": result = ApiOperationMapper.ApiOperation.SelectAllContactPropertyGroups; break;
			case "SELECT_ALL_CONTACTS": result = ApiOperationMapper.ApiOperation.SelectAllContacts; break;
			case "SELECT_ALL_DEALS": result = ApiOperationMapper.ApiOperation.SelectAllDeals; break;
			case "SELECT_ALL_DEAL_PROPERTIES": result = ApiOperationMapper.ApiOperation.SelectAllDealProperties; break;
			case "SELECT_ALL_DEAL_PROPERTY_GROUPS": result = ApiOperationMapper.ApiOperation.SelectAllDealPropertyGroups; break;
			// Each string here must match GetOperationName character for character. Otherwise a
			// name produced there would parse back to None instead of its member.
			case "SELECT_ALL_EMAILCAMPAIGNS": result = ApiOperationMapper.ApiOperation.SelectAllEmailCampaigns; break;
			case "SELECT_ALL_FORMS": result = ApiOperationMapper.ApiOperation.SelectAllForms; break;
			case "SELECT_ALL_PROSPECT_ACTIVITY": result = ApiOperationMapper.ApiOperation.SelectAllProspectActivity; break;
			case "SELECT_ALL_SETTINGS": result = ApiOperationMapper.ApiOperation.SelectAllSettings; break;
			case "SELECT_ALL_SOCIAL_MEDIA_CHANNELS": result = ApiOperationMapper.ApiOperation.SelectAllSocialMediaChannels; break;
			case "SELECT_ALL_SOCIAL_MEDIA_MESSAGES": result = ApiOperationMapper.ApiOperation.SelectAllSocialMediaMessages; break;
			case "SELECT_ALL_WORKFLOWS": result = ApiOperationMapper.ApiOperation.SelectAllWorkflows; break;
			case "SELECT_BLOG_AUTHOR_BY_ID": result = ApiOperationMapper.ApiOperation.SelectBlogAuthorById; break;
			case "SELECT_BLOG_BY_ID": result = ApiOperationMapper.ApiOperation.SelectBlogById; break;
			case "SELECT_BLOG_TOPIC_BY_ID": result = ApiOperationMapper.ApiOperation.SelectBlogTopicById; break;
			case "SELECT_BLOG_POST_BY_ID": result = ApiOperationMapper.ApiOperation.SelectBlogPostById; break;
			case "SELECT_COMPANY_BY_ID": result = ApiOperationMapper.ApiOperation.SelectCompanyById; break;
			case "SELECT_COMPANY_PROPERTY_BY_NAME": result = ApiOperationMapper.ApiOperation.SelectCompanyPropertyByName; break;
			case "SELECT_COMPANY_PROPERTY_GROUP_BY_NAME": result = ApiOperationMapper.ApiOperation.SelectCompanyPropertyGroupByName; break;
			case "SELECT_COMMENT_BY_ID": result = ApiOperationMapper.ApiOperation.SelectCommentById; break;
			case "SELECT_CONTACT_EMAILS": result = ApiOperationMapper.ApiOperation.SelectContactEmails; break;
			case "SELECT_CONTACT_IDS": result = ApiOperationMapper.ApiOperation.SelectContactIds; break;
			case "SELECT_CONTACT_LIST_IDS": result = ApiOperationMapper.ApiOperation.SelectContactListIds; break;
			case "SELECT_CONTACT_PROPERTY_GROUPNAME": result = ApiOperationMapper.ApiOperation.SelectContactPropertyGroupName; break;
			case "SELECT_CONTACT_PROPERTY_GROUP_ID": result = ApiOperationMapper.ApiOperation.SelectContactPropertyGroupId; break;
			case "SELECT_CONTACT_PROPERTY_NAME": result = ApiOperationMapper.ApiOperation.SelectContactPropertyName; break;
			case "SELECT_CONTACT_STATISTICS": result = ApiOperationMapper.ApiOperation.SelectContactStatistics; break;
			case "SELECT_CONTACT_USERTOKENS": result = ApiOperationMapper.ApiOperation.SelectContactUserTokens; break;
			case "SELECT_CONTACTS_IN_LIST": result = ApiOperationMapper.ApiOperation.SelectContactsInList; break;
			case "SELECT_CONTACTS_IN_COMPANY": result = ApiOperationMapper.ApiOperation.SelectContactsInCompany; break;
			case "SELECT_DEAL_BY_ID": result = ApiOperationMapper.ApiOperation.SelectDealById; break;
			case "SELECT_DEAL_PROPERTY_GROUPNAME": result = ApiOperationMapper.ApiOperation.SelectDealPropertyGroupName; break;
			case "SELECT_DEAL_PROPERTY_GROUP_ID": result = ApiOperationMapper.ApiOperation.SelectDealPropertyGroupId; break;
			case "SELECT_DEAL_PROPERTY_NAME": result = ApiOperationMapper.ApiOperation.SelectDealPropertyName; break;
			case "SELECT_DOMAIN_BY_ID": result = ApiOperationMapper.ApiOperation.SelectDomainById; break;
			case "SELECT_EMAILCAMPAIGN_BY_ID": result = ApiOperationMapper.ApiOperation.SelectEmailCampaignById; break;
			case "SELECT_EMAILCAMPAIGN_EVENTS": result = ApiOperationMapper.ApiOperation.SelectEmailCampaignEvents; break;
			case "SELECT_EMAILCAMPAIGN_EVENT_ID": result = ApiOperationMapper.ApiOperation.SelectEmailCampaignEventId; break;
			case "SELECT_DYNAMIC_CONTACT_LISTS": result = ApiOperationMapper.ApiOperation.SelectDynamicContactLists; break;
			case "SELECT_EMAIL_SUBSCRIPTION_TYPE": result = ApiOperationMapper.ApiOperation.SelectEmailSubscriptionType; break;
			case "SELECT_EMAIL_SUBSCRIPTIONS": result = ApiOperationMapper.ApiOperation.SelectEmailSubscriptions; break;
			case "SELECT_FILE_BY_ID": result = ApiOperationMapper.ApiOperation.SelectFileById; break;
			case "SELECT_FOLDER_BY_ID": result = ApiOperationMapper.ApiOperation.SelectFolderById; break;
			case "SELECT_FORMS_ID": result = ApiOperationMapper.ApiOperation.SelectFormsId; break;
			case "SELECT_PAGE_BY_ID": result = ApiOperationMapper.ApiOperation.SelectPageById; break;
			case "SELECT_RECENT_CONTACTS_IN_LIST": result = ApiOperationMapper.ApiOperation.SelectRecentContactsInList; break;
			case "SELECT_RECENT_PROSPECTS": result = ApiOperationMapper.ApiOperation.SelectRecentProspects; break;
			case "SELECT_SOCIAL_MEDIA_CHANNEL_ID": result = ApiOperationMapper.ApiOperation.SelectSocialMediaChannelId; break;
			case "SELECT_SOCIAL_MEDIA_MESSAGE_ID": result = ApiOperationMapper.ApiOperation.SelectSocialMediaMessageId; break;
			case "SELECT_STATIC_CONTACT_LISTS": result = ApiOperationMapper.ApiOperation.SelectStaticContactLists; break;
			case "SELECT_TEMPLATE_BY_ID": result = ApiOperationMapper.ApiOperation.SelectTemplateById; break;
			case "SELECT_URL_MAPPING_BY_ID": result = ApiOperationMapper.ApiOperation.SelectUrlMappingById; break;
			case "SELECT_WORKFLOW_ID": result = ApiOperationMapper.ApiOperation.SelectWorkflowId; break;
			case "SEARCH_BLOGS": result = ApiOperationMapper.ApiOperation.SearchBlogs; break;
			case "SEARCH_BLOG_AUTHORS": result = ApiOperationMapper.ApiOperation.SearchBlogAuthors; break;
			case "SEARCH_BLOG_POSTS": result = ApiOperationMapper.ApiOperation.SearchBlogPosts; break;
			case "SEARCH_BLOG_TOPICS": result = ApiOperationMapper.ApiOperation.SearchBlogTopics; break;
			case "SEARCH_COMMENTS": result = ApiOperationMapper.ApiOperation.SearchComments; break;
			case "SEARCH_CONTACTS": result = ApiOperationMapper.ApiOperation.SearchContacts; break;
			case "SEARCH_DOMAINS": result = ApiOperationMapper.ApiOperation.SearchDomains; break;
			case "SEARCH_FILES": result = ApiOperationMapper.ApiOperation.SearchFiles; break;
			case "SEARCH_FOLDERS": result = ApiOperationMapper.ApiOperation.SearchFolders; break;
			case "SEARCH_PAGES": result = ApiOperationMapper.ApiOperation.SearchPages; break;
			case "SEARCH_PROSPECTS": result = ApiOperationMapper.ApiOperation.SearchProspects; break;
			case "SEARCH_TEMPLATES": result = ApiOperationMapper.ApiOperation.SearchTemplates; break;
			case "SEARCH_URL_MAPPINGS": result = ApiOperationMapper.ApiOperation.SearchUrlMappings; break;
			case "UPDATE_COMPANY": result = ApiOperationMapper.ApiOperation.UpdateCompany; break;
			case "UPDATE_COMPANY_PROPERTY": result = ApiOperationMapper.ApiOperation.UpdateCompanyProperty; break;
			case "UPDATE_COMPANY_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.UpdateCompanyPropertyGroup; break;
			case "UPDATE_CONTACT": result = ApiOperationMapper.ApiOperation.UpdateContact; break;
			case "UPDATE_CONTACT_LIST": result = ApiOperationMapper.ApiOperation.UpdateContactList; break;
			case "UPDATE_CONTACT_PROPERTY": result = ApiOperationMapper.ApiOperation.UpdateContactProperty; break;
			case "UPDATE_CONTACT_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.UpdateContactPropertyGroup; break;
			case "UPDATE_DEAL": result = ApiOperationMapper.ApiOperation.UpdateDeal; break;
			case "UPDATE_DEAL_PROPERTY": result = ApiOperationMapper.ApiOperation.UpdateDealProperty; break;
			case "UPDATE_DEAL_PROPERTY_GROUP": result = ApiOperationMapper.ApiOperation.UpdateDealPropertyGroup; break;
			case "UPDATE_FORM": result = ApiOperationMapper.ApiOperation.UpdateForm; break;
			case "UPDATE_SETTING": result = ApiOperationMapper.ApiOperation.UpdateSetting; break;
			}
			// The result is always a declared member, because it comes either from the starting
			// value or from one of the cases.
			return result;
		}

		/// <summary>
		/// Inverse of ParseOperation. Each of the 117 members has a case here whose string is
		/// exactly the one ParseOperation matches, so ParseOperation(GetOperationName(op)) returns
		/// op for every member. A value outside the enum, such as (ApiOperation)500, hits no case
		/// and gets the empty string, which ParseOperation turns into None.
		/// </summary>
		public static string GetOperationName(ApiOperationMapper.ApiOperation operation) {
			// Fallback reached only by values that are not declared members, since every member is
			// listed below.
			string result = "";
			// Each name is the member name split at word boundaries and upper-cased. For example,
			// CreateCompanyPropertyGroup gives CREATE_COMPANY_PROPERTY_GROUP. The exceptions are
			// the joined spellings noted on the enum members.
			switch (operation) {
			case ApiOperationMapper.ApiOperation.None:
				result = "NONE";
				break;
			case ApiOperationMapper.ApiOperation.AddContactToList:
				result = "ADD_CONTACT_TO_LIST";
				break;
			case ApiOperationMapper.ApiOperation.CreateCompany:
				result = "CREATE_COMPANY";
				break;
			case ApiOperationMapper.ApiOperation.CreateCompanyProperty:
				result = "CREATE_COMPANY_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.CreateCompanyPropertyGroup:
				result = "CREATE_COMPANY_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.CreateContact:
				result = "CREATE_CONTACT";
				break;
			case ApiOperationMapper.ApiOperation.CreateContactList:
				result = "CREATE_CONTACT_LIST";
				break;
			case ApiOperationMapper.ApiOperation.CreateContactProperty:
				result = "CREATE_CONTACT_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.CreateContactPropertyGroup:
				result = "CREATE_CONTACT_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.CreateDeal:
				result = "CREATE_DEAL";
				break;
			case ApiOperationMapper.ApiOperation.CreateDealProperty:
				result = "CREATE_DEAL_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.CreateDealPropertyGroup:
				result = "CREATE_DEAL_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.CreateForm:
				result = "CREATE_FORM";
				break;
			case ApiOperationMapper.ApiOperation.CreateSetting:
				result = "CREATE_SETTING";
				break;
			case ApiOperationMapper.ApiOperation.CreateSocialMediaMessage:
				result = "CREATE_SOCIAL_MEDIA_MESSAGE";
				break;
			case ApiOperationMapper.ApiOperation.CreateWorkflow:
				result = "CREATE_WORKFLOW";
				break;
			case ApiOperationMapper.ApiOperation.DeleteCompany:
				result = "DELETE_COMPANY";
				break;
			case ApiOperationMapper.ApiOperation.DeleteCompanyProperty:
				result = "DELETE_COMPANY_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.DeleteCompanyPropertyGroup:
				result = "DELETE_COMPANY_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.DeleteContact:
				result = "DELETE_CONTACT";
				break;
			case ApiOperationMapper.ApiOperation.DeleteContactList:
				result = "DELETE_CONTACT_LIST";
				break;
			case ApiOperationMapper.ApiOperation.DeleteContactProperty:
				result = "DELETE_CONTACT_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.DeleteContactPropertyGroup:
				result = "DELETE_CONTACT_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.DeleteDeal:
				result = "DELETE_DEAL";
				break;
			case ApiOperationMapper.ApiOperation.DeleteDealProperty:
				result = "DELETE_DEAL_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.DeleteDealPropertyGroup:
				result = "DELETE_DEAL_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.DeleteEmailSubscription:
				result = "DELETE_EMAIL_SUBSCRIPTION";
				break;
			case ApiOperationMapper.ApiOperation.DeleteForm:
				result = "DELETE_FORM";
				break;
			case ApiOperationMapper.ApiOperation.DeleteSetting:
				result = "DELETE_SETTING";
				break;
			case ApiOperationMapper.ApiOperation.DeleteSocialMediaMessage:
				result = "DELETE_SOCIAL_MEDIA_MESSAGE";
				break;
			case ApiOperationMapper.ApiOperation.DeleteWorkflow:
				result = "DELETE_WORKFLOW";
				break;
			case ApiOperationMapper.ApiOperation.RecentContacts:
				result = "RECENT_CONTACTS";
				break;
			case ApiOperationMapper.ApiOperation.RemoveContactFromList:
				result = "REMOVE_CONTACT_FROM_LIST";
				break;
			case ApiOperationMapper.ApiOperation.RefreshOAuthToken:
				result = "REFRESH_OAUTH_TOKEN";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllCompanies:
				result = "SELECT_ALL_COMPANIES";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllCompanyProperties:
				result = "SELECT_ALL_COMPANY_PROPERTIES";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllCompanyPropertyGroups:
				result = "SELECT_ALL_COMPANY_PROPERTY_GROUPS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllContactLists:
				result = "SELECT_ALL_CONTACT_LISTS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllContactProperties:
				result = "SELECT_ALL_CONTACT_PROPERTIES";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllContactPropertyGroups:
				result = "SELECT_ALL_CONTACT_PROPERTY_GROUPS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllContacts:
				result = "SELECT_ALL_CONTACTS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllDeals:
				result = "SELECT_ALL_DEALS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllDealProperties:
				result = "SELECT_ALL_DEAL_PROPERTIES";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllDealPropertyGroups:
				result = "SELECT_ALL_DEAL_PROPERTY_GROUPS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllEmailCampaigns:
				// EMAILCAMPAIGNS is joined here as in ParseOperation. Changing the spelling in
				// only one of the two places breaks the round trip for this member alone.
				result = "SELECT_ALL_EMAILCAMPAIGNS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllForms:
				result = "SELECT_ALL_FORMS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllProspectActivity:
				result = "SELECT_ALL_PROSPECT_ACTIVITY";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllSettings:
				result = "SELECT_ALL_SETTINGS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllSocialMediaChannels:
				result = "SELECT_ALL_SOCIAL_MEDIA_CHANNELS";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllSocialMediaMessages:
				result = "SELECT_ALL_SOCIAL_MEDIA_MESSAGES";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllWorkflows:
				result = "SELECT_ALL_WORKFLOWS";
				break;
			case ApiOperationMapper.ApiOperation.SelectBlogAuthorById:
				result = "SELECT_BLOG_AUTHOR_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectBlogById:
				result = "SELECT_BLOG_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectBlogTopicById:
				result = "SELECT_BLOG_TOPIC_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectBlogPostById:
				result = "SELECT_BLOG_POST_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectCompanyById:
				result = "SELECT_COMPANY_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectCompanyPropertyByName:
				result = "SELECT_COMPANY_PROPERTY_BY_NAME";
				break;
			case ApiOperationMapper.ApiOperation.SelectCompanyPropertyGroupByName:
				result = "SELECT_COMPANY_PROPERTY_GROUP_BY_NAME";
				break;
			case ApiOperationMapper.ApiOperation.SelectCommentById:
				result = "SELECT_COMMENT_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactEmails:
				result = "SELECT_CONTACT_EMAILS";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactIds:
				result = "SELECT_CONTACT_IDS";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactListIds:
				result = "SELECT_CONTACT_LIST_IDS";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactPropertyGroupName:
				// GROUPNAME is joined here and in the deal counterpart below, while the matching
				// id lookups keep GROUP_ID split.
				result = "SELECT_CONTACT_PROPERTY_GROUPNAME";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactPropertyGroupId:
				result = "SELECT_CONTACT_PROPERTY_GROUP_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactPropertyName:
				result = "SELECT_CONTACT_PROPERTY_NAME";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactStatistics:
				result = "SELECT_CONTACT_STATISTICS";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactUserTokens:
				// USERTOKENS is joined, matching the case in ParseOperation.
				result = "SELECT_CONTACT_USERTOKENS";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactsInList:
				result = "SELECT_CONTACTS_IN_LIST";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactsInCompany:
				result = "SELECT_CONTACTS_IN_COMPANY";
				break;
			case ApiOperationMapper.ApiOperation.SelectDealById:
				result = "SELECT_DEAL_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectDealPropertyGroupName:
				result = "SELECT_DEAL_PROPERTY_GROUPNAME";
				break;
			case ApiOperationMapper.ApiOperation.SelectDealPropertyGroupId:
				result = "SELECT_DEAL_PROPERTY_GROUP_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectDealPropertyName:
				result = "SELECT_DEAL_PROPERTY_NAME";
				break;
			case ApiOperationMapper.ApiOperation.SelectDomainById:
				result = "SELECT_DOMAIN_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailCampaignById:
				result = "SELECT_EMAILCAMPAIGN_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailCampaignEvents:
				result = "SELECT_EMAILCAMPAIGN_EVENTS";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailCampaignEventId:
				result = "SELECT_EMAILCAMPAIGN_EVENT_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectDynamicContactLists:
				result = "SELECT_DYNAMIC_CONTACT_LISTS";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailSubscriptionType:
				result = "SELECT_EMAIL_SUBSCRIPTION_TYPE";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailSubscriptions:
				result = "SELECT_EMAIL_SUBSCRIPTIONS";
				break;
			case ApiOperationMapper.ApiOperation.SelectFileById:
				result = "SELECT_FILE_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectFolderById:
				result = "SELECT_FOLDER_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectFormsId:
				result = "SELECT_FORMS_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectPageById:
				result = "SELECT_PAGE_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectRecentContactsInList:
				result = "SELECT_RECENT_CONTACTS_IN_LIST";
				break;
			case ApiOperationMapper.ApiOperation.SelectRecentProspects:
				result = "SELECT_RECENT_PROSPECTS";
				break;
			case ApiOperationMapper.ApiOperation.SelectSocialMediaChannelId:
				result = "SELECT_SOCIAL_MEDIA_CHANNEL_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectSocialMediaMessageId:
				result = "SELECT_SOCIAL_MEDIA_MESSAGE_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectStaticContactLists:
				result = "SELECT_STATIC_CONTACT_LISTS";
				break;
			case ApiOperationMapper.ApiOperation.SelectTemplateById:
				result = "SELECT_TEMPLATE_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectUrlMappingById:
				result = "SELECT_URL_MAPPING_BY_ID";
				break;
			case ApiOperationMapper.ApiOperation.SelectWorkflowId:
				result = "SELECT_WORKFLOW_ID";
				break;
			case ApiOperationMapper.ApiOperation.SearchBlogs:
				result = "SEARCH_BLOGS";
				break;
			case ApiOperationMapper.ApiOperation.SearchBlogAuthors:
				result = "SEARCH_BLOG_AUTHORS";
				break;
			case ApiOperationMapper.ApiOperation.SearchBlogPosts:
				result = "SEARCH_BLOG_POSTS";
				break;
			case ApiOperationMapper.ApiOperation.SearchBlogTopics:
				result = "SEARCH_BLOG_TOPICS";
				break;
			case ApiOperationMapper.ApiOperation.SearchComments:
				result = "SEARCH_COMMENTS";
				break;
			case ApiOperationMapper.ApiOperation.SearchContacts:
				result = "SEARCH_CONTACTS";
				break;
			case ApiOperationMapper.ApiOperation.SearchDomains:
				result = "SEARCH_DOMAINS";
				break;
			case ApiOperationMapper.ApiOperation.SearchFiles:
				result = "SEARCH_FILES";
				break;
			case ApiOperationMapper.ApiOperation.SearchFolders:
				result = "SEARCH_FOLDERS";
				break;
			case ApiOperationMapper.ApiOperation.SearchPages:
				result = "SEARCH_PAGES";
				break;
			case ApiOperationMapper.ApiOperation.SearchProspects:
				result = "SEARCH_PROSPECTS";
				break;
			case ApiOperationMapper.ApiOperation.SearchTemplates:
				result = "SEARCH_TEMPLATES";
				break;
			case ApiOperationMapper.ApiOperation.SearchUrlMappings:
				result = "SEARCH_URL_MAPPINGS";
				break;
			case ApiOperationMapper.ApiOperation.UpdateCompany:
				result = "UPDATE_COMPANY";
				break;
			case ApiOperationMapper.ApiOperation.UpdateCompanyProperty:
				result = "UPDATE_COMPANY_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.UpdateCompanyPropertyGroup:
				result = "UPDATE_COMPANY_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.UpdateContact:
				result = "UPDATE_CONTACT";
				break;
			case ApiOperationMapper.ApiOperation.UpdateContactList:
				result = "UPDATE_CONTACT_LIST";
				break;
			case ApiOperationMapper.ApiOperation.UpdateContactProperty:
				result = "UPDATE_CONTACT_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.UpdateContactPropertyGroup:
				result = "UPDATE_CONTACT_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.UpdateDeal:
				result = "UPDATE_DEAL";
				break;
			case ApiOperationMapper.ApiOperation.UpdateDealProperty:
				result = "UPDATE_DEAL_PROPERTY";
				break;
			case ApiOperationMapper.ApiOperation.UpdateDealPropertyGroup:
				result = "UPDATE_DEAL_PROPERTY_GROUP";
				break;
			case ApiOperationMapper.ApiOperation.UpdateForm:
				result = "UPDATE_FORM";
				break;
			case ApiOperationMapper.ApiOperation.UpdateSetting:
				// Last member of the enum. A member added after it needs a case here too, or its
				// name comes back as the empty string.
				result = "UPDATE_SETTING";
				break;
			}
			// Returns the empty string, never null, for values with no case.
			return result;
		}

		/// <summary>
		/// Returns the base URL for an operation, or the empty string for None and for any
		/// operation not listed. Many operations share one URL; for example, all five company
		/// operations from create to update return the same string. The string alone therefore does
		/// not say which action is meant, and whatever tells them apart has to come from outside
		/// this method. Four URLs contain a {0} placeholder that has to be filled before use.
		/// </summary>
		public static string GetEndpointUrl(ApiOperationMapper.ApiOperation operation) {
			// Empty fallback, the same value None gets, so an empty result does not show whether
			// the operation was None or simply unmapped.
			string result = "";
			switch (operation) {
			// Listed explicitly, although the result equals the fallback.
			case ApiOperationMapper.ApiOperation.None:
				result = "";
				break;
			// Create uses the bare contact path. Delete and Update below add a vid segment, and
			// the batch lookups below add a segment followed by batch.
			case ApiOperationMapper.ApiOperation.CreateContact:
				result = "https://api.hubapi.com/contacts/v1/contact";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllContacts:
				result = "https://api.hubapi.com/contacts/v1/lists/all/contacts/all";
				break;
			case ApiOperationMapper.ApiOperation.RecentContacts:
				result = "https://api.hubapi.com/contacts/v1/lists/recently_updated/contacts/recent";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactIds:
				result = "https://api.hubapi.com/contacts/v1/contact/vids/batch";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactEmails:
				result = "https://api.hubapi.com/contacts/v1/contact/emails/batch";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactUserTokens:
				result = "https://api.hubapi.com/contacts/v1/contact/utks/batch";
				break;
			// Contact search shares its paging details with the contact listings: vidOffset for
			// the offset, count for the page size and a batch limit of 100.
			case ApiOperationMapper.ApiOperation.SearchContacts:
				result = "https://api.hubapi.com/contacts/v1/search/query";
				break;
			// Create, delete, list-all and update of contact lists return one shared URL. Id
			// batches and the static and dynamic list reads get their own longer paths below.
			case ApiOperationMapper.ApiOperation.CreateContactList:
			case ApiOperationMapper.ApiOperation.DeleteContactList:
			case ApiOperationMapper.ApiOperation.SelectAllContactLists:
			case ApiOperationMapper.ApiOperation.UpdateContactList:
				result = "https://api.hubapi.com/contacts/v1/lists";
				break;
			// Delete and update share a path ending in a vid segment, unlike the bare path that
			// CreateContact returns above.
			case ApiOperationMapper.ApiOperation.DeleteContact:
			case ApiOperationMapper.ApiOperation.UpdateContact:
				result = "https://api.hubapi.com/contacts/v1/contact/vid";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactListIds:
				result = "https://api.hubapi.com/contacts/v1/lists/batch";
				break;
			case ApiOperationMapper.ApiOperation.SelectStaticContactLists:
				result = "https://api.hubapi.com/contacts/v1/lists/static";
				break;
			case ApiOperationMapper.ApiOperation.SelectDynamicContactLists:
				result = "https://api.hubapi.com/contacts/v1/lists/dynamic";
				break;
			// All six contact property group operations return one groups URL, including the
			// lookups by name and by id. Deals and companies instead split theirs between a plain
			// path and a named path.
			case ApiOperationMapper.ApiOperation.CreateContactPropertyGroup:
			case ApiOperationMapper.ApiOperation.DeleteContactPropertyGroup:
			case ApiOperationMapper.ApiOperation.SelectAllContactPropertyGroups:
			case ApiOperationMapper.ApiOperation.SelectContactPropertyGroupName:
			case ApiOperationMapper.ApiOperation.SelectContactPropertyGroupId:
			case ApiOperationMapper.ApiOperation.UpdateContactPropertyGroup:
				result = "https://api.hubapi.com/contacts/v1/groups";
				break;
			// All five contact property operations share this URL, including the lookup by name.
			case ApiOperationMapper.ApiOperation.CreateContactProperty:
			case ApiOperationMapper.ApiOperation.DeleteContactProperty:
			case ApiOperationMapper.ApiOperation.SelectAllContactProperties:
			case ApiOperationMapper.ApiOperation.SelectContactPropertyName:
			case ApiOperationMapper.ApiOperation.UpdateContactProperty:
				result = "https://api.hubapi.com/contacts/v1/properties";
				break;
			// The deal listing uses a recent/modified path rather than the plain deal path used by
			// the single-deal operations. Its records are read from /json/results, and it pages
			// with offset but has no count parameter and a batch limit of -1.
			case ApiOperationMapper.ApiOperation.SelectAllDeals:
				result = "https://api.hubapi.com/deals/v1/deal/recent/modified";
				break;
			case ApiOperationMapper.ApiOperation.CreateDeal:
			case ApiOperationMapper.ApiOperation.DeleteDeal:
			case ApiOperationMapper.ApiOperation.SelectDealById:
			case ApiOperationMapper.ApiOperation.UpdateDeal:
				result = "https://api.hubapi.com/deals/v1/deal";
				break;
			// Deal groups are split: creating and listing use the plain groups path, while delete,
			// both lookups and update use the named path in the next case.
			case ApiOperationMapper.ApiOperation.CreateDealPropertyGroup:
			case ApiOperationMapper.ApiOperation.SelectAllDealPropertyGroups:
				result = "https://api.hubapi.com/deals/v1/groups";
				break;
			case ApiOperationMapper.ApiOperation.DeleteDealPropertyGroup:
			case ApiOperationMapper.ApiOperation.SelectDealPropertyGroupName:
			case ApiOperationMapper.ApiOperation.SelectDealPropertyGroupId:
			case ApiOperationMapper.ApiOperation.UpdateDealPropertyGroup:
				result = "https://api.hubapi.com/deals/v1/groups/named";
				break;
			// Deal properties are split differently from company properties. Here the lookup by
			// name stays on the plain properties path in the next case, while
			// SelectCompanyPropertyByName is grouped with the named company path.
			case ApiOperationMapper.ApiOperation.DeleteDealProperty:
			case ApiOperationMapper.ApiOperation.UpdateDealProperty:
				result = "https://api.hubapi.com/deals/v1/properties/named";
				break;
			case ApiOperationMapper.ApiOperation.CreateDealProperty:
			case ApiOperationMapper.ApiOperation.SelectAllDealProperties:
			case ApiOperationMapper.ApiOperation.SelectDealPropertyName:
				result = "https://api.hubapi.com/deals/v1/properties";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactStatistics:
				result = "https://api.hubapi.com/contacts/v1/contacts/statistics";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactsInList:
				// Contains the composite-format placeholder {0}, which stays literally in the URL
				// until a caller replaces it; for example, string.Format(url, 12) puts 12 where
				// {0} stands. The add, remove and company-contacts URLs below work the same way.
				result = "https://api.hubapi.com/contacts/v1/lists/{0}/contacts/all";
				break;
			case ApiOperationMapper.ApiOperation.AddContactToList:
				result = "https://api.hubapi.com/contacts/v1/lists/{0}/add";
				break;
			case ApiOperationMapper.ApiOperation.RemoveContactFromList:
				result = "https://api.hubapi.com/contacts/v1/lists/{0}/remove";
				break;
			// Belongs to the companies v2 family but returns contacts. GetJsonPath maps it to
			// /json/contacts, yet it has no offset or count parameter and a batch limit of -1.
			case ApiOperationMapper.ApiOperation.SelectContactsInCompany:
				result = "https://api.hubapi.com/companies/v2/companies/{0}/contacts";
				break;
			case ApiOperationMapper.ApiOperation.CreateWorkflow:
			case ApiOperationMapper.ApiOperation.DeleteWorkflow:
			case ApiOperationMapper.ApiOperation.SelectAllWorkflows:
			case ApiOperationMapper.ApiOperation.SelectWorkflowId:
				// Create, delete, list and lookup by id of workflows all share this URL.
				result = "https://api.hubapi.com/automation/v2/workflows";
				break;
			case ApiOperationMapper.ApiOperation.CreateForm:
			case ApiOperationMapper.ApiOperation.DeleteForm:
			case ApiOperationMapper.ApiOperation.SelectAllForms:
			case ApiOperationMapper.ApiOperation.SelectFormsId:
			case ApiOperationMapper.ApiOperation.UpdateForm:
				// Forms sit under the contacts path family, and all five form operations share the
				// one URL.
				result = "https://api.hubapi.com/contacts/v1/forms";
				break;
			case ApiOperationMapper.ApiOperation.DeleteEmailSubscription:
			case ApiOperationMapper.ApiOperation.SelectEmailSubscriptionType:
			case ApiOperationMapper.ApiOperation.SelectEmailSubscriptions:
				// Deleting a subscription, reading subscription types and reading statuses share
				// one URL. GetJsonPath tells the two reads apart: /json/subscriptionDefinitions
				// for types and /json/subscriptionStatuses for statuses.
				result = "https://api.hubapi.com/email/public/v1/subscriptions";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllEmailCampaigns:
			case ApiOperationMapper.ApiOperation.SelectEmailCampaignById:
				// The campaign list and the single-campaign lookup share this URL. Only the list
				// is paged, with offset, and only the list reads from /json/campaigns.
				result = "https://api.hubapi.com/email/public/v1/campaigns";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailCampaignEvents:
			case ApiOperationMapper.ApiOperation.SelectEmailCampaignEventId:
				// The event list and the event lookup by id share this URL; only the list has its
				// own result path, /json/events.
				result = "https://api.hubapi.com/email/public/v1/events";
				break;
			case ApiOperationMapper.ApiOperation.CreateCompany:
			case ApiOperationMapper.ApiOperation.DeleteCompany:
			case ApiOperationMapper.ApiOperation.SelectAllCompanies:
			case ApiOperationMapper.ApiOperation.SelectCompanyById:
			case ApiOperationMapper.ApiOperation.UpdateCompany:
				result = "https://api.hubapi.com/companies/v2/companies";
				break;
			case ApiOperationMapper.ApiOperation.CreateCompanyPropertyGroup:
			case ApiOperationMapper.ApiOperation.SelectAllCompanyPropertyGroups:
				// These two company group URLs end with a slash, while the named variant in the
				// next case does not.
				result = "https://api.hubapi.com/companies/v2/groups/";
				break;
			case ApiOperationMapper.ApiOperation.DeleteCompanyPropertyGroup:
			case ApiOperationMapper.ApiOperation.SelectCompanyPropertyGroupByName:
			case ApiOperationMapper.ApiOperation.UpdateCompanyPropertyGroup:
				result = "https://api.hubapi.com/companies/v2/groups/named";
				break;
			case ApiOperationMapper.ApiOperation.CreateCompanyProperty:
			case ApiOperationMapper.ApiOperation.SelectAllCompanyProperties:
				// Carries the same trailing slash as the company groups URL above, unlike the
				// named properties path in the next case.
				result = "https://api.hubapi.com/companies/v2/properties/";
				break;
			case ApiOperationMapper.ApiOperation.DeleteCompanyProperty:
			case ApiOperationMapper.ApiOperation.SelectCompanyPropertyByName:
			case ApiOperationMapper.ApiOperation.UpdateCompanyProperty:
				result = "https://api.hubapi.com/companies/v2/properties/named";
				break;
			// Returns the same URL as SelectAllProspectActivity further down. The two differ in
			// GetJsonPath, /json/prospects versus /json/activities, and in paging: only this
			// operation and SearchProspects have an offset name, timeOffset.
			case ApiOperationMapper.ApiOperation.SelectRecentProspects:
				result = "https://api.hubapi.com/prospects/v1/timeline";
				break;
			case ApiOperationMapper.ApiOperation.SearchProspects:
				result = "https://api.hubapi.com/prospects/v1/search";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllProspectActivity:
				result = "https://api.hubapi.com/prospects/v1/timeline";
				break;
			case ApiOperationMapper.ApiOperation.CreateSetting:
			case ApiOperationMapper.ApiOperation.DeleteSetting:
			case ApiOperationMapper.ApiOperation.SelectAllSettings:
			case ApiOperationMapper.ApiOperation.UpdateSetting:
				// All four settings operations share one URL, and only the list has any entry in
				// the other lookups: /json from GetJsonPath.
				result = "https://api.hubapi.com/settings/v1/settings";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllSocialMediaChannels:
				// Listing channels uses a longer setting/publish/current path, while the lookup by
				// id uses the plain channels path in the next case.
				result = "https://api.hubapi.com/broadcast/v1/channels/setting/publish/current";
				break;
			case ApiOperationMapper.ApiOperation.SelectSocialMediaChannelId:
				result = "https://api.hubapi.com/broadcast/v1/channels";
				break;
			case ApiOperationMapper.ApiOperation.CreateSocialMediaMessage:
			case ApiOperationMapper.ApiOperation.DeleteSocialMediaMessage:
			case ApiOperationMapper.ApiOperation.SelectAllSocialMediaMessages:
			case ApiOperationMapper.ApiOperation.SelectSocialMediaMessageId:
				// All four broadcast operations share one URL; the list reads from /json itself.
				result = "https://api.hubapi.com/broadcast/v1/broadcasts";
				break;
			case ApiOperationMapper.ApiOperation.RefreshOAuthToken:
				// Token refresh has no paging entry in any of the other lookups and falls back to
				// /json in GetJsonPath.
				result = "https://api.hubapi.com/auth/v1/refresh";
				break;
			// Content lookups come in pairs, a select by id and a search, that share one URL.
			// Every search in these pairs is paged with offset and limit at 100 records per batch
			// and reads its results from /json/objects.
			case ApiOperationMapper.ApiOperation.SelectBlogById:
			case ApiOperationMapper.ApiOperation.SearchBlogs:
				result = "https://api.hubapi.com/content/api/v2/blogs";
				break;
			case ApiOperationMapper.ApiOperation.SelectBlogPostById:
			case ApiOperationMapper.ApiOperation.SearchBlogPosts:
				result = "https://api.hubapi.com/content/api/v2/blog-posts";
				break;
			case ApiOperationMapper.ApiOperation.SelectCommentById:
			case ApiOperationMapper.ApiOperation.SearchComments:
				// Comments here and url-mappings below use v3 paths, while the other content pairs
				// use v2.
				result = "https://api.hubapi.com/comments/v3/comments";
				break;
			case ApiOperationMapper.ApiOperation.SelectBlogAuthorById:
			case ApiOperationMapper.ApiOperation.SearchBlogAuthors:
				result = "https://api.hubapi.com/content/api/v2/blog-authors";
				break;
			case ApiOperationMapper.ApiOperation.SelectBlogTopicById:
			case ApiOperationMapper.ApiOperation.SearchBlogTopics:
				result = "https://api.hubapi.com/content/api/v2/topics";
				break;
			case ApiOperationMapper.ApiOperation.SelectPageById:
			case ApiOperationMapper.ApiOperation.SearchPages:
				result = "https://api.hubapi.com/content/api/v2/pages";
				break;
			case ApiOperationMapper.ApiOperation.SelectDomainById:
			case ApiOperationMapper.ApiOperation.SearchDomains:
				result = "https://api.hubapi.com/content/api/v2/domains";
				break;
			case ApiOperationMapper.ApiOperation.SelectTemplateById:
			case ApiOperationMapper.ApiOperation.SearchTemplates:
				result = "https://api.hubapi.com/content/api/v2/templates";
				break;
			case ApiOperationMapper.ApiOperation.SelectUrlMappingById:
			case ApiOperationMapper.ApiOperation.SearchUrlMappings:
				result = "https://api.hubapi.com/content/api/v3/url-mappings";
				break;
			case ApiOperationMapper.ApiOperation.SelectFileById:
			case ApiOperationMapper.ApiOperation.SearchFiles:
				// Files and folders use the filemanager family but get the same paging details as
				// the content searches.
				result = "https://api.hubapi.com/filemanager/api/v2/files";
				break;
			case ApiOperationMapper.ApiOperation.SelectFolderById:
			case ApiOperationMapper.ApiOperation.SearchFolders:
				result = "https://api.hubapi.com/filemanager/api/v2/folders";
				break;
			}
			// Returns the empty string, never null, for unlisted operations.
			return result;
		}

		public static string GetJsonPath(ApiOperationMapper.ApiOperation operation) {
			// Fallback for every operation without a case, which includes single-item lookups,
			// writes and token refresh.
			string result = "/json";
			switch (operation) {
			// Five contact-returning operations read /json/contacts. Four of them page with
			// vidOffset, while SelectContactsInCompany has no offset name.
			case ApiOperationMapper.ApiOperation.RecentContacts:
			case ApiOperationMapper.ApiOperation.SelectAllContacts:
			case ApiOperationMapper.ApiOperation.SelectContactsInList:
			case ApiOperationMapper.ApiOperation.SelectContactsInCompany:
			case ApiOperationMapper.ApiOperation.SearchContacts:
				result = "/json/contacts";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllCompanies:
				result = "/json/companies";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllDeals:
				result = "/json/results";
				break;
			case ApiOperationMapper.ApiOperation.SelectContactEmails:
			case ApiOperationMapper.ApiOperation.SelectContactIds:
				// Ends in an asterisk rather than a property name, unlike every other path here.
				result = "/json/*";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllContactLists:
			case ApiOperationMapper.ApiOperation.SelectContactListIds:
			case ApiOperationMapper.ApiOperation.SelectDynamicContactLists:
			case ApiOperationMapper.ApiOperation.SelectStaticContactLists:
				// All four list reads use /json/lists; each of them also pages with offset, count
				// and a batch limit of 100.
				result = "/json/lists";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllWorkflows:
				result = "/json/workflows";
				break;
			// These ten cases set the same value as the fallback, so removing them would change no
			// result; they only show explicitly that these reads use /json itself.
			case ApiOperationMapper.ApiOperation.SelectAllCompanyProperties:
			case ApiOperationMapper.ApiOperation.SelectAllCompanyPropertyGroups:
			case ApiOperationMapper.ApiOperation.SelectAllContactProperties:
			case ApiOperationMapper.ApiOperation.SelectAllContactPropertyGroups:
			case ApiOperationMapper.ApiOperation.SelectAllDealProperties:
			case ApiOperationMapper.ApiOperation.SelectAllDealPropertyGroups:
			case ApiOperationMapper.ApiOperation.SelectAllForms:
			case ApiOperationMapper.ApiOperation.SelectAllSettings:
			case ApiOperationMapper.ApiOperation.SelectAllSocialMediaChannels:
			case ApiOperationMapper.ApiOperation.SelectAllSocialMediaMessages:
				result = "/json";
				break;
			// The group lookups by name for contacts and deals read /json/properties. The lookups
			// by id are not listed and fall back to /json.
			case ApiOperationMapper.ApiOperation.SelectContactPropertyGroupName:
			case ApiOperationMapper.ApiOperation.SelectDealPropertyGroupName:
				result = "/json/properties";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailSubscriptionType:
				result = "/json/subscriptionDefinitions";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailSubscriptions:
				result = "/json/subscriptionStatuses";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllEmailCampaigns:
				result = "/json/campaigns";
				break;
			case ApiOperationMapper.ApiOperation.SelectEmailCampaignEvents:
				result = "/json/events";
				break;
			// Recent prospects and prospect search read /json/prospects, while
			// SelectAllProspectActivity, which shares the recent-prospects URL, reads
			// /json/activities.
			case ApiOperationMapper.ApiOperation.SelectRecentProspects:
			case ApiOperationMapper.ApiOperation.SearchProspects:
				result = "/json/prospects";
				break;
			case ApiOperationMapper.ApiOperation.SelectAllProspectActivity:
				result = "/json/activities";
				break;
			// All eleven content and file searches read /json/objects. SearchContacts and
			// SearchProspects are handled above with their own paths.
			case ApiOperationMapper.ApiOperation.SearchBlogs:
			case ApiOperationMapper.ApiOperation.SearchBlogAuthors:
			case ApiOperationMapper.ApiOperation.SearchBlogPosts:
			case ApiOperationMapper.ApiOperation.SearchBlogTopics:
			case ApiOperationMapper.ApiOperation.SearchComments:
			case ApiOperationMapper.ApiOperation.SearchDomains:
			case ApiOperationMapper.ApiOperation.SearchFiles:
			case ApiOperationMapper.ApiOperation.SearchFolders:
			case ApiOperationMapper.ApiOperation.SearchPages:
			case ApiOperationMapper.ApiOperation.SearchTemplates:
			case ApiOperationMapper.ApiOperation.SearchUrlMappings:
				result = "/json/objects";
				break;
			}
			// Always non-empty, since the fallback is /json rather than the empty string.
			return result;
		}

		/// <summary>
		/// Returns the name of the query parameter that carries the paging offset, or the empty
		/// string when the operation is not paged this way. There are three names: vidOffset for
		/// contact listings, offset for most other listings and searches, and timeOffset for the
		/// two prospect reads. For example, SearchPages gives offset and SelectAllContacts gives
		/// vidOffset, while SelectAllProspectActivity gives the empty string even though it shares
		/// a URL with SelectRecentProspects.
		/// </summary>
		public static string GetOffsetParameter(ApiOperationMapper.ApiOperation operation) {
			// An empty result means there is no offset parameter, and it looks the same for every
			// unlisted operation.
			string result = "";
			switch (operation) {
			// All five vidOffset operations also have count as their page-size name and a batch
			// limit of 100.
			case ApiOperationMapper.ApiOperation.RecentContacts:
			case ApiOperationMapper.ApiOperation.SelectAllContacts:
			case ApiOperationMapper.ApiOperation.SelectContactsInList:
			case ApiOperationMapper.ApiOperation.SelectRecentContactsInList:
			case ApiOperationMapper.ApiOperation.SearchContacts:
				result = "vidOffset";
				break;
			// Among the listings here, SelectAllCompanies, SelectAllDeals and
			// SelectAllEmailCampaigns have no count parameter and a batch limit of -1.
			// SelectAllContactLists and the static and dynamic list reads have count and 100.
			case ApiOperationMapper.ApiOperation.SelectAllCompanies:
			case ApiOperationMapper.ApiOperation.SelectAllContactLists:
			case ApiOperationMapper.ApiOperation.SelectAllDeals:
			case ApiOperationMapper.ApiOperation.SelectAllEmailCampaigns:
			case ApiOperationMapper.ApiOperation.SelectDynamicContactLists:
			case ApiOperationMapper.ApiOperation.SelectStaticContactLists:
			case ApiOperationMapper.ApiOperation.SearchBlogs:
			case ApiOperationMapper.ApiOperation.SearchBlogAuthors:
			case ApiOperationMapper.ApiOperation.SearchBlogPosts:
			case ApiOperationMapper.ApiOperation.SearchBlogTopics:
			case ApiOperationMapper.ApiOperation.SearchComments:
			case ApiOperationMapper.ApiOperation.SearchDomains:
			case ApiOperationMapper.ApiOperation.SearchFiles:
			case ApiOperationMapper.ApiOperation.SearchFolders:
			case ApiOperationMapper.ApiOperation.SearchPages:
			case ApiOperationMapper.ApiOperation.SearchTemplates:
			case ApiOperationMapper.ApiOperation.SearchUrlMappings:
				result = "offset";
				break;
			// timeOffset appears only for these two operations, and neither has a count parameter
			// or a batch limit.
			case ApiOperationMapper.ApiOperation.SelectRecentProspects:
			case ApiOperationMapper.ApiOperation.SearchProspects:
				result = "timeOffset";
				break;
			}
			// Returns the empty string, never null, for operations without an offset parameter.
			return result;
		}

		/// <summary>
		/// Returns the page size to request: 100 for the nineteen operations listed and -1 for all
		/// others. -1 is a sentinel rather than a size, so code that uses the result as a size has
		/// to check for it first. Every operation that gets 100 here also has a non-empty page-size
		/// name from GetCountParameter, either count or limit.
		/// </summary>
		public static int GetBatchLimit(ApiOperationMapper.ApiOperation operation) {
			// -1 cannot be confused with a real page size, whereas zero could be read as a request
			// for no records.
			int result = -1;
			switch (operation) {
			case ApiOperationMapper.ApiOperation.RecentContacts:
			case ApiOperationMapper.ApiOperation.SelectAllContactLists:
			case ApiOperationMapper.ApiOperation.SelectAllContacts:
			case ApiOperationMapper.ApiOperation.SelectContactsInList:
			case ApiOperationMapper.ApiOperation.SelectDynamicContactLists:
			case ApiOperationMapper.ApiOperation.SelectRecentContactsInList:
			case ApiOperationMapper.ApiOperation.SelectStaticContactLists:
			case ApiOperationMapper.ApiOperation.SearchBlogs:
			case ApiOperationMapper.ApiOperation.SearchBlogAuthors:
			case ApiOperationMapper.ApiOperation.SearchBlogPosts:
			case ApiOperationMapper.ApiOperation.SearchBlogTopics:
			case ApiOperationMapper.ApiOperation.SearchComments:
			case ApiOperationMapper.ApiOperation.SearchContacts:
			case ApiOperationMapper.ApiOperation.SearchDomains:
			case ApiOperationMapper.ApiOperation.SearchFiles:
			case ApiOperationMapper.ApiOperation.SearchFolders:
			case ApiOperationMapper.ApiOperation.SearchPages:
			case ApiOperationMapper.ApiOperation.SearchTemplates:
			case ApiOperationMapper.ApiOperation.SearchUrlMappings:
				// Contact listings and content searches share this one value, so changing it
				// changes the batch size for all nineteen operations at once.
				result = 100;
				break;
			}
			// Returns either 100 or -1; no other value is possible.
			return result;
		}

		/// <summary>
		/// Returns the name of the query parameter that carries the page size, or the empty string.
		/// Contact and list operations use count, and content searches use limit. For example, a
		/// caller combining the lookups for SearchPages gets limit here, a batch limit of 100,
		/// offset as the offset name and /json/objects as the result path.
		/// </summary>
		public static string GetCountParameter(ApiOperationMapper.ApiOperation operation) {
			// Empty fallback for operations that send no page size, including every read that has
			// an offset name but a batch limit of -1.
			string result = "";
			switch (operation) {
			// These nine operations use count. SelectAllSocialMediaMessages is the only one of
			// them with neither a batch limit from GetBatchLimit nor an offset name.
			case ApiOperationMapper.ApiOperation.RecentContacts:
			case ApiOperationMapper.ApiOperation.SelectAllContactLists:
			case ApiOperationMapper.ApiOperation.SelectAllContacts:
			case ApiOperationMapper.ApiOperation.SelectAllSocialMediaMessages:
			case ApiOperationMapper.ApiOperation.SelectContactsInList:
			case ApiOperationMapper.ApiOperation.SelectDynamicContactLists:
			case ApiOperationMapper.ApiOperation.SelectRecentContactsInList:
			case ApiOperationMapper.ApiOperation.SelectStaticContactLists:
			case ApiOperationMapper.ApiOperation.SearchContacts:
				result = "count";
				break;
			// The eleven content and file searches use limit, and they pair it with offset as the
			// offset name and a batch limit of 100.
			case ApiOperationMapper.ApiOperation.SearchBlogs:
			case ApiOperationMapper.ApiOperation.SearchBlogAuthors:
			case ApiOperationMapper.ApiOperation.SearchBlogPosts:
			case ApiOperationMapper.ApiOperation.SearchBlogTopics:
			case ApiOperationMapper.ApiOperation.SearchComments:
			case ApiOperationMapper.ApiOperation.SearchDomains:
			case ApiOperationMapper.ApiOperation.SearchFiles:
			case ApiOperationMapper.ApiOperation.SearchFolders:
			case ApiOperationMapper.ApiOperation.SearchPages:
			case ApiOperationMapper.ApiOperation.SearchTemplates:
			case ApiOperationMapper.ApiOperation.SearchUrlMappings:
				result = "limit";
				break;
			}
			// Returns the empty string, never null, for operations without a page-size parameter.
			return result;
		}
	}
}
