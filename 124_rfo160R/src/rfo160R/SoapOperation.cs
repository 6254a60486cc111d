/*
 * Shared base for the SOAP operations. It holds one lazily created SOAP client plus the session
 * fields sessionId, serverUrl and metadataServerUrl, which EnsureSession fills by keeping a stored
 * session, taking the sessionid and serverurl inputs, or calling Login. Perform builds a create,
 * update, upsert, delete, query or getDeleted request, appends the SessionHeader and, when
 * requested, an AllOrNoneHeader, then sends it. The response is parsed with this instance passed
 * in as the handler, so rj sees each result record and can gather errors into the errors buffer,
 * which is thrown at the end when throwsoaperrors allows it. BuildResults and BuildResultsFromNode
 * flatten a parsed XML reply into output names for operations that send their own body.
 */
using System;


namespace rfo160R
{
  /// <summary>
  /// Subclasses set C and call either Perform or EnsureSession plus BuildResults.
  /// </summary>
  internal class SoapOperation : Dn, Da
  {
    /// <summary>
    /// Created on first use by Login or EnsureSession and reused by later calls; EnsureSession
    /// calls M on it before each request.
    /// </summary>
    internal DnD soap = null;
    internal string reserved = "";
    /// <summary>
    /// sessionId and serverUrl persist across calls on the same instance; once both are set,
    /// EnsureSession keeps them instead of the inputs.
    /// </summary>
    internal string sessionId = "";
    internal string serverUrl = "";
    internal string metadataServerUrl = "";
    /// <summary>
    /// Filled by rj during one Perform call and reset at the start of the next parse.
    /// </summary>
    internal DHJ errors = new DHJ();
    internal bool throwSoapErrors = false;
    internal bool hasErrors = false;
    bool ignoreBatchContent = false;

    public SoapOperation() { base.A = ""; this.R(false); }

    /// <summary>
    /// Sends a SOAP login with the user and password inputs and stores the returned session id and
    /// URLs. Every failure ends in a LoginException.
    /// </summary>
    internal void Login(DDX mapX)
    {
      string exceptionMessage = null;

      bool b = (this.soap == null);
      if (b)
        this.soap = new DnD(mapX);

      string user = mapX.by("user");
      string password = mapX.by("password");

      b = (iu.Up(mapX.by("accesstoken")));
      if (!b)
      {
        // An access token is appended to the password: "pw" with token "tok" is sent as "pwtok".
        password = password + mapX.by("accesstoken");
      }

      b = (iu.Up(user)) || (iu.Up(password));
      if (!b)
      {
        string pass = password;

        this.soap.a("username", user);
        this.soap.a("password", pass);

        this.soap.J("login");
        this.soap.x("urn:enterprise.soap.melvefen.com");
        this.soap.z(mapX.by("loginurl"));
        this.soap.P("/soapenv:Envelope/soapenv:Body/loginResponse/result");
        this.soap.T();
        string xmlContentStr = this.soap.N();

        fi xDH = new fi(mapX);

        DHi loginBridge = new DHi();
        // Each XPath in the response is mapped to a column name. Success fields and fault fields
        // share the same map, so one parsed record tells which case happened.
        loginBridge.i("/soapenv:Envelope/soapenv:Body/loginResponse/result/sessionId", "sessionid");
        loginBridge.i("/soapenv:Envelope/soapenv:Body/loginResponse/result/serverUrl", "serverUrl");
        loginBridge.i("/soapenv:Envelope/soapenv:Body/loginResponse/result/metadataServerUrl", "metadataServerUrl");	//	This will only be returned for Metadata API tooling based applications.

        loginBridge.i("/soapenv:Envelope/soapenv:Body/soapenv:Fault/faultcode", "errorcode");
        loginBridge.i("/soapenv:Envelope/soapenv:Body/soapenv:Fault/faultstring", "exceptionMessage");

        xDH.o(loginBridge, new Qo<string>(), false);
        xDH.i(xmlContentStr);
        Qo<Diu> stores = xDH.i();

        // Only the first parsed record is read. If that record has an errorcode, its faultstring
        // becomes the exception message and the session fields stay unchanged.
        if (stores.V() > 0)
        {
          Diu ds = stores.gE(0);
          if (ds.bA("errorcode") != null)
            exceptionMessage = ds.bA("exceptionMessage");
          else
          {
            this.serverUrl = ds.bA("serverurl");
            this.sessionId = ds.bA("sessionid");
            this.metadataServerUrl = ds.bA("metadataServerUrl");
          }
        }
        else
          exceptionMessage = "Unable to login. Please check the Login Url.";

        // These three calls run only after a login request was sent, before any exception is
        // raised below.
        this.l = this.soap.a();
        base.A = this.soap.V();
        this.soap.M();
      }
      else
        exceptionMessage = "Login failed: You must provide a user and password to login.";

      if (exceptionMessage != null)
        throw DwT.J("LoginException", exceptionMessage, new object[0]);
    }

