/*
 * Reads the "_connection" item from the language service. ApplyConnection copies its
 * connectionobject onto the target item, runs FormatterHelpers.Ku on both items, and then copies
 * the authtoken or throws with the InvalidConnectionError code. GetConnectionObject returns only
 * connectionobject.
 */
using MelmeTro;
using RssFormatters;
	
	namespace RssFormatters {
		/************************************************************
		*		EvdezaConnection Class
		*
		*	Reads the Evdeza connection settings for an operation.
		*************************************************************/
		internal class EvdezaConnection {
			public static void ApplyConnection(MelmeTro.RSBContext ctx, MelmeTro.RSBItem matchingNew) {
				//retrieve connection item for parsing
				MelmeTro.RSBLanguageService optimus=(MelmeTro.RSBLanguageService)ctx.GetService("language.service");
				MelmeTro.RSBItem connection=(MelmeTro.RSBItem)optimus.GetItem("_connection");

				//set newItem attributes
				matchingNew.SetAttr("connectionobject", connection.GetAttr("connectionobject"));

				FormatterHelpers.Ku(matchingNew, connection);	

				// EvdezaUrlBuilder puts the connection's authtoken into every URL it builds, so a
				// missing token stops here.
				if (!FormatterHelpers.Ve(connection.GetAttr("authtoken"))) {
					matchingNew.SetAttr("authtoken", connection.GetAttr("authtoken"));
				} else {
					throw new MelmeTro.RSBException(EvdezaErrorCodes.InvalidConnectionError[0], "EvdezaConnection: An authtoken is required.");
				}
	         }
		
			public static string GetConnectionObject(MelmeTro.RSBContext ctx) {
				//retrieve connection item for parsing
				MelmeTro.RSBLanguageService optimus=(MelmeTro.RSBLanguageService)ctx.GetService("language.service");
				MelmeTro.RSBItem Connection = (MelmeTro.RSBItem) optimus.GetItem("_connection");
				return Connection.GetAttr("connectionobject");
	         }
		}
	}
