/*
 * Implements five Salesforce operations that share one shape: j returns an rsb:info XML block
 * declaring the operation's inputs, with their defaults and sources, and its outputs, and h(DDX b)
 * reads those inputs through b.by and does the work. Delete validates its inputs and hands off to
 * the inherited L with the 'delete' verb. Describe sends a describeSObject SOAP request and
 * attaches the object's child-relationship lists to the field rows that rj accepts. The two batch
 * operations request an asynchronous job URL built from U. The report operation forwards b to one
 * of two other operations depending on reportFilter. Output rows are produced by passing
 * name–value pairs to nA and then calling bg.
 */
using System;
using rsb = System.Data.RSBus;
using System.Data.RSXml;
using System.Data.RSRPC;
using CDataSal = System.Data.CData.Salesforce;
using System.Data.CData.Salesforce;
using System.Data.RSUtils;
using System.Data.RSCore;
using System.Data.RSData;

namespace rfo160R{
	/// <summary>
	/// Delete operation: h checks that objectname is present and that b.bj("id") is at least 1,
	/// then hands the request to the inherited L with the 'delete' verb.
	/// </summary>
	class DJm: DJJ, CDataSal.DS{
		/// <summary>
		/// Self-description. The connection inputs match those of the other DJJ-based operations
		/// here. The delete-specific inputs are the required objectname, the repeatable id#, and
		/// the throwsoaperrors and allornone flags. DJJ.A is appended just before the closing tag.
		/// </summary>
		public string j(){
			string info =
"<rsb:info desc='" +
"Generic delete operation applicable to all objects in your Salesforce account." +
"'>" +

"<ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/>" +		

"<input name='serverurl' desc='" +
"Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password." +
"' />" +
"<input name='loginurl'  desc='" +
"URL to the Salesforce server used for logging in. Needed if providing user and password to this call." +
"' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' />" +
"<input name='sessionid' desc='" +
"Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login." +
"' />" +
"<input name='user'      desc='" +
"Your Salesforce user name. This is required if no serverurl and sessionid have been provided." +
"' source='sf_user' />" +
"<input name='password'  desc='" +
"Your Salesforce password. This is required if no serverurl and sessionid have been provided." +
"' source='sf_password' />" +
"<input name='accesstoken'  desc='" +
"Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com." +
"' source='sf_accesstoken'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name=showsslstatus       desc='" +
"Whether to return the list of SSL status messages." +
"' values='FALSE,TRUE' default='FALSE'/>" +
"<input name='timeout'           desc='" +
"The timeout, in seconds, for the operation to complete. Zero (0) means no timeout." +
"' default='60' />" +
"<input name='proxy_server'      desc='" +
"The IP address or host name of the proxy server used for the request." +
"' source='proxy_server' />" +
"<input name='proxy_auto'        desc='" +
"Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java." +
"' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
"<input name='proxy_port'        desc='" +
"The port number of the proxy server." +
"' source='proxy_port' />" +
"<input name='proxy_user'        desc='" +
"The user Id used to authenticate with the proxy server." +
"' source='proxy_user' />" +
"<input name='proxy_password'    desc='" +
"The password used to authenticate with the proxy server." +
"' source='proxy_password' />" +
"<input name='proxy_authscheme'  desc='" +
"The authentication scheme of the proxy server." +
"'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
"<input name='proxy_authtoken'   desc='" +
"The proxy authentication token." +
"' />" +
"<input name='proxy_ssltype'     desc='" +
"The SSL type of the proxy server." +
"'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
"<input name='firewall_server'   desc='" +
"The IP address or host name of the firewall." +
"' source='firewall_host' />" +
"<input name='firewall_port'     desc='" +
"The port number of the firewall." +
"' source='firewall_port' />" +
"<input name='firewall_user'     desc='" +
"The user Id used to authenticate with the firewall." +
"' source='firewall_user' />" +
"<input name='firewall_password' desc='" +
"The password used to authenticate with the firewall." +
"' source='firewall_password' />" +
"<input name='firewall_type'     desc='" +
"The type of the firewall." +
"' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name='logfile'           desc='" +
"The file where exchanged/transferred data is logged." +
"'/>" +
"<input name=internalconfig#     desc='" +
"Sets an internal configuration setting." +
"'/>" +

"<input name='objectname' desc='" +
"Name of the object to be updated (i.e. Account, Campaign, Event, etc.)." +
"' required='true'/>" +
"<input name='id#' desc='" +
"The Salesforce entry ID. Up to 200 may be entered." +
"'/>" +
"<output name='id' desc='" +
"ID of the object deleted." +
"' />" +

"<input name='throwsoaperrors' desc='" +
"Boolean indicating if soap errors should be checked for and thrown. It is best to set this to false when multiple entities are deleted since some may be inserted without error and some may error." +
"' values='true,false'/>" +

"<input name='allornone' desc='" +
"An optional header indicating if you would like all items in the request to fail if even one fails." +
"' default='false'/>" +

"<output name='success' desc='" +
"True if the object was deleted, false otherwise." +
"' />" +

DJJ.A + "</rsb:info>";
			return info;
		}