    /// <summary>
    /// Builds and sends one SOAP call for the given action. Any action outside the six handled
    /// names throws SoapException before a request is sent. returnTag names the path of the result
    /// records that are parsed afterwards.
    /// </summary>
    public void Perform(DDX mapX, string action, string objname)
    {
      // EnsureSession resets the client, so the namespace, the H("") call and the endpoint set
      // here start from a clean request.
      this.EnsureSession(mapX);
      this.soap.x("urn:enterprise.soap.melvefen.com");

      this.soap.H("");
      this.soap.z(serverUrl);

      string returnTag = null;

      bool multiple = false;

      bool b;

      bool commit = action.Equals("add");
      // multiple becomes true when bj gives more than 0 for any new:* input name. Otherwise
      // XMLBatchContent, when present and ignoreBatchContent is false, is sent as the whole body
      // in place of the built fields.
      if (commit)
      {
        string[] inputs = mapX.bj().bl("new:*");
        for (int i = 0; i < inputs.Length; i++)
          if (mapX.bj(inputs[i]) > 0)
          {
            multiple = true;
            break;
          }

        this.soap.J("create");
        if (multiple)
          this.AddMultipleObjects(mapX, objname);
        else if (iu.Up(mapX.by("XMLBatchContent")) || this.ignoreBatchContent)
          this.AddSingleObject(mapX, objname);
        else
          this.soap.i(mapX.by("XMLBatchContent"));

        returnTag = "/soapenv:Envelope/soapenv:Body/createResponse/result";
      }
      else if (action.Equals("update"))
      {
        this.soap.J("update");

        // When bj("id") is exactly 1, the Id element is written before the fields; any other value
        // routes the update through AddMultipleObjects.
        if (mapX.bj("id") == 1)
        {
          this.soap.i("<ns:Id>" + iu.Uq(mapX.by("id")) + "</ns:Id>");
          this.AddSingleObject(mapX, objname);
        }
        else
        {
          multiple = true;
          this.AddMultipleObjects(mapX, objname);
        }

        returnTag = "/soapenv:Envelope/soapenv:Body/updateResponse/result";
      }
      else if (action.Equals("upsert"))
      {
        string[] inputs = mapX.bj().bl("new:*");
        for (int i = 0; i < inputs.Length; i++)
          if (mapX.bj(inputs[i]) > 0)
          {
            multiple = true;
            break;
          }

        this.soap.J("upsert");
        // Upsert matches records on the field named by the externalidcolumn input.
        this.soap.H("externalIDFieldName", mapX.by("externalidcolumn"));

        if (multiple)
          this.AddMultipleObjects(mapX, objname);
        else
          this.AddSingleObject(mapX, objname);

        returnTag = "/soapenv:Envelope/soapenv:Body/upsertResponse/result";
      }
      else if (action.Equals("delete"))
      {
        this.soap.J("delete");

        // Each id value is added as its own ids element; with ids a and b, two ids elements are
        // sent and multiple is set.
        for (int i = 0; i < mapX.bj("id"); i++)
          this.soap.a("ids", mapX.nO("id", i));

        if (mapX.bj("id") > 1)
          multiple = true;

        returnTag = "/soapenv:Envelope/soapenv:Body/deleteResponse/result";
      }
      else if (action.Equals("query"))
      {
        this.soap.J("query");

        if (!iu.Up(mapX.by("batchsize")))
        {
          // QueryOptions is appended to the header text already held by the client. The header is
          // read again at 506, after the namespace call, so the appended options survive into the
          // final header.
          string temp = this.soap.i();

          temp = temp + "<QueryOptions><batchSize>" + iu.Uq(mapX.by("batchsize")) + "</batchSize></QueryOptions>";

          this.soap.q(temp);
        }

        this.soap.a("queryString", mapX.by("query"));

        returnTag = "/soapenv:Envelope/soapenv:Body/queryResponse/result/records";
      }
      else if (action.Equals("getDeleted"))
      {
        this.soap.J("getDeleted");

        this.soap.a("sObjectType", objname);
        this.soap.a("startDate", mapX.by("startdate"));
        this.soap.a("endDate", mapX.by("enddate"));

        returnTag = "/soapenv:Envelope/soapenv:Body/getDeletedResponse/result/deletedRecords";
      }
      else
        throw DwT.J("SoapException", "Invalid action type.", new object[0]);

      this.soap.C("urn:enterprise.soap.melvefen.com");
      string temp2 = this.soap.i();

      temp2 = temp2 + "<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + iu.Uq(this.sessionId) + "</sessionId></SessionHeader>";

      // The AllOrNoneHeader is written only when the AllOrNone input is present and its flag reads
      // true, so false or missing sends no header.
      b = (iu.Up(mapX.by("AllOrNone"))) || !(iu.H(mapX.by("AllOrNone"), false));
      if (!b)
      {
        temp2 = temp2 + "<AllOrNoneHeader><allOrNone>" + iu.H(mapX.by("AllOrNone"), false) + "</allOrNone></AllOrNoneHeader>";
      }

      this.soap.q(temp2);

      this.soap.T();
      string result = this.soap.N();

      // The error state is cleared before parsing because rj, called during the parse, writes to
      // these fields.
      errors = new DHJ(); //Reset error exists flag to false
      this.hasErrors = false;
      this.throwSoapErrors = iu.H(mapX.by("throwsoaperrors"), true);

      fi xh = new fi(mapX);
      xh.a((Da)this);
      // This instance is passed as the Da handler, so rj runs for the records found under
      // returnTag.
      xh.V(result, null, returnTag, true);

      // The collected text has the form "CODE:message. " for each failed record, joined in order;
      // for example, two failures give "A:x. B:y. ".
      if (this.hasErrors && this.throwSoapErrors)
        throw new ie(errors.ToString());

      this.l = this.soap.a();
      base.A = this.soap.V();
      this.soap.M();
    }

