/*
 * Static setup shared by the Eloqua operations. The static constructor fills S with six operation
 * names, each mapped to one of Ihg, IhW, IhI, Ihh, IUv and IUz. It also adds two setting strings
 * to E and registers an IUP with UY, and leaves the remaining fields false or null.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	internal class IhU {
		public static Boolean A;
		public static Boolean p;
		public static String[] e;
		public static String[] W;
		public static XA<String, System.Type> S;
		public static XA<String, System.Type> i;
		public static gQ E;
		
		static IhU() {
			A = false;
			p = false;
			e = null;
			W = null;
			S = new XA<String, System.Type>();
			i = null;
			E = new gQ();
			E.y("UseInternalName=true");
			E.y("PseudoColumns=ExportToken");
			UY.y(new IUP());
			S.F("RSSBUS.ELOQUAADOOPS.OPERATION", typeof(Ihg));
			S.F("RSSBUS.ELOQUAADOOPS.LISTCOLUMNS", typeof(IhW));
			S.F("RSSBUS.ELOQUAADOOPS.LISTTABLES", typeof(IhI));
			S.F("RSSBUS.ELOQUAADOOPS.TESTCONNECTION", typeof(Ihh));
			S.F("RSSBUS.ELOQUAADOOPS.GETACCESSTOKEN", typeof(IUv));
			S.F("RSSBUS.ELOQUAADOOPS.GETUSERAUTHORIZATIONURL", typeof(IUz));
		}
	}
}