		public void h(DDX b){
			// When iu.U() is false, iu.sa is called with b and null before any input is read. The
			// same guard opens every h in this file except Dwf's.
			if ( !iu.U() ){
				iu.sa(b,null);
			}
			
			// objectname is checked first, so a call that lacks both objectname and id reports the
			// objectname error.
			if (iu.Up(b.by("objectname")))
				throw DwT.J("QueryException", "The 'objectname' input attribute must be specified.");
			
			// b.bj("id") is compared with 1, so a value of 0 stops the call here with a
			// QueryException before L is reached.
			if (b.bj("id") < 1)
				throw DwT.J("QueryException", "The 'id' input attribute must be specified.");
			
			// C receives the input set before L runs. Dwv and DwD likewise assign C before reading
			// jobid and batchid back from it.
			this.C = b;
		
			// L gets b, the verb 'delete' and the object name; all work after validation happens
			// inside it.
			this.L(b, "delete", b.by("objectname"));
		}
	}

	/// <summary>
	/// Describe operation: one describeSObject response is read twice. The first pass collects
	/// child relationships into five comma-joined lists. The second pass walks the fields so that
	/// rj can attach those lists to each field row it accepts.
	/// </summary>
	class DJz: DJJ, CDataSal.DS, CDataSal.Da {
		/// <summary>
		/// Besides the shared connection inputs, this declares objectname as required and fieldname
		/// as an optional comma-separated filter. Its output is a wildcard because the columns
		/// depend on the object described.
		/// </summary>
		public string j(){
			string info =
"<rsb:info desc='" +
"Gets metadata information on a particular object or field as part of a specified object." +
"'>" +

"<input name='serverurl' desc='" +
"Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password." +
"' />" +
"<input name='loginurl'  desc='" +
"URL to the Salesforce server used for logging in. Needed if providing user and password to this call." +
"' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' />" +
"<input name='sessionid' desc='" +
"Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login." +
"' />" +
"<input name='user'      desc='" +
"Your Salesforce user name. This is required if no serverurl and sessionid have been provided." +
"' source='sf_user' />" +
"<input name='password'  desc='" +
"Your Salesforce password. This is required if no serverurl and sessionid have been provided." +
"' source='sf_password' />" +
"<input name='accesstoken'  desc='" +
"Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com." +
"' source='sf_accesstoken'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name=showsslstatus       desc='" +
"Whether to return the list of SSL status messages." +
"' values='FALSE,TRUE' default='FALSE'/>" +
"<input name='timeout'           desc='" +
"The timeout, in seconds, for the operation to complete. Zero (0) means no timeout." +
"' default='60' />" +
"<input name='proxy_server'      desc='" +
"The IP address or host name of the proxy server used for the request." +
"' source='proxy_server' />" +
"<input name='proxy_auto'        desc='" +
"Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java." +
"' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
"<input name='proxy_port'        desc='" +
"The port number of the proxy server." +
"' source='proxy_port' />" +
"<input name='proxy_user'        desc='" +
"The user Id used to authenticate with the proxy server." +
"' source='proxy_user' />" +
"<input name='proxy_password'    desc='" +
"The password used to authenticate with the proxy server." +
"' source='proxy_password' />" +
"<input name='proxy_authscheme'  desc='" +
"The authentication scheme of the proxy server." +
"'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
"<input name='proxy_authtoken'   desc='" +
"The proxy authentication token." +
"' />" +
"<input name='proxy_ssltype'     desc='" +
"The SSL type of the proxy server." +
"'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
"<input name='firewall_server'   desc='" +
"The IP address or host name of the firewall." +
"' source='firewall_host' />" +
"<input name='firewall_port'     desc='" +
"The port number of the firewall." +
"' source='firewall_port' />" +
"<input name='firewall_user'     desc='" +
"The user Id used to authenticate with the firewall." +
"' source='firewall_user' />" +
"<input name='firewall_password' desc='" +
"The password used to authenticate with the firewall." +
"' source='firewall_password' />" +
"<input name='firewall_type'     desc='" +
"The type of the firewall." +
"' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name='logfile'           desc='" +
"The file where exchanged/transferred data is logged." +
"'/>" +
"<input name=internalconfig#     desc='" +
"Sets an internal configuration setting." +
"'/>" +

"<input name='objectname'    desc='" +
"Object name that you want to get the metadata information for." +
"' required='true' />" +
"<input name='fieldname'     desc='" +
"A comma separated list of potential field names to return data for. Leave this empty to return all fields associated with the specified object." +
"' />" +
"<output name='*'            desc='" +
"Output varies depending on &apos;fieldname&apos; being specified and information returned from Salesforce.com." +
"' />" +

DJJ.A + "</rsb:info>";
			return info;
		}

