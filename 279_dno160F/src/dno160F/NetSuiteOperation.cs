/*
 * Shared base for the NetSuite SOAP operations: it checks settings read from base.I, builds the
 * instance and endpoint URLs, and prepares one reused client with cookies or a login header plus
 * the platform namespace prefixes. The login header is either a user passport with optional role
 * and application info, or a token passport signed over account, consumer key, token, nonce and
 * timestamp. Derived operations set base.I, run the checks and InitClient, then build their own
 * body and append GetPreferences to the header. The constructor resets the static SslOutputsInfo
 * that the derived description strings append.
 */
namespace dno160F {
  internal class NetSuiteOperation : NB {
/// <summary>
/// Null until InitClient creates it; the same client is kept and reused by later InitClient calls.
/// </summary>
protected internal Nwq Client = null;
protected internal string OperationName = "";
protected internal string AdditionalValue1 = "";
protected internal string AdditionalValue2 = "";
public NetSuiteOperation() {
     // SslOutputsInfo is static, so constructing any instance sets the shared value to an empty
     // string for every operation that appends it afterwards.
     SslOutputsInfo = "";
W(false);

}
/// <summary>
/// Throws a Core error, e.g. Specify a value for webservicesurl, when hy.ua is true for the named
/// setting; base.I must be assigned first.
/// </summary>
public void VerifyProperty(string name) {
     bool hasValue = !hy.ua(base.I.xn(name));
if (!hasValue) {
      string category = "Core";
      string message = "Specify a value for {0}";
      object[] args = new object[1];
      args[0] = name;
      throw Nvo.v(category, message, args);
}

}
/// <summary>
/// Checks only the given index, and the message leaves the index out, so an empty record at index 0
/// reports Specify a value for record.
/// </summary>
public void VerifyIndexedProperty(string name, int index) {
     bool hasValue = !hy.ua(base.I.ep(name, index));
if (!hasValue) {
      string category = "Core";
      string message = "Specify a value for {0}";
      object[] args = new object[1];
      args[0] = name;
      throw Nvo.v(category, message, args);
}

}
public string GetInstanceUrl() {
     string url = base.I.xn("webservicesurl");
string result;
bool isValid = !url.StartsWith("http://");
if (!isValid) {
      throw Nvo.v("Core", "An HTTPS URL must be used in order to connect to NetSuite Web Services.", new object[0]);
}
isValid = url.StartsWith("https://");
if (!isValid) {
      url = "https://" + url;
}
isValid = NgU.E(url, 8).IndexOf('/') <= 0;
if (!isValid) {
      throw Nvo.v("Core", "Subdirectories cannot be specified in the Web services URL. Use only the root, for example, webservices.na1.netsuite.com.", new object[0]);
}
result = url;
return result;

}
/// <summary>
/// Runs the instance checks again and appends the service path, so version 2013_1 yields a URL
/// ending in /services/NetSuitePort_2013_1.
/// </summary>
public string GetEndpointUrl() {
     string url = GetInstanceUrl() + "/services/NetSuitePort_" + base.I.xn("version");
string result = url;
return result;

}
protected internal NX CreateConnection() {
     NhS settings = base.I.me();
settings.mq(base.I.mi());
// authscheme is set to NONE on these settings whatever the input says.
settings.cF("authscheme", "NONE");
NX connection = new NX(settings);
connection.Y(!hy.r(base.I.xn(Nvw.kp), true));
NX result = connection;
return result;

}
public void InitClient() {
     InitClient(true);

}
/// <summary>
/// With doAuth true and cookies set, the cookies are used and no credentials are checked; with
/// doAuth true and no cookies, complete user or token credentials are required; with doAuth false
/// neither is added. The namespace prefixes are added in every case.
/// </summary>
public void InitClient(bool doAuth) {
     string[] cookies;
int index;
string cookie;
string cookieName;
string cookieValue;
bool hasUserLogin;
bool hasTokenLogin;
string header;
bool flag = !(this.Client == null);
if (!flag) {
      this.Client = new Nwq(base.I);
}
this.Client.h();
flag = !doAuth || hy.ua(base.I.xn("cookies"));
if (!flag) {
       string cookieList = base.I.xn("cookies");
      char delimiter = ';';
      // Pieces come from splitting on ';'. Each piece containing '=' is divided at its first '=',
      // so b=x=y gives name b and value x=y; pieces without '=' are skipped.
      cookies = hy.xH(cookieList, delimiter);
      for (index = 0; index < cookies.Length; index++) {
            cookie = cookies[index];
            flag = !(cookie.IndexOf('=') == -1);
            if (flag) {
                  cookieName = NgU.k(cookie, 0, cookie.IndexOf('='));
                  cookieValue = "";
                  cookieValue = NgU.E(cookie, cookie.IndexOf('=') + 1);
                  this.Client.cO(cookieName, cookieValue);
            }
      }
} else {
flag = !doAuth;
if (!flag) {
      hasUserLogin = HasUserCredentials(base.I);
     hasTokenLogin = HasTokenCredentials(base.I);
     flag = hasUserLogin ? true : hasTokenLogin;
if (!flag) {
       throw Nvo.v("Core", "Specify the user, password, and account Id to authenticate to NetSuite.", new object[0]);
}
// When both credential sets are complete, the user passport is used because hasUserLogin is tested
// first.
header = hasUserLogin ? GeneratePassport() : this.GenerateTokenPassport();
this.Client.j(header);
}
}

// With version 2013_1 the prefixes map to urn:messages_2013_1, urn:core_2013_1 and
// urn:common_2013_1 with the platform suffix, matching the namespaces that the operations write
// into their bodies.
this.Client.cd("platformMsgs", string.Format("urn:messages_{0}.platform.webservices.netsuite.com", base.I.xn("version")));
this.Client.cd("platformCore", string.Format("urn:core_{0}.platform.webservices.netsuite.com", base.I.xn("version")));
this.Client.cd("platformCommon", string.Format("urn:common_{0}.platform.webservices.netsuite.com", base.I.xn("version")));

}
/// <summary>
/// Signs accountid&amp;consumerkey&amp;tokenid&amp;nonce&amp;timestamp from the raw values, keyed
/// with consumersecret&amp;tokensecret. The same nonce and timestamp are then written into the XML,
/// so both must come from this one call. Values pass through hy.Op only when they are placed in the
/// XML, and any exception while signing is wrapped in he.
/// </summary>
private string GenerateTokenPassport() {
     string template = "    <platformMsgs:tokenPassport>\r\n      <platformCore:account>{0}</platformCore:account>\r\n      <platformCore:consumerKey>{1}</platformCore:consumerKey>\r\n      <platformCore:token>{2}</platformCore:token>\r\n      <platformCore:nonce>{3}</platformCore:nonce>\r\n      <platformCore:timestamp>{4}</platformCore:timestamp>\r\n      <platformCore:signature algorithm=\"{5}\">{6}</platformCore:signature>\r\n    </platformMsgs:tokenPassport>\r\n";
string timestamp = string.Concat(hq.t().Vo());
string nonce = hy.u();
string baseString;
string signingKey;
string signature;
byte[] hash;
string result;
string[] parts = new string[9];
parts[0] = base.I.xn("accountid");
parts[1] = "&";
parts[2] = base.I.xn("consumerkey");
parts[3] = "&";
parts[4] = base.I.xn("tokenid");
parts[5] = "&";
parts[6] = nonce;
parts[7] = "&";
parts[8] = timestamp;
baseString = string.Concat(parts);
signingKey = base.I.xn("consumersecret") + "&" + base.I.xn("tokensecret");
signature = "";
try {
       hash = Nwg.A(hy.OM(baseString), hy.OM(signingKey));
      signature = hy.OQ(hash);
} catch (System.Exception ex) {
        throw new he(ex);
}
string format = template;
object[] args = new object[7];
args[0] = hy.Op(base.I.xn("accountid"));
args[1] = hy.Op(base.I.xn("consumerkey"));
args[2] = hy.Op(base.I.xn("tokenid"));
args[3] = hy.Op(nonce);
args[4] = timestamp;
args[5] = "HMAC_SHA256";
args[6] = hy.Op(signature);
template = string.Format(format, args);
result = template;
return result;

}
private string GeneratePassport() {
     // The role element is added only when roleid has a value, and GetApplicationInfo's block is
     // placed ahead of the passport.
     string role = !hy.ua(base.I.xn("roleid")) ? "      <platformCore:role internalId=\"" + hy.Op(base.I.xn("roleid")) + "\"/>\r\n" : "";
string passport = GetApplicationInfo() + "    <platformMsgs:passport>\r\n      <platformCore:email>{0}</platformCore:email>\r\n      <platformCore:password>{1}</platformCore:password>\r\n      <platformCore:account>{2}</platformCore:account>\r\n{3}    </platformMsgs:passport>\r\n";
string format = passport;
string result;
object[] args = new object[4];
args[0] = hy.Op(base.I.xn("user"));
args[1] = hy.Op(base.I.xn("password"));
args[2] = hy.Op(base.I.xn("accountid"));
args[3] = role;
passport = string.Format(format, args);
result = passport;
return result;

}
private static bool HasUserCredentials(NNv settings) {
       bool result;
// User login needs user, password and accountid all to have values.
bool hasAll = !hy.ua(settings.xn("user")) && !hy.ua(settings.xn("password")) && !hy.ua(settings.xn("accountid"));
if (!hasAll) {
      result = false;
} else {
result = true;
}
return result;

}
private static bool HasTokenCredentials(NNv settings) {
       bool result;
// Token login needs all five values: consumer key and secret, token id and secret, and accountid.
bool hasAll = !hy.ua(settings.xn("consumerkey")) && !hy.ua(settings.xn("consumersecret")) && !hy.ua(settings.xn("tokenid")) && !hy.ua(settings.xn("tokensecret")) && !hy.ua(settings.xn("accountid"));
if (!hasAll) {
      result = false;
} else {
result = true;
}
return result;

}
protected internal string GetApplicationInfo() {
       string info = "";
double version;
string result;
bool flag = hy.ua(base.I.xn("version"));
if (!flag) {
      // The underscore in the version becomes a dot and the result is read with the invariant
      // culture and a 2013.1 fallback; 2015_2 or later yields the application info block, while
      // 2013_1 yields an empty string.
      version = hy.O(base.I.xn("version").Replace('_', '.'), 2013.1, System.Globalization.CultureInfo.InvariantCulture);
flag = !(version >= 2015.2);
if (!flag) {
       info = "    <platformMsgs:applicationInfo>\r\n      <platformMsgs:applicationId>" + base.I.xn("applicationid") + "</platformMsgs:applicationId>\r\n    </platformMsgs:applicationInfo>\r\n";
}

}
result = info;
return result;

}
/// <summary>
/// Only the domain webservices yields a host, with useSandbox choosing between the two; any other
/// domain gives an empty string, and a null domain throws NullReferenceException at Equals.
/// </summary>
public static string GetDefaultHost(string domain, bool useSandbox) {
       string host = "";
string result;
bool flag = !domain.Equals("webservices");
if (!flag) {
      flag = !useSandbox;
if (!flag) {
       host = "webservices.sandbox.netsuite.com";
} else {
host = "webservices.netsuite.com";
}

}
result = host;
return result;

}
protected internal void ApplyOutputFilter(NNv settings) {
       NvL filter = new NvL();
filter.Q(settings);

}
protected internal bool WarningAsError(NNv settings) {
       bool result;
bool isEmpty = hy.ua(settings.xn("warningAsError"));
if (!isEmpty) {
      result = hy.r(settings.xn("warningAsError"), false);
} else {
result = false;
}
return result;

}
protected internal bool DisableMandatoryCustomFieldValidation(NNv settings) {
       bool result;
bool isEmpty = hy.ua(settings.xn("disableMandatoryCustomFieldValidation"));
if (!isEmpty) {
      result = hy.r(settings.xn("disableMandatoryCustomFieldValidation"), false);
} else {
result = false;
}
return result;

}
/// <summary>
/// Unlike the other two flags, this one is true both when the setting is empty and as the hy.r
/// fallback.
/// </summary>
protected internal bool IgnoreReadOnlyFields(NNv settings) {
       bool result;
bool isEmpty = hy.ua(settings.xn("ignoreReadOnlyFields"));
if (!isEmpty) {
      result = hy.r(settings.xn("ignoreReadOnlyFields"), true);
} else {
result = true;
}
return result;

}
/// <summary>
/// With no preference inputs set, the block reads warningAsError false,
/// disableMandatoryCustomFieldValidation false and ignoreReadOnlyFields true.
/// </summary>
protected internal string GetPreferences(NNv settings) {
       string result;
string[] parts = new string[7];
parts[0] = "    <platformMsgs:preferences>\r\n      <platformMsgs:warningAsError>";
parts[1] = this.WarningAsError(settings) ? "true" : "false";
parts[2] = "</platformMsgs:warningAsError>\r\n      <platformMsgs:disableMandatoryCustomFieldValidation>";
parts[3] = this.DisableMandatoryCustomFieldValidation(settings) ? "true" : "false";
parts[4] = "</platformMsgs:disableMandatoryCustomFieldValidation>\r\n      <platformMsgs:ignoreReadOnlyFields>";
parts[5] = IgnoreReadOnlyFields(settings) ? "true" : "false";
parts[6] = "</platformMsgs:ignoreReadOnlyFields>\r\n    </platformMsgs:preferences>\r\n";
result = string.Concat(parts);
return result;

}
/// <summary>
/// The constructor overwrites this initial text with an empty string, so derived i() strings append
/// whatever the shared field holds at call time.
/// </summary>
public static string SslOutputsInfo = "<output name=ssl:issuer          desc='The issuer of the SSL certificate.' /><output name=ssl:subject         desc='The subject of the SSL certificate.' /><output name=ssl:effectivedate    desc='A date before which the certificate is not valid.'/><output name=ssl:expirationdate   desc='A date after which the certificate is not valid.'/><output name=ssl:issuer           desc='The issuer of the SSL certificate.' /><output name=ssl:publickey        desc='The public key of the certificate.'/><output name=ssl:serialnum        desc='The serial number of the certificate encoded as a String.'/><output name=ssl:status#          desc='Shows the progress of the secure connection. Only returned if &apos;showsslstatus&apos; is TRUE.'/><output name=ssl:subject          desc='The subject of the SSL certificate.' />";
}
}
