/*
 * Holds static markup fragments that describe named inputs and outputs, some joined into larger
 * sets, plus a timestamp format, several integer settings and a set of entity names. The static
 * constructor fills excludedEntities once, before the class is first used. V lowercases a caller's
 * entity name and reports whether that name is absent from the set, so callers can keep every
 * entity that is not listed. F and A are built by concatenating the smaller fragments declared
 * above them.
 */
using System;
using System.Linq;

namespace rms220i
{
	internal class ItK
	{
		/// <summary>
		/// These are standalone descriptors. Only crmurl and stsurl carry required='true'. The
		/// three output entries name expiredtime, securitydata and prooftoken.
		/// </summary>
		public static string Q = "<input name='crmurl' required='true' />";
		public static string G = "<input name='user' desc='Username to log in with.'/>";
		public static string v = "<input name='password' desc='Password to log in with.'/>";
		public static string Y = "<input name='stsurl' desc='ralranor adress for login with IFD' required='true'/>";
		public static string l = "<output name='expiredtime'/>";
		public static string W = "<output name='securitydata'/>";
		public static string r = "<output name='prooftoken'/>";
		protected internal string S = "";
		protected internal string E = "";
		/// <summary>
		/// Custom DateTime pattern in which the quoted 'T' is a literal separator and fff gives
		/// three-digit milliseconds. A time of 9:05:03 plus 7 ms renders its time part as
		/// 09:05:03.007. No offset or zone designator is appended.
		/// </summary>
		protected internal static string U = "yyyy-MM-dd'T'HH:mm:ss.fff";
		/// <summary>
		/// The url input is the only one among the fragments composed into F that is marked
		/// required. It is appended to F after c, p and j.
		/// </summary>
		protected internal static string t = "<input name='url'            desc='Url to the Organization root or the Odata services file. For example, http://MySite/MyOrganiztion/XRMServices/2011/OrganizationData.svc.' required='true' source='mscrm2_url' />";
		protected internal static string j = "<input name='devicecredentiallocation'       desc='The file path which is stored device name and device password. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />";
		protected internal static string M = "<input name='devicecredentialPassword'       desc='The password to encrypt device password. If the password is empty, the device password is not encrypted. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />";
		/// <summary>
		/// Shared block of connection inputs placed at the start of both F and A, so an attribute
		/// added here appears in both sets. Only charset declares a default, UTF-8.
		/// </summary>
		protected internal static string c = "<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/><input name='logfile'        desc='Specifies a file where the request and response is logged. Caution: The logfile can grow large. Use sparingly.'/><input name='verbosity'      desc='An integer describing the level of logging detail to use.'/><input name='charset'        desc='The character set if you want to explicitly set the character encoding when reading data. For example, UTF-8.' default='UTF-8'/><input name='crmversion'     desc='The version of CRM which connection use for. Accepted entries are: [CRM Online,CRM 2011,CRM 2011IFD,CRM 4.0,CRM 4.0IFD,CRM2013]' /><input name='usev4service'   desc='Set this attribute to use v4 service if crm version is CRM 2011.' values='true, false' /><input name='organizationname'           desc='organizationname' />";
		/// <summary>
		/// These device inputs are pulled into F only; A does not include them.
		/// </summary>
		protected internal static string p = "<input name='devicename'     desc='The user-defined Windows Live Services Device ID. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.'/><input name='devicepassword' desc='The user-defined Windows Live Services Device Password. This attribute only use in the Windows Live ID authentication in Dynamic CRM online.'/>";
		/// <summary>
		/// Static field initializers run in textual order, so c, p, j and t must stay declared
		/// above F. If they were moved below F, they would still be null when F is built, and
		/// string concatenation would treat them as empty. Those inputs would then silently vanish
		/// from F.
		/// </summary>
		protected internal static string F = ItK.c + ItK.p + ItK.j + ItK.t + "<input name='stsaddress'     desc='Url to security token service end point. The Dynamics CRM Online with windows live id authentication is https://login.live.com/extRALRANOR.srf, and the Dynamics CRM Online with office 365 authentication is https://login.microsoftonline.com/RST2.srf'/><input name='user'           desc='Username to log in with.' source='mscrm2_user' /><input name='password'       desc='Password to log in with.' source='mscrm2_password' /><input name='authscheme'     desc='authscheme'/>";
		/// <summary>
		/// Starts from the same c block as F. Instead of the url, device and stsaddress inputs, it
		/// adds securitydata, assertionid, crmticket and callerid, and it repeats the user and
		/// password inputs.
		/// </summary>
		protected internal static string A = ItK.c + "<input name='securitydata'               desc='securitydata' /><input name='assertionid'                desc='assertionid' /><input name='crmticket'                  desc='crmticket' /><input name='callerid'                   desc='Set this attribute to impersonate a User'/><input name='user'                       desc='Username to log in with.' source='mscrm2_user' /><input name='password'                   desc='Password to log in with.' source='mscrm2_password' />";
		/// <summary>
		/// Output descriptors for entity metadata. Names ending in # are per-property lists, which
		/// the descriptions say line up index by index with name#.
		/// </summary>
		protected internal static string i = "<output name=entityset        desc='The entity set that contains the entity.' /><output name=key              desc='The id field of the table.' /><output name=logicalname#     desc='A list of logical name of properties for the entity.' /><output name=schemaname#      desc='A list of schema name of properties for the entity.' /><output name=type#            desc='The type of property. In the same order as name#' /><output name=description#     desc='The description of property. In the same order as name#' /><output name=readonly#        desc='Whether the property is readonly. In the same order as name#' /><output name=precision#       desc='The precision of property if the property is the numeric type. In the same order as name#' /><output name=scale#           desc='The scale of property if the property is the numeric type. In the same order as name#' /><output name=size#            desc='The size of property. In the same order as name#' /><output name=values#          desc='The name value mapping for the property. In the same order as name#' />";
		protected internal static int e = 50;
		public static int chr = -1;
		public static int d = 38;
		public static int N = 60;
		public static int a = 120;
		public static int s = 1;
		public static int o = 20;
		public static int chs = 1;
		/// <summary>
		/// Set of lowercase entity names that V treats as excluded. Only the presence of a key
		/// matters, because V never reads the stored bool.
		/// </summary>
		private static Hzs<string, bool> excludedEntities;
		/// <summary>
		/// Runs once before any static member of ItK is used, so V always sees the complete list.
		/// Every key must be lowercase, because V lowercases its argument before the lookup; a
		/// mixed-case entry here would never match. To exclude another entity, add its name below
		/// in lowercase.
		/// </summary>
		static ItK()
		{
			ItK.excludedEntities = new Hzs<string, bool>();
			ItK.excludedEntities.d("businessdatalocalizedlabel", true);
			ItK.excludedEntities.d("childincidentcount", true);
			ItK.excludedEntities.d("dataperformance", true);
			ItK.excludedEntities.d("dependencyfeature", true);
			ItK.excludedEntities.d("localconfigstore", true);
			ItK.excludedEntities.d("lookupmapping", true);
			ItK.excludedEntities.d("mailboxtrackingfolder", true);
			ItK.excludedEntities.d("metadatadifference", true);
			ItK.excludedEntities.d("officedocument", true);
			ItK.excludedEntities.d("officegraphdocument", true);
			ItK.excludedEntities.d("organizationui", true);
			ItK.excludedEntities.d("principalattributeaccessmap", true);
			ItK.excludedEntities.d("principalentitymap", true);
			ItK.excludedEntities.d("principalobjectaccessreadsnapshot", true);
			ItK.excludedEntities.d("principalsyncattributemap", true);
			ItK.excludedEntities.d("queueitemcount", true);
			ItK.excludedEntities.d("queuemembercount", true);
			ItK.excludedEntities.d("recordcountsnapshot", true);
			ItK.excludedEntities.d("rollupjob", true);
			ItK.excludedEntities.d("rollupproperties", true);
			ItK.excludedEntities.d("sharedobjectsforread", true);
			// Matching is by whole key, so excluding subscription does not cover the longer
			// subscription names that follow. Each of those needs its own entry.
			ItK.excludedEntities.d("subscription", true);
			ItK.excludedEntities.d("subscriptionclients", true);
			ItK.excludedEntities.d("subscriptionmanuallytrackedobject", true);
			ItK.excludedEntities.d("subscriptionstatisticsoffline", true);
			ItK.excludedEntities.d("subscriptionstatisticsoutlook", true);
			ItK.excludedEntities.d("subscriptionsyncentryoffline", true);
			ItK.excludedEntities.d("subscriptionsyncentryoutlook", true);
			ItK.excludedEntities.d("subscriptionsyncinfo", true);
			ItK.excludedEntities.d("subscriptiontrackingdeletedobject", true);
			ItK.excludedEntities.d("syncattributemapping", true);
			ItK.excludedEntities.d("syncattributemappingprofile", true);
			ItK.excludedEntities.d("systemusermanagermap", true);
			ItK.excludedEntities.d("systemusersyncmappingprofiles", true);
			ItK.excludedEntities.d("teamsyncattributemappingprofiles", true);
			ItK.excludedEntities.d("teamtemplate", true);
			ItK.excludedEntities.d("timestampdatemapping", true);
			ItK.excludedEntities.d("usersearchfacet", true);
			ItK.excludedEntities.d("workflowwaitsubscription", true);
			ItK.excludedEntities.d("appmodulemetadata", true);
			ItK.excludedEntities.d("appmodulemetadatadependency", true);
			ItK.excludedEntities.d("appmodulemetadataoperationlog", true);
			ItK.excludedEntities.d("authorizationserver", true);
			ItK.excludedEntities.d("businessprocessflowinstance", true);
			ItK.excludedEntities.d("calendarrule", true);
			ItK.excludedEntities.d("complexcontrol", true);
			ItK.excludedEntities.d("globalsearchconfiguration", true);
			ItK.excludedEntities.d("imagedescriptor", true);
			ItK.excludedEntities.d("integrationstatus", true);
			ItK.excludedEntities.d("multientitysearch", true);
			ItK.excludedEntities.d("multientitysearchentities", true);
			ItK.excludedEntities.d("multiselectattributeoptionvalues", true);
			ItK.excludedEntities.d("partnerapplication", true);
			ItK.excludedEntities.d("postregarding", true);
			ItK.excludedEntities.d("postrole", true);
			ItK.excludedEntities.d("ribbonclientmetadata", true);
			ItK.excludedEntities.d("runtimedependency", true);
			ItK.excludedEntities.d("similarityrule", true);
			ItK.excludedEntities.d("sqlencryptionaudit", true);
			ItK.excludedEntities.d("systemapplicationmetadata", true);
			ItK.excludedEntities.d("traceassociation", true);
			ItK.excludedEntities.d("traceregarding", true);
			ItK.excludedEntities.d("untrackedemail", true);
			ItK.excludedEntities.d("userapplicationmetadata", true);
			ItK.excludedEntities.d("delveactionhub", true);
			ItK.excludedEntities.d("savedorginsightsconfiguration", true);
			ItK.excludedEntities.d("salesprocessinstance", true);
			ItK.excludedEntities.d("sharepointdata", true);
			ItK.excludedEntities.d("commitment", true);
			ItK.excludedEntities.d("documentindex", true);
			ItK.excludedEntities.d("fileattachment", true);
			// The metadata-style names entity, entitykey, entityrelationship, attribute and
			// optionset are excluded only as exact names. An entity whose name merely contains one
			// of them stays included.
			ItK.excludedEntities.d("entity", true);
			ItK.excludedEntities.d("entitykey", true);
			ItK.excludedEntities.d("entityrelationship", true);
			ItK.excludedEntities.d("attribute", true);
			ItK.excludedEntities.d("languageprovisioningstate", true);
			ItK.excludedEntities.d("optionset", true);
		}
		/// <summary>
		/// Returns true when the entity may be kept and false when its name is listed. For example,
		/// "Subscription" lowercases to "subscription", is found and yields false, while "account"
		/// is not found and yields true. A null entityName throws NullReferenceException at
		/// ToLower.
		/// </summary>
		public static bool V(string entityName)
		{
			string key = entityName.ToLower();
			return !ItK.excludedEntities.ContainsKey(key);
		}
	}
}
