/*
 * Lists the Eloqua tables. W first emits one row for each name in builtInTables. It then passes
 * IgU, the input and this object to I. p turns each row it is given into a table name carrying the
 * Custom_ prefix.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	internal class IhI : IUt, Ug, IN {
		private static String[] builtInTables = new String[] {
				"Account", "AccountField", "AccountView", "Activity_Bounceback", "Activity_CampaignMembership", "Activity_EmailClickThrough", "Activity_EmailOpen", "Activity_EmailSend", "Activity_EmailSubscribe", "Activity_EmailUnsubscribe", "Activity_FormSubmit", "Activity_PageView", "Activity_WebVisit", "Campaign", "CampaignField", "CampaignFolder", "Contact", "ContactField", "ContactList", "ContactListFolder", "ContactSegment", "ContactSegmentFolder", "ContactView", "ContentSection", "ContentSectionFolder", "DynamicContent", "Email", "EmailDeployment", "EmailFolder", "EmailFooter", "EmailFooterFolder", "EmailGroup", "EmailHeader", "EmailHeaderFolder", "ExternalAsset", "ExternalType", "FieldMerge", "Folder", "Form", "Hyperlink", "HyperlinkFolder", "Image", "ImageFolder", "LandingPage", "Microsite", "OptionList", "PageTag", "PageTagGroup", "Program", "Style", "Template", "TemplateCategory", "TrackedUrl", "User", "Visitor"
			};

		public void W(dh context) {
			this.j = context;
			oM input = Uz.M(context.oX());
			this.P(input);
			for(Int32 index = 0; index < builtInTables.Length; index += 1) {
				oM row = j.oj();
				row.oW("tablename", builtInTables[index]);
				j.od();
			}
			((ds)(Object)j).I(new IgU(), input, this);
		}
		
		public String r() {
			String info = "";
			return info;
		}

		public void p(oM row) {
			String name = row.op("name");
			String id = row.op("id");
			// A row is dropped when tM.eV flags either name or id. For example, name Leads gives
			// the table name Custom_Leads, which is the prefix that IhW and Ihg test to treat a
			// table as custom.
			if(!tM.eV(name) && !tM.eV(id)) {
				row.oW("tableName", "Custom_" + name);
				j.od();
			}
		}
	}
}