		/// <summary>
		/// The order of steps matters: inputs are checked, a session is obtained, the request is
		/// sent, relationships are collected, and only then does the field pass run, because rj
		/// reads the five lists filled by the relationship pass.
		/// </summary>
		public void h(DDX b){
			if ( !iu.U() ){
				iu.sa(b,null);
			}
			this.C = b;
		
			// D is created from b and configured further down. M and N keep objectname and
			// fieldname so that rj can read N later, after h has moved on.
			this.D = new DnD(b);
			this.M = b.by("objectname");
			this.N = b.by("fieldname");
			
			// Only objectname is required; an empty fieldname is allowed and reaches rj as an
			// empty N.
			if (iu.Up(this.M))
				throw DwT.J("DescribeObjectException", "The input attribute 'objectname' must be specified.");
			
			// An existing session is reused only when both sessionid and serverurl are non-null
			// and non-empty. If either is missing, L(b) is called instead, so a sessionid given
			// without serverurl is not used.
			if (b.by("sessionid") == null || b.by("sessionid").Equals("")
				|| b.by("serverurl") == null || b.by("serverurl").Equals("")){
				this.L(b);
			}else{
				// U takes serverurl and the inherited H takes sessionid. The code writes base.H
				// because the private H field declared below hides the inherited one; the endpoint
				// and the SessionHeader below read these two values.
				this.U = b.by("serverurl");
				base.H = b.by("sessionid");
			}
			
			// D is set up in a fixed sequence: namespace, endpoint U, operation name
			// describeSObject, the sObjectType parameter, a SessionHeader string that embeds
			// base.H, and the path to the fields element. T is called only after all of these.
			this.D.M();
			this.D.x("urn:enterprise.soap.melvefen.com");
			this.D.z(this.U);
			this.D.J("describeSObject");
			this.D.a("sObjectType",this.M);
			this.D.q("<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + base.H + "</sessionId></SessionHeader>");
			this.D.P("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/fields");
			this.D.T();
			// inXmlStr is the response text that both parsers below read. l and the inherited A
			// take their values from D next; A is reached through a cast to Dn because this class
			// declares its own private A.
			string inXmlStr = this.D.N();
			this.l = this.D.a();
			((Dn)this).A = this.D.V();
		
			//check for errors.
			CDataSal.fi qq = new CDataSal.fi(b);
			// Each XPath is mapped to a column name. The two SOAP fault paths sit beside the
			// relationship paths, so a fault shows up in the first row as errorcode and
			// exceptionMessage.
			CDataSal.DHi patterns = new CDataSal.DHi();
			patterns.i("/soapenv:Envelope/soapenv:Body/soapenv:Fault/faultcode","errorcode");
			patterns.i("/soapenv:Envelope/soapenv:Body/soapenv:Fault/faultstring","exceptionMessage");
			patterns.i("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/childRelationships/childSObject","childSObject");
			patterns.i("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/childRelationships/field","field");
			patterns.i("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/childRelationships/relationshipName","relationshipName");
			patterns.i("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/childRelationships/cascadeDelete","cascadeDelete");
			patterns.i("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/childRelationships/deprecatedAndHidden","deprecatedAndHidden");
			
			Qo<string> nodes = new Qo<string>();
			// childRelationships is the row node, so each relationship element yields one row
			// holding up to five relationship columns.
			nodes.Add("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/childRelationships");
			
			// qq.o receives the patterns and row nodes before qq.i is given the text; the
			// parameterless qq.i then returns the parsed rows.
			qq.o(patterns, nodes, false);
			qq.i(inXmlStr);
			
			Qo<Diu> rowDom = qq.i();
			// With no rows nothing is written, and the five lists stay as they were constructed.
			if(rowDom.V() > 0){
				Diu child = rowDom.gE(0);
				// Only row 0 is checked for errorcode. A fault there ends the operation with the
				// server's faultstring as the message.
				if(child.bA("errorcode") != null){
					throw new CDataSal.iB("DescribeObjectException", child.bA("exceptionMessage"));
				}
				
				// isFirst causes a comma to be written to all five lists before every entry except
				// the first, so each relationship fills one slot in every list. For example, if
				// only the second of two relationships has a field value, Y receives ',' and then
				// that value, which keeps the value in the second slot.
				bool isFirst = true;
				foreach(Diu card in rowDom){
					string childSObject = card.bA("childSObject");
					string field = card.bA("field");
					string relationshipName = card.bA("relationshipName");
					string cascadeDelete = card.bA("cascadeDelete");
					string deprecatedAndHidden = card.bA("deprecatedAndHidden");
					
					if(!isFirst){
						this.J.wt(",");
						this.Y.wt(",");
						this.G.wt(",");
						this.H.wt(",");
						this.A.wt(",");
					}
					isFirst = false;
					
					// A null value is skipped, but the comma above was already written, so an
					// empty slot marks the missing value and later entries keep their positions.
					if(childSObject != null){
						this.J.wt(childSObject);
					}
					if(field != null){
						this.Y.wt(field);
					}
					if(relationshipName != null){
						this.G.wt(relationshipName);
					}
					if(cascadeDelete != null){
						this.H.wt(cascadeDelete);
					}
					if(deprecatedAndHidden != null){
						this.A.wt(deprecatedAndHidden);
					}
				}
			}
			
			// Second pass over the same inXmlStr. This object is passed to a as its Da, R is given
			// false, and V receives the text and the fields path with true.
			CDataSal.fi fields = new CDataSal.fi(b);
			fields.a((CDataSal.Da)this);
			fields.R(false);
			fields.V(inXmlStr, null, "/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/fields", true);
		}
		/// <summary>
		/// The body is empty, so the list passed in is not inspected.
		/// </summary>
		public void ry(Qo<Diu> g){}
		/// <summary>
		/// A row is accepted when iu.Up holds for N, or when DHR.e matches N against the row's name
		/// value. An accepted row gets the five lists as extra columns, and then bg is called. The
		/// lists describe the whole object, so every accepted row carries the same five values.
		/// </summary>
		public void rj(CDataSal.DDX rsExt){
			if(iu.Up(this.N) || CDataSal.DHR.e(this.N, rsExt.by().bA("name"))){
				rsExt.nA("relationshipnames",this.G.ToString());
				rsExt.nA("childtableRelatedFields",this.Y.ToString());
				rsExt.nA("childtables",this.J.ToString());
				rsExt.nA("cascadeDeletes",this.H.ToString());
				rsExt.nA("deprecatedAndHiddens",this.A.ToString());
				rsExt.bg();
			}
		}
		/// <summary>
		/// J, Y, G, H and A collect the childSObject, field, relationshipName, cascadeDelete and
		/// deprecatedAndHidden values. rj publishes them as childtables, childtableRelatedFields,
		/// relationshipnames, cascadeDeletes and deprecatedAndHiddens.
		/// </summary>
		private CDataSal.DHJ J = new CDataSal.DHJ();
		private CDataSal.DHJ Y = new CDataSal.DHJ();
		private CDataSal.DHJ G = new CDataSal.DHJ();
		private CDataSal.DHJ H = new CDataSal.DHJ();
		private CDataSal.DHJ A = new CDataSal.DHJ();
		/// <summary>
		/// N holds the fieldname input and M the objectname input; both stay as empty strings until
		/// h assigns them.
		/// </summary>
		string N = "";
		string M = "";
	}