    public void ry(Qo<Diu> stats)
    {  }

    /// <summary>
    /// Per-record callback. When a record has errors_statuscode and throwSoapErrors is on, its code
    /// and message go into errors and the record is not passed to bg. In every other case,
    /// including records with errors when throwSoapErrors is off, it calls mapX.bg().
    /// </summary>
    public void rj(DDX mapX)
    {
      Diu ds = mapX.by();

      string errorCode = ds.bA("errors_statuscode");

      if ((errorCode != null) && throwSoapErrors)
      {
        hasErrors = true;
        errors.wt(errorCode);

        string errorMessage = ds.bA("errors_message");
        if (!iu.Up(errorMessage))
          errors.wt(":").wt(errorMessage);

        errors.wt(". ");
      }
      else
        mapX.bg();
    }

    //	Single object insertion
    //	Note that this document format is technically incorrect based on the schema, but it is correct based on the specs: 
    //	"In that version and subsequent versions of the Apex Web services API (and in all versions of the SOAP API), sObjects 
    //	can be passed by reference. Here is an example in which an object called sObject1 is represented in the request message as an element called Account:	
    //	...	Consider the expected behavior of the server based on how many request elements were passed and whether the Id element was populated:	Case 1 – 
    //	If only one element was specified (the one labeled Account in the example) then the server must determine whether to make an update or an insert operation. 
    //	The rule is that an insert only occurs if the Id element is null; otherwise it is an update.'	"	

    public void AddSingleObject(DDX mapX, string objname)
    {
      this.soap.B("sObjects", "xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:type='ns:" + System.Security.SecurityElement.Escape(objname) + "' xmlns:ns='urn:sobject.enterprise.soap.melvefen.com'>");

      string[] fields = mapX.bj().bl("new:*");

      fields = iu.FB(fields);

      for (int j = 0; j < fields.Length; j++)
      {
        string field = fields[j];
        if (!iu.Up(mapX.by(field)))
          this.soap.i("<ns:" + iu.BZ(DHR.W(field, 4)) + ">" +
              (field.EndsWith("__r") ? mapX.by(field) : iu.Uq(mapX.by(field))) +
              "</ns:" + iu.BZ(DHR.W(field, 4)) + ">");
        else
          this.soap.i("<ns:fieldsToNull>" + iu.BZ(DHR.W(field, 4)) + "</ns:fieldsToNull>");
      }

      // fileData takes precedence over file. A file given by path is read and Base64-encoded into
      // the Body element; with neither input, no Body is written.
      if (iu.Up(mapX.by("fileData")))
      {
        if (!iu.Up(mapX.by("file")))
          this.soap.i("<ns:Body>" + this.EncodeFile(mapX, mapX.by("file")) + "</ns:Body>");
      }
      else
        this.soap.i("<ns:Body>" + iu.Uq(mapX.by("fileData")) + "</ns:Body>");
    }


