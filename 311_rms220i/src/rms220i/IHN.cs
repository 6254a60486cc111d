/*
 * Holds shared string constants for connection settings, request fields, persisted session keys
 * and version labels, all assigned in the static constructor, plus two checks that throw for a
 * named setting. V tests settings.tq(name) with AC.OJ, and P tests settings.tD(name) against zero.
 * Both throw IMv.H with the category CoreException and a message that contains the setting name.
 */
using System.Data.Common;
using System.Security;
using System.Security.Permissions;

namespace rms220i
{
	/// <summary>
	/// Every field is public, static and writable; the values are the ones the static constructor
	/// assigns.
	/// </summary>
	internal class IHN
	{
		public static string h;

		public static string cij;

		public static string A;

		public static string l;

		public static string m;

		public static string O;

		public static string U;

		public static string X;

		public static string Q;

		public static string g;

		public static string R;

		public static string i;

		public static string b;

		public static string c;

		public static string D;

		public static string f;

		public static string k;

		public static string N;

		public static string s;

		public static string J;

		public static string e;

		public static string t;

		public static string cik;

		public static string W;

		public static string Y;

		public static string Z;

		public static string Vh;

		public static string VV;

		public static string VA;

		public static string Vl;

		public static string Vm;

		public static string VO;

		public static string VU;

		public static string VX;

		public static string VQ;

		public static string Vg;

		public static string VR;

		public static string Vi;

		public static string Vb;

		public static string Vc;

		public static string VD;

		public static string Vf;

		public static string Vk;

		public static string VN;

		public static string Vs;

		public static string VJ;

		public static string Ve;

		public static string Vt;

		public static string VP;

		public static string VW;

		public static string VY;

		public static string VZ;

		public static string Ah;

		public static string AV;

		public static string AA;

		public static string Al;

		public static string Am;

		public static string AO;

		public static string AU;

		public static string AX;

		public static string AQ;

		public static string Ag;

		public static string AR;

		public static string Ai;

		public static string Ab;

		public static string Ac;

		public static string AD;

		public static string Af;

		public static string Ak;

		public static string AN;

		public static string As;

		public static string AJ;

		public static string Ae;

		public static string At;

		public static string AP;

		public static string AW;

		public static string AY;

		public static string AZ;

		public static string lh;

		public static string lV;

		public static string lA;

		/// <summary>
		/// Nine setting names, each with the _persist_ prefix.
		/// </summary>
		public static string[] H;

		/// <summary>
		/// Seven setting names; the first two are read from X and Vm when the static constructor
		/// runs.
		/// </summary>
		public static string[] x;

		public static string ll;

		public static string lm;

		public static string lO;

		public static string lU;

		public static string lX;

		public static string lQ;

		public static string lg;

		public static string lR;

		public static string li;

		public static string lb;

		public static string lc;

		public static string lD;

		public static string lf;

		public static string lk;

		public static string lN;

		public static string ls;

		public static string lJ;

		public static string le;

		public static string lt;

		public static string lP;

		public static string lW;

		public static string lY;

		public static string lZ;

		public static string mh;

		public static string mV;

		public static string mA;

		public static string ml;

		public static string mm;

		public static string mO;

		public static string mU;

		/// <summary>
		/// Throws only when AC.OJ holds for what tq returns for name, and otherwise returns without
		/// doing anything.
		/// </summary>
		public static void V(string name, MwY settings)
		{
			if (AC.OJ(settings.tq(name)))
			{
				string coreException = "CoreException";
				string message = "A value must be specified for [{0}].";
				string[] args = new string[]
				{
					name
				};
				throw IMv.H(coreException, message, args);
			}
		}

		/// <summary>
		/// Same check on tD: a result of 0 throws, and any other value, negative included, passes.
		/// </summary>
		public static void P(string name, MwY settings)
		{
			if (settings.tD(name) == 0)
			{
				string coreException = "CoreException";
				string message = "A value must be specified for [{0}].";
				string[] args = new string[]
				{
					name
				};
				throw IMv.H(coreException, message, args);
			}
		}