	/// <summary>
	/// Batch-info operation: builds a job URL from U and jobid, requests either one batch or the
	/// whole batch list, and reads the XML reply into rows.
	/// </summary>
	class Dwv: DJJ, CDataSal.DS{
		/// <summary>
		/// jobid is required and batchid is optional; leaving batchid empty switches h to the batch
		/// list.
		/// </summary>
		public string j(){
			string info =
"<rsb:info desc='" +
"Gets details about a batch." +
"'>" +
					
"<ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/>" +

"<input name='serverurl' desc='" +
"Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password." +
"' />" +
"<input name='loginurl'  desc='" +
"URL to the Salesforce server used for logging in. Needed if providing user and password to this call." +
"' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' />" +
"<input name='sessionid' desc='" +
"Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login." +
"' />" +
"<input name='user'      desc='" +
"Your Salesforce user name. This is required if no serverurl and sessionid have been provided." +
"' source='sf_user' />" +
"<input name='password'  desc='" +
"Your Salesforce password. This is required if no serverurl and sessionid have been provided." +
"' source='sf_password' />" +
"<input name='accesstoken'  desc='" +
"Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com." +
"' source='sf_accesstoken'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name=showsslstatus       desc='" +
"Whether to return the list of SSL status messages." +
"' values='FALSE,TRUE' default='FALSE'/>" +
"<input name='timeout'           desc='" +
"The timeout, in seconds, for the operation to complete. Zero (0) means no timeout." +
"' default='60' />" +
"<input name='proxy_server'      desc='" +
"The IP address or host name of the proxy server used for the request." +
"' source='proxy_server' />" +
"<input name='proxy_auto'        desc='" +
"Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java." +
"' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
"<input name='proxy_port'        desc='" +
"The port number of the proxy server." +
"' source='proxy_port' />" +
"<input name='proxy_user'        desc='" +
"The user Id used to authenticate with the proxy server." +
"' source='proxy_user' />" +
"<input name='proxy_password'    desc='" +
"The password used to authenticate with the proxy server." +
"' source='proxy_password' />" +
"<input name='proxy_authscheme'  desc='" +
"The authentication scheme of the proxy server." +
"'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
"<input name='proxy_authtoken'   desc='" +
"The proxy authentication token." +
"' />" +
"<input name='proxy_ssltype'     desc='" +
"The SSL type of the proxy server." +
"'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
"<input name='firewall_server'   desc='" +
"The IP address or host name of the firewall." +
"' source='firewall_host' />" +
"<input name='firewall_port'     desc='" +
"The port number of the firewall." +
"' source='firewall_port' />" +
"<input name='firewall_user'     desc='" +
"The user Id used to authenticate with the firewall." +
"' source='firewall_user' />" +
"<input name='firewall_password' desc='" +
"The password used to authenticate with the firewall." +
"' source='firewall_password' />" +
"<input name='firewall_type'     desc='" +
"The type of the firewall." +
"' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name='logfile'           desc='" +
"The file where exchanged/transferred data is logged." +
"'/>" +
"<input name=internalconfig#     desc='" +
"Sets an internal configuration setting." +
"'/>" +

"<input name='jobid' desc='" +
"The id of the job." +
"' required='true' />" +
"<input name='batchid' desc='" +
"The id of the batch." +
"'/>" +

"<output name='done' desc='" +
"Boolean that indicates if all of the records have been returned. If false, the querylocator value can be passed to subsequent calls to &apos;salesforceQueryMore&apos;." +
"' />" +
"<output name='querylocator' desc='" +
"Server-side query identifier for calls to &apos;salesforceQueryMore&apos;. Use this value for the first call to &apos;salesforceQueryMore&apos;." +
"' />" +
"<output name='totalrecords' desc='" +
"The total number of records matching the query." +
"' />" +
"<output name='*' desc='" +
"Further output varies dependent upon the query." +
"' />" +
					
DJJ.A + "</rsb:info>";
			return info;

			
		}
		
