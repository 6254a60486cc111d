/*
 * Retrieves the records of one object type deleted between two dates through a SOAP getDeleted
 * call, and writes one record per deletion. h checks the three required inputs, settles the server
 * URL and session, and configures a DnD with namespace, target U, operation, session header and a
 * body built from the inputs. After D.T() sends it, the reply is parsed with this object
 * registered as the Da. The deletedRecords list, which only rj fills, is then written out as Id
 * and DeletedDate pairs.
 */
using System;
using Rssp;
using System.Xml.Schema;

using adecj;
using agemini;

namespace rfo160R
{
	class Dwl : DJJ, DS, Da
	{
		#region " Service Info "

		/// <summary>
		/// Gets the info wsdl data for the service.
		/// </summary>
		/// <returns>The info wsdl data for the service.</returns>
		public string j()
		{
			// Describes the service; ObjectType, StartDate and EndDate are marked required, and
			// DJJ.A is appended before the closing tag.
			string infodata =
	@"<rsb:info desc='Retrieves the list of individual records that have been deleted within the given timespan for the specified object.'><input name='serverurl' desc='Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password.' /><input name='loginurl'  desc='URL to the Salesforce server used for logging in. Needed if providing user and password to this call.' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' /><input name='sessionid' desc='Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login.' /><input name='user'      desc='Your Salesforce user name. This is required if no serverurl and sessionid have been provided.' source='sf_user' /><input name='password'  desc='Your Salesforce password. This is required if no serverurl and sessionid have been provided.' source='sf_password' /><input name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com.' source='sf_accesstoken'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='ObjectType'          description='Object type. The specified value must be a valid object for your organization.' required='true' /><input name='StartDate'           description='Starting date/time (Coordinated Universal Time (UTC)—not local— timezone) of the timespan for which to retrieve the data. The API ignores the seconds portion of the specified dateTime value (for example, 12:30:15 is interpreted as 12:30:00 UTC).'  required='true' /><input name='EndDate'             description='Ending date/time (Coordinated Universal Time (UTC)—not local— timezone) of the timespan for which to retrieve the data. The API ignores the seconds portion of the specified dateTime value (for example, 12:35:15 is interpreted as 12:35:00 UTC).'  required='true' /><output name='Id'                 desc='ID of the deleted records which satisfy the start and end dates specified in the getDeleted() call.' /><output name='IsCreated'        desc='Date of the deleted records which satisfy the start and end dates specified in the getDeleted() call.' />"
				+ DJJ.A
				+ "</rsb:info>";
			return infodata;
		}

		#endregion

		#region " ProcessQuery "

		/// <summary>
		/// This driver handles "queryResS" elements.
		/// </summary>
		public void h(DDX doc)
		{
			if (iu.U())
			{
				iu.sa(doc, null);
			}

			// Checked in this order before any connection work, so a missing objecttype is
			// reported even when the dates are also missing.
			if (iu.Up(doc.by("objecttype")))
			{
				throw DwT.J("QueryException", "The 'objecttype' input attribute must be specified.");
			}
			if (iu.Up(doc.by("startdate")))
			{
				throw DwT.J("QueryException", "The 'startdate' input attribute must be specified.");
			}
			if (iu.Up(doc.by("enddate")))
			{
				throw DwT.J("QueryException", "The 'enddate' input attribute must be specified.");
			}

			//Save for later
			C = doc;
			D = new DnD(doc);
			// When this check holds for either sessionid or serverurl, L(doc) is called instead of
			// copying both inputs into U and H.
			if (iu.Up(doc.by("sessionid")) || iu.Up(doc.by("serverurl")))
			{
				L(doc);
			}
			else
			{
				this.U = doc.by("serverurl");
				this.H = doc.by("sessionid");
			}

			D.x("urn:enterprise.soap.melvefen.com");
			D.z(U);
			D.J("getDeleted");
			// The session header carries H inside a sessionId element in the same namespace given
			// to D.x.
			D.q("<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\">"
					+ "<sessionId>" + this.H + "</sessionId>" + "</SessionHeader>");
			DHJ body = new DHJ();
			body.wt("<sObjectType>");
			body.wt(doc.by("objecttype"));
			body.wt("</sObjectType>");
			body.wt("<startDate>");
			// Each date input passes through ic.M, Y and sr with the pattern
			// yyyy-MM-dd'T'HH:mm:ssZ before it is placed in the body.
			body.wt(ic.M(doc.by("startDate")).Y().sr("yyyy-MM-dd'T'HH:mm:ssZ"));
			body.wt("</startDate>");
			body.wt("<endDate>");
			body.wt(ic.M(doc.by("endDate")).Y().sr("yyyy-MM-dd'T'HH:mm:ssZ"));
			body.wt("</endDate>");
			D.i(body.ToString());
			// D.P is given the path of the getDeleted result element inside the reply envelope.
			D.P("/soapenv:Envelope/soapenv:Body/getDeletedResponse/result");
			//Send the SOAP request
			D.T();

			//Parse the response
			fi t;
			t = new fi(doc);
			t.a((Da)this);
			String soapReply = D.N();
			// Only deletedRecords elements under the result element are matched; the loop below
			// writes each entry rj collected as Id and DeletedDate, and doc.bg() closes each
			// record.
			t.a(soapReply, "/soapenv:Envelope/soapenv:Body/getDeletedResponse/result/deletedRecords");
			doc.by().bp("*");
			foreach (DeletedRecord val in deletedRecords)
			{
				doc.nA("Id", val.GetId());
				doc.nA("DeletedDate", val.GetDeletedDate());

				doc.bg();
			}
		}
		/// <summary>
		/// Reads Id and DeletedDate from the current item of doc and appends them as one
		/// DeletedRecord.
		/// </summary>
		public void rj(DDX doc)
		{
			String id = doc.by().bA("Id");
			String deletedDate = doc.by().bA("DeletedDate");
			deletedRecords.Add(new DeletedRecord(id, deletedDate));
		}

		/// <summary>
		/// Filled by rj and read by h after parsing; it lasts as long as this instance.
		/// </summary>
		private DBT<DeletedRecord> deletedRecords = new DBT<DeletedRecord>();
		/// <summary>
		/// Pairs a deleted record's Id with its DeletedDate; the constructor replaces both
		/// empty-string defaults, and the getters return the stored values.
		/// </summary>
		public sealed class DeletedRecord
		{
			private	string id	=	"";

			private	string deletedDate	=	"";
			public DeletedRecord(string id, string deletedDate)
			{
				this.id = id;
				this.deletedDate = deletedDate;
			}
			public string GetId()
			{
				string id = this.id;
				return id;
			}
			public string GetDeletedDate()
			{
				string deletedDate = this.deletedDate;
				return deletedDate;
			}
		}
		#endregion

	}
}