    /// <summary>
    /// Writes one sObjects element per row. The row count is the largest bj value across the new:*
    /// inputs: with counts 3 and 2 it writes three objects, and the shorter input adds nothing to
    /// the third because of the skip at 638.
    /// </summary>
    public void AddMultipleObjects(DDX mapX, string objname)
    {
      //	Insertion of multiple objects. The largest input count
      //	determines the stopping point for iteration.
      string[] inputCols = mapX.bj().bl("new:*");
      bool[] booleanListCheck = new bool[inputCols.Length];

      int numTimes = 0;
      for (int m = 0; m < inputCols.Length; m++)
      {
        if (mapX.bj(inputCols[m]) > numTimes)
          numTimes = mapX.bj(inputCols[m]);

        booleanListCheck[m] = inputCols[m].EndsWith("__r");
      }

      bool useIds = false;
      // Ids are written only when there is more than one and their count equals the row count. A
      // different count above one throws QueryException, while a single id is left out of the
      // element.
      if (mapX.bj("id") > 1 && mapX.bj("id") == numTimes)
        useIds = true;
      else if (mapX.bj("id") > 1)
        throw DwT.J("QueryException", "The number of input rows does not match the number of input id's! Please make sure that there is an id for each updated row.", new object[0]);

      string bodyXml = null;
      // The Body is built once and repeated in every object, so all rows share the same file
      // content.
      if (iu.Up(mapX.by("fileData")))
      {
        if (!iu.Up(mapX.by("file")))
          bodyXml = "<ns:Body>" + this.EncodeFile(mapX, mapX.by("file")) + "</ns:Body>";
      }
      else
        bodyXml = "<ns:Body>" + iu.Uq(mapX.by("fileData")) + "</ns:Body>";

      for (int i = 0; i < numTimes; i++)
      {
        this.soap.i("<sObjects xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:type='ns:" + System.Security.SecurityElement.Escape(objname) + "' xmlns:ns='urn:sobject.enterprise.soap.melvefen.com'>");
        //	Use ID if specified as input, otherwise default to insert
        if (useIds)
          this.soap.i("<ns:Id>" + iu.Uq(mapX.nO("id", i)) + "</ns:Id>");

        for (int j = 0; j < inputCols.Length; j++)
        {
          if (mapX.bj(inputCols[j]) <= i)
            continue;

          string p_name = inputCols[j];

          if (!iu.Up(mapX.nO(p_name, i)))
          {
            this.soap.i("<ns:" + iu.BZ(DHR.W(p_name, 4)) + ">" +
                (!booleanListCheck[j] ? iu.Uq(mapX.nO(p_name, i)) : mapX.nO(p_name, i)) +
                "</ns:" + iu.BZ(DHR.W(p_name, 4)) + ">");
          }
          else if (mapX.bj("null:" + DHR.W(p_name, 4)) > i && !iu.Up(mapX.nO("null:" + DHR.W(p_name, 4), i)) && mapX.nO("null:" + DHR.W(p_name, 4), i).Equals("true"))
            this.soap.i("<ns:fieldsToNull>" + iu.BZ(DHR.W(p_name, 4)) + "</ns:fieldsToNull>");
        }

        if (bodyXml != null)
          this.soap.i(bodyXml);

        this.soap.i("</sObjects>");
      }
    }

    //	BASE64 encoding for file sending.
    public string EncodeFile(DDX mapX, string file)
    {
      byte[] f1_bytes = iu.a(mapX, file);

      String base64Str = "";

      base64Str = System.Convert.ToBase64String(f1_bytes);

      String b64EncodedFileBody = base64Str;

      return b64EncodedFileBody;
    }