		public void h(DDX b){
		
			if(!iu.U()){
				iu.sa(b,null);
			}
		
			this.C = b;
			string jobId = this.C.by("jobid");
			string batchId = this.C.by("batchid");
				
			// U and H are read only after B(b) has run, and both the URL and the session header
			// depend on them.
			this.B(b);
			
			// f is built from b.bj() and released by f.B() in the finally block, whether the
			// request and parsing succeed or throw.
			Dg f = new Dg(b.bj());
			try {
				f.a("1.0");
				f.J("application/xml; charset=UTF-8");
				// The session value H travels in the X-SFDC-Session header, with an XML content
				// type set just before it.
				f.s("X-SFDC-Session", this.H);
				
				// Two pieces of U are used. The first is bounded by index 0 and the index of
				// '/Soap/'; the second is bounded by the position just past '/c/' and the last
				// '/'. The strings '/async/', '/job/', the jobid and '/batch' are joined around
				// them. If '/c/' is absent, IndexOf gives -1 and the second piece starts at 2.
				string requestURL = CDataSal.DHR.k(this.U,0,this.U.IndexOf("/Soap/")) + "/async/" + CDataSal.DHR.k(this.U,this.U.IndexOf("/c/")+3,this.U.LastIndexOf("/")) + "/job/" + jobId + "/batch";
				
				// A non-empty batchid adds one more path segment, which turns the list URL into a
				// single-batch URL.
				if(!iu.Up(batchId)){
					requestURL = requestURL + "/" + batchId;
				}
				
				string src = f.H(requestURL);
				
				fcl doc = new fcl();
				doc.Qg(src);
				
		  		// The same batchid test chooses the reader: T is given the '/batchInfo' root,
		  		// while Q is given '/batchInfoList' with its '/batchInfo' children as rows.
		  		if(!iu.Up(batchId)){
		  			this.T(b,doc,"/batchInfo");
		  		}else{
		  			Q(b, doc, "/batchInfoList","/batchInfoList/batchInfo","");
		  		}
			}finally{
				f.B();
			}
		}
	}