		/// <summary>
		/// Assignments run in textual order. This matters for x, which reads X and Vm, so those
		/// assignments must stay above it or x would hold null entries.
		/// </summary>
		static IHN()
		{
			IHN.h = "IncludeCalculatedColumns";
			IHN.cij = "urnaddress";
			IHN.A = "UseNameForPicklistValue";
			IHN.l = "ExposeVirtualSubColumn";
			IHN.m = "_isvirtualsubcolumn";
			IHN.O = "ParentName";
			// U holds a single semicolon rather than a setting name.
			IHN.U = ";";
			IHN.X = "url";
			IHN.Q = "crmurl";
			IHN.g = "user";
			IHN.R = "password";
			IHN.i = "authscheme";
			IHN.b = "stsurl";
			IHN.c = "soapaction";
			IHN.D = "callerid";
			IHN.f = "organizationname";
			IHN.k = "organizationid";
			IHN.N = "pricingdecimalprecision";
			IHN.s = "devicename";
			IHN.J = "devicepassword";
			IHN.e = "entityset";
			IHN.t = "entityid";
			IHN.cik = "entitytype";
			IHN.W = "campaignitemid";
			IHN.Y = "requestid";
			IHN.Z = "requestattributes";
			IHN.Vh = "multiplerequestname";
			IHN.VV = "multiplerequesttype";
			IHN.VA = "displayname";
			IHN.Vl = "key";
			IHN.Vm = "crmversion";
			IHN.VO = "usev4services";
			IHN.VU = "fetchXML";
			IHN.VX = "statuscode";
			IHN.VQ = "statecode";
			IHN.Vg = "subject";
			IHN.VR = "charset";
			IHN.Vi = "referenceto";
			IHN.Vb = "logicalname";
			IHN.Vc = "schemaname";
			IHN.VD = "internalname";
			IHN.Vf = "referencename";
			IHN.Vk = "primarykey";
			IHN.VN = "type";
			IHN.Vs = "readonly";
			// VJ repeats VA's value, and Vb shares its value with lX, so each pair is equal
			// strings under different fields.
			IHN.VJ = "displayname";
			IHN.Ve = "crmdisplayname";
			IHN.Vt = "description";
			IHN.VP = "precision";
			IHN.VW = "scale";
			IHN.VY = "size";
			IHN.VZ = "values";
			IHN.Ah = "propertyname";
			IHN.AV = "propertytype";
			IHN.AA = "propertyvalue";
			IHN.Al = "propertyvalues";
			IHN.Am = "assigneeid";
			IHN.AO = "assigneetype";
			// AU and lU are both "Id", while lO is "id". From lO to lk the fields come in pairs
			// that differ only in case.
			IHN.AU = "Id";
			IHN.AX = "table";
			IHN.AQ = "orderby";
			IHN.Ag = "pagesize";
			IHN.AR = "pagecount";
			IHN.Ai = "cookiestring";
			IHN.Ab = "resultsreturned";
			IHN.Ac = "select";
			IHN.AD = "top";
			IHN.Af = "offset";
			IHN.Ak = "query";
			IHN.AN = "logfile";
			IHN.As = "verbosity";
			IHN.AJ = "connectionid";
			IHN.Ae = "devicecredentiallocation";
			IHN.At = "devicecredentialpassword";
			IHN.AP = "securitydata";
			IHN.AW = "assertionid";
			IHN.AY = "prooftoken";
			IHN.AZ = "crmticket";
			IHN.lh = "expiredtime";
			IHN.lV = "alternateattributes";
			IHN.lA = "datetimebehavior";
			IHN.H = new string[]
			{
				"_persist_sessionsecuritydata",
				"_persist_sessionassertionid",
				"_persist_sessioncrmticket",
				"_persist_sessionexpiredtime",
				"_persist_sessionprooftoken",
				"_persist_serverversion",
				"_persist_languagecode",
				"_persist_pricingprecision",
				"_persist_sessionidentifier"
			};
			// X and Vm are read at this point, while the other five entries are literals; three of
			// them equal the values of i, g and R.
			IHN.x = new string[]
			{
				IHN.X,
				IHN.Vm,
				"authscheme",
				"user",
				"password",
				"oauthclientid",
				"oauthaccesstoken"
			};
			// The SOAP 1.2 media type, which matches the 2003/05 soap-envelope namespace used in
			// IHD's templates.
			IHN.ll = "application/soap+xml";
			IHN.lm = "/envelope";
			IHN.lO = "id";
			IHN.lU = "Id";
			IHN.lX = "logicalname";
			IHN.lQ = "LogicalName";
			IHN.lg = "name";
			IHN.lR = "Name";
			IHN.li = "ids";
			IHN.lb = "Ids";
			IHN.lc = "logicalnames";
			IHN.lD = "LogicalNames";
			IHN.lf = "names";
			IHN.lk = "Names";
			IHN.lN = "partyid";
			IHN.ls = "optionsetstring";
			IHN.lJ = "optionsetint";
			IHN.le = "globaloptionset";
			IHN.lt = "listid";
			// lP to mU hold eleven literal labels, each a CRM name, some with IFD or a suffix
			// added.
			IHN.lP = "CRM4.0";
			IHN.lW = "CRM4.0IFD";
			IHN.lY = "CRM2011";
			IHN.lZ = "CRM2011IFD";
			IHN.mh = "CRMOnline";
			IHN.mV = "CRMOnlineWLID";
			IHN.mA = "CRMOnlineOffice365";
			IHN.ml = "CRM2013";
			IHN.mm = "CRM2013IFD";
			IHN.mO = "CRM2015";
			IHN.mU = "CRM2015IFD";
		}
	}
}
