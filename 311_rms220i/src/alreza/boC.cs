using System;
using System.Data.Sql;
using System.Data.SqlClient;

using EvdeFen.Sql;

namespace alreza {
internal abstract class boC {

		protected internal string i;
		protected internal string s;

    public abstract by tv();
    public abstract by tP();
    public abstract by tA();
    public abstract by tn();
    public abstract by tx();
    public abstract by to();
    public abstract by tt();
    public abstract by tc();
    public abstract by tK();
    public abstract by tb();
    public abstract by tG();
    public abstract by tm();
    public abstract by ti();
    public abstract by tE();
    public abstract by tD();
    public abstract by tJ();
    public abstract by tu();
    public abstract by tL();
    public abstract by tR();
    public abstract by tW();
    public abstract by tQ();
    public abstract by tS();
    public abstract string ty();
    public abstract bos tZ();
    public abstract by ch();
    public abstract bool cf();

    protected internal boC(string path, string url) {
      i = path;
      s = url;
    }
    
    // Find out whether the cached login is still valid, so that it need not be resent.
    public virtual bool AJ(bCy security, string offsetMinutes) {
      bool valid = true;
      string expires = security.oE("_expiredtime");
      if (!Cr.KY(expires) && !Cr.KY(offsetMinutes)) {
        int minutes = Cr.I(offsetMinutes, 0);
        rD adjusted = new rD(Cr.WP(expires, new rD()).V() - (long) (10000000L * minutes * (long) 60L));
        expires = adjusted.p("yyyy-MM-dd'T'HH:mm:ss") + "Z";
      }
 
      string now = rD.C().p("yyyy-MM-dd'T'HH:mm:ss") + "Z";
      if (Cr.KY(expires) || now.CompareTo(expires) > 0) {
        valid = false;
      }
      bool result = valid;
      return result;
    }
    
    // Internet Facing endpoints have some interesting URL behavior.
    protected internal static string H(string path, string url) {
      string baseUrl = "";
      string scheme = "";
      if (url.EndsWith("/")) {
        url = url.Substring(0, url.Length - 1);
      }
      
      if (url.StartsWith("http://")) {
        scheme = "http://";
      }
      else if (url.StartsWith("https://")) {
        scheme = "https://";
      }
      else {
        throw bgM.T("CoreException", "The Url must begin with 'http://' or 'https://'.");
      }
      
      if (!Cr.KY(scheme)) {
        string rest = url.Substring(scheme.Length);
        if (rest.IndexOf("/") != -1) {
          baseUrl = scheme + rest.Substring(0, rest.IndexOf("/"));
        }
        else {
          baseUrl = scheme + rest;
        }
      }
      
      // An empty path value means nothing is appended.
      if (!Cr.KY(path)) {
        if (!baseUrl.ToLower().EndsWith(path.ToLower())) {
          baseUrl = baseUrl + "/" + path;
        }
      }
      
      string result = baseUrl;
      return result;
    }
    
    // We now ALSO ALLOW the user to provide "url" with the organization name as part of the URL, to make it easy to copy from the CRM.
    // We now ALSO ALLOW the user to NOT provide the organization, in which case we get it from the url.
    protected internal static string C(string url, string organization) {
      string hostAndPath = "";
      if (url.ToLower().StartsWith("http://")) {
        hostAndPath = url.Substring(7);
      }
      else if (url.ToLower().StartsWith("https://")) {
        hostAndPath = url.Substring(8);
      }
      
      string[] parts = buq.M(hostAndPath, "/");
      string urlOrganization = "";
      if (parts.Length >= 2) {
        urlOrganization = parts[1];
      }
      
      if (Cr.KY(organization)) {
        if (!Cr.KY(urlOrganization)) {
          string found = urlOrganization;
          return found;
        }
      }
      else {
        if (!Cr.KY(urlOrganization)) {
          if (!buq.X(organization, urlOrganization)) {
            throw bgM.T("CoreException", "The specified organization name does not match the organization name in the URL {0}", url);
          }
        }
      }
      
      string result = organization;
      return result;
    }
}
}