	/// <summary>
	/// Batch-results operation: fetches one batch's result resource and turns it into rows, either
	/// as CSV or as XML. The XML path tries the results/result layout before result-list, and any
	/// failure is rethrown as a GetBatchResults error.
	/// </summary>
	class DwD: DJJ, CDataSal.DS{
		/// <summary>
		/// jobid and batchid are both required here, and contenttype selects how h parses the
		/// reply.
		/// </summary>
		public string j(){
			string info =
"<rsb:info desc='" +
"Gets the results of the batch." +
"'>" +
					
"<ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/>" +
					
"<input name='serverurl' desc='" +
"Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password." +
"' />" +
"<input name='loginurl'  desc='" +
"URL to the Salesforce server used for logging in. Needed if providing user and password to this call." +
"' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' />" +
"<input name='sessionid' desc='" +
"Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login." +
"' />" +
"<input name='user'      desc='" +
"Your Salesforce user name. This is required if no serverurl and sessionid have been provided." +
"' source='sf_user' />" +
"<input name='password'  desc='" +
"Your Salesforce password. This is required if no serverurl and sessionid have been provided." +
"' source='sf_password' />" +
"<input name='accesstoken'  desc='" +
"Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com." +
"' source='sf_accesstoken'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name=showsslstatus       desc='" +
"Whether to return the list of SSL status messages." +
"' values='FALSE,TRUE' default='FALSE'/>" +
"<input name='timeout'           desc='" +
"The timeout, in seconds, for the operation to complete. Zero (0) means no timeout." +
"' default='60' />" +
"<input name='proxy_server'      desc='" +
"The IP address or host name of the proxy server used for the request." +
"' source='proxy_server' />" +
"<input name='proxy_auto'        desc='" +
"Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java." +
"' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
"<input name='proxy_port'        desc='" +
"The port number of the proxy server." +
"' source='proxy_port' />" +
"<input name='proxy_user'        desc='" +
"The user Id used to authenticate with the proxy server." +
"' source='proxy_user' />" +
"<input name='proxy_password'    desc='" +
"The password used to authenticate with the proxy server." +
"' source='proxy_password' />" +
"<input name='proxy_authscheme'  desc='" +
"The authentication scheme of the proxy server." +
"'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
"<input name='proxy_authtoken'   desc='" +
"The proxy authentication token." +
"' />" +
"<input name='proxy_ssltype'     desc='" +
"The SSL type of the proxy server." +
"'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>" +
"<input name='firewall_server'   desc='" +
"The IP address or host name of the firewall." +
"' source='firewall_host' />" +
"<input name='firewall_port'     desc='" +
"The port number of the firewall." +
"' source='firewall_port' />" +
"<input name='firewall_user'     desc='" +
"The user Id used to authenticate with the firewall." +
"' source='firewall_user' />" +
"<input name='firewall_password' desc='" +
"The password used to authenticate with the firewall." +
"' source='firewall_password' />" +
"<input name='firewall_type'     desc='" +
"The type of the firewall." +
"' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>" +
"<input name=sslcert             desc='" +
"The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted." +
"' def='TRUSTED'/>" +
"<input name='logfile'           desc='" +
"The file where exchanged/transferred data is logged." +
"'/>" +
"<input name=internalconfig#     desc='" +
"Sets an internal configuration setting." +
"'/>" +

"<input name='jobid' desc='" +
"The id of the job." +
"' required='true' />" +
"<input name='batchid' desc='" +
"The id of the batch." +
"' required='true' />" +
"<input name='contenttype' desc='" +
"The content type for the job." +
"' />" +

"<output name='done' desc='" +
"Boolean that indicates if all of the records have been returned. If false, the querylocator value can be passed to subsequent calls to &apos;salesforceQueryMore&apos;." +
"' />" +
"<output name='querylocator' desc='" +
"Server-side query identifier for calls to &apos;salesforceQueryMore&apos;. Use this value for the first call to &apos;salesforceQueryMore&apos;." +
"' />" +
"<output name='totalrecords' desc='" +
"The total number of records matching the query." +
"' />" +
"<output name='*' desc='" +
"Further output varies dependent upon the query." +
"' />" +
					
DJJ.A + "</rsb:info>";
			return info;

			
		}
		public void h(DDX b){
			if(!iu.U()){
				iu.sa(b,null);
			}
			this.C = b;
			string jobId = this.C.by("jobid");
			string batchId = this.C.by("batchid");
			string contentType = this.C.by("contenttype");
			
			// B(b) runs before U and H are read for the URL and the session header, as in the
			// batch-info operation.
			this.B(b);
			Dg f = new Dg(b.bj());
			try {
				f.a("1.0");
				f.J("application/xml; charset=UTF-8");
				f.s("X-SFDC-Session", this.H);
				// Uses the same U-derived prefix as Dwv, here followed by '/batch/', the batchid
				// and '/result'.
				string resultUrl = CDataSal.DHR.k(this.U,0,this.U.IndexOf("/Soap/")) + "/async/" + CDataSal.DHR.k(this.U,this.U.IndexOf("/c/")+3,this.U.LastIndexOf("/")) + "/job/" + jobId + "/batch/" + batchId + "/result";
				string src = f.H(resultUrl);
				// The reply is parsed as CSV only when iu.RR holds for contenttype and 'csv';
				// every other value takes the XML path.
				if(iu.RR(contentType,"csv")){
					// fP receives the reply text, ',' and '\n' as separators, and a true flag.
					CDataSal.fP outputbuilder = new CDataSal.fP(src, ",", "\n", true);

					// Rows are visited from the index W returns up to J().L(), and each visit
					// produces one output row.
					for (int i = outputbuilder.W(); i < outputbuilder.J().L(); ++i) {
						DBu curRow = (DBu)outputbuilder.J().e(i);

						// For each key from V, q gives the column position read from the current
						// row. A key for which iu.RR holds with 'error' is renamed Errors_Message
						// before the pair is passed to nA.
						foreach (object key_ in outputbuilder.V())
						{
							String key = key_.ToString();
							int p = outputbuilder.q(key);
							if(iu.RR(key,"error")) {
								key = "Errors_Message";
							}
							b.nA(key, curRow.e(p).ToString());
						}
					
						// bg is called once per CSV row, after all of that row's columns have been
						// passed to nA.
						b.bg();
					}
				}else{
					fcl doc = new fcl();
					doc.Qg(src);
					// Q is tried first with the results/result layout. Any exception from it falls
					// back to T on the '/result-list' root, and a failure in T reaches the outer
					// catch.
					try{
		  				Q(b, doc, "/results","/results/result","");
		  			}catch(System.Exception){
		  				this.T(b,doc,"/result-list");
		  			}
				}
			}catch(System.Exception exc){
				// Any exception from the request, the CSV loop or either XML reader is replaced by
				// an iB that carries the original Message text.
				throw new CDataSal.iB("GetBatchResults Error", exc.Message);
			}finally{
				f.B();
			}
		}
	}