    /// <summary>
    /// Leaves the instance with a non-empty session id and server URL or throws LoginException. A
    /// session already stored on the instance wins over the sessionid and serverurl inputs. When
    /// neither pair is complete, Login runs. If one input of the pair is empty, the check at 680
    /// fails and Login is attempted rather than taking the inputs.
    /// </summary>
    protected internal void EnsureSession(DDX mapX)
    {
      bool b = (this.soap == null);
      if (b)
        this.soap = new DnD(mapX);

      b = ((!iu.Up(this.sessionId) && !iu.Up(serverUrl))
          || (!iu.Up(mapX.by("sessionid")) && !iu.Up(mapX.by("serverurl"))));
      if (!b)
        this.Login(mapX);
      else
      {
        b = (!iu.Up(this.sessionId) && !iu.Up(serverUrl));

        if (!b)
        {
          serverUrl = mapX.by("serverurl");
          this.sessionId = mapX.by("sessionid");

          b = (iu.Up(this.sessionId));
          if (b)
            throw DwT.J("LoginException", "Server URL or Session ID are not defined.", new object[0]);

          b = (iu.Up(serverUrl));
          if (b)
            throw DwT.J("LoginException", "Server URL or Session ID are not defined.", new object[0]);
        }
      }
      // M runs on every path that returns, so each request starts with a reset client.
      this.soap.M();   // Reset the common soap object.
    }

    /// <summary>
    /// Uses the same path for both the start and the root, so output names begin at the root's
    /// children with no prefix.
    /// </summary>
    protected internal void BuildResults(DDX mapX, fcl f, string returnTag)
    {
      BuildResultsFromNode(mapX, f, returnTag, returnTag, "");
    }

    /// <summary>
    /// Walks the children of sentPath, addressed as "/[1]", "/[2]" and so on, and recurses into
    /// each child that has children of its own. Leaves are emitted with inputNodeName as a prefix.
    /// Once the last slash of eN.C() is at or beyond the root's, each nested element adds its name
    /// plus "_" to the prefix, so a leaf statuscode under errors is named errors_statuscode.
    /// </summary>
    protected internal void BuildResultsFromNode(DDX mapX, fcl eN, string sentPath, string rootXMLPath, string inputNodeName)
    {

      eN.Y(sentPath);

      bool isItem = false;
      if (eN.C().LastIndexOf("/") >= rootXMLPath.LastIndexOf("/"))
        isItem = true;

      int numElements = eN.U();
      for (int i = 0; i < numElements; i++)
      {

        //	Update path to sibling objects...
        eN.Y(sentPath + "/[" + (i + 1) + "]");

        if (eN.U() > 0)
        {
          string tempStr = inputNodeName;

          //	Basically, due to how we want to flatten the response within SQL
          //	we must map these elements that are at different tree levels to the same level
          //	in the response tree.
          if (isItem)
            tempStr = inputNodeName + eN.R() + "_";

          BuildResultsFromNode(mapX, eN, sentPath + "/[" + (i + 1) + "]", rootXMLPath, tempStr);
        }
        else
          mapX.nA(inputNodeName + eN.R(), eN.M());
        // Moves back to the parent after each child, because the recursive call left the position
        // deeper in the tree.
        eN.Y(sentPath);
      }

      // bg runs only when the position is back at the root's depth, so a nested call adds fields
      // without ending the output record.
      if (eN.C().LastIndexOf("/") == rootXMLPath.LastIndexOf("/"))
        mapX.bg();
    }

    /// <summary>
    /// Appended to each SOAP operation's info markup to describe the certificate outputs;
    /// ssl:status# is returned only when showsslstatus is TRUE.
    /// </summary>
    public static string SslOutputs = "<output name=ssl:issuer          desc='The issuer of the SSL certificate.' /><output name=ssl:subject         desc='The subject of the SSL certificate.' /><output name=ssl:effectivedate    desc='A date before which the certificate is not valid.'/><output name=ssl:expirationdate   desc='A date after which the certificate is not valid.'/><output name=ssl:issuer           desc='The issuer of the SSL certificate.' /><output name=ssl:publickey        desc='The public key of the certificate.'/><output name=ssl:serialnum        desc='The serial number of the certificate encoded as a String.'/><output name=ssl:status#          desc='Shows the progress of the secure connection. Only returned if &apos;showsslstatus&apos; is TRUE.'/><output name=ssl:subject          desc='The subject of the SSL certificate.' />";
  }
}