	/// <summary>
	/// Report operation: h fetches nothing itself and hands b to DwB when reportFilter is
	/// non-empty, or to Dwi otherwise. The remaining members are handlers; among them, n is the one
	/// that stores anything, filling the public map c with values for a fixed set of names.
	/// </summary>
	class Dwf:CDataSal.DS, CDataSal.DB, CDataSal.Dl {
		/// <summary>
		/// Unlike the DJJ-based operations, this description declares only user, password, reportId
		/// and reportUrl, and it does not append DJJ.A.
		/// </summary>
		public string j(){
			string info =
"<rsb:info desc='" +
"Get the custom report." +
"'>" +
					
"<ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/>" +

"<input name='user'      desc='" +
"Your Salesforce user name. This is required if no serverurl and sessionid have been provided." +
"' source='sf_user' />" +
"<input name='password'  desc='" +
"Your Salesforce password. This is required if no serverurl and sessionid have been provided." +
"' source='sf_password' />" +

"<input name='reportId'  desc='" +
"The ID of the report." +
"' required='true'/>" +
"<input name='reportUrl' desc='" +
"The base report url of the report, like: https://na2.salesforce.com/" +
"' />" +

"<output name=*          desc='" +
"Output the records in report." +
"' />" +

"</rsb:info>";
			return info;

			
		}
		public void h(DDX b){
			
			// reportFilter is read from b even though the description above does not declare it.
			// Either way, b and b.bj() are passed to nl together with the chosen operation.
			if(!iu.Up(b.by("reportFilter"))){
				b.nl(new DwB(), b.bj());
			}else{
				b.nl(new Dwi(), b.bj());
			}
		}

		/// <summary>
		/// c is not assigned in this class. It has to hold a map before n receives a name that e
		/// accepts, because n calls ContainsKey on it.
		/// </summary>
		public CDataSal.DHi c;
		/// <summary>
		/// Returns true for exactly nine names, compared with Equals, which is case-sensitive; a
		/// name that differs only in case returns false.
		/// </summary>
		private Boolean e(string a){
			if(a.Equals("rememberUn") ||a.Equals("com.salesforce.LocaleInfo") ||
				a.Equals("oinfo") ||a.Equals("sfdc_lv2") ||a.Equals("disco") ||a.Equals("sid") ||
				a.Equals("sid_Client") ||a.Equals("clientSrc") ||a.Equals("inst")
			)return true;
			return false;
		}
		/// <summary>
		/// These handlers have empty bodies, so their arguments are dropped.
		/// </summary>
		public void w(System.Int32 a, System.String b) {}
		public void w(System.String a, System.Int32 b, System.String c) {}
		public void u(System.Int32 a, System.String b) {}
		public void v(System.Int32 a) {}
		public void v(System.Int32 a, System.String b) {}
		public void d(System.String a, System.String b) {}
		public void u(System.Int32 a, System.String b, System.String c) {}
		public void E(string a, bool[] b) {}
		/// <summary>
		/// n keeps a pair only when e accepts the name a and c has no entry for it yet, so the
		/// first value seen for each name wins. For example, a second 'sid' with a different b
		/// leaves the first value in c. Only a and b are used.
		/// </summary>
		public void n(System.String a, System.String b, System.String c, System.String d, System.String e, System.Boolean g) {
			if(this.e(a)){
				if(!this.c.ContainsKey(a)){
					this.c.i(a, b);
				}
			}
		}
		/// <summary>
		/// Leaves the first flag in e as the caller's own certificate check set it.
		/// </summary>
		public void r(byte[] a, string b, string c, string d, bool[] e){}
		/// <summary>
		/// More handlers with empty bodies; none of them touch c.
		/// </summary>
		public void d(string a) {}
		public void E(System.Int32 a) {}
		public void v(System.String a, System.Int32 b, System.String c) {}
		public void r(System.Int32 a, System.Int64 b, System.Int32 c, byte[] d) {}
		/// <summary>
		/// A public static base address; no member of this class reads it.
		/// </summary>
		public static System.String H = @"https://login.salesforce.com/";
	}
}
