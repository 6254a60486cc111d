/*
 * Decides whether a TLS server certificate is accepted, based on the SSLCert input read from the
 * context, and logs one line per decision. ValidateServerCertificate tries its rules in a fixed
 * order and returns on the first that applies. Every path, the catch included, ends in
 * LogCertificateAcceptance with the final result, and the logger swallows its own exceptions, so
 * logging cannot change or abort a validation.
 */
using System;
using MelmeTro;
using CertStore;

namespace CertStore {
  class CertificateValidator {
/// <summary>
/// Writes only when the logfile input passes the !Hc check and the level from HG is 4 or more; the
/// line is prefix, tab, "4", tab, then the message.
/// </summary>
public static void LogCertificateAcceptance(RSBContext ctx,string sslCert,byte[] serverCert,bool accepted){
		string logFile;
		try
		{
		  logFile=ctx.GetInput("logfile");
		  if(!AttributeHelpers.Hc(logFile))
		  {
			string verbosity;
			int level;
			string prefix;
			verbosity=ctx.GetInput("verbosity");
			level=AttributeHelpers.HG(verbosity,0);
			prefix=AttributeHelpers.HM(AttributeHelpers.HG(),AttributeHelpers.cor);
			if(level>=4)
			{
			  AttributeHelpers.c(ctx,prefix+"\t4\tUser Authorized SSL Cert: ["+sslCert+"] Server Cert: ["+AttributeHelpers.Hx(serverCert)+"] Accepted: "+AttributeHelpers.Gz(accepted)+"\n",logFile,true);
			}
		  }
		}
		catch (Exception)
		{
		}
}

/// <summary>
/// A null context, or a missing or "trusted" (any case) SSLCert, returns defaultResult unchanged;
/// "*" accepts anything; any other value must match the server certificate in some form. Any
/// exception yields false.
/// </summary>
public static bool ValidateServerCertificate(RSBContext ctx,byte[] serverCert,bool defaultResult)
{
	bool accepted=defaultResult;
	string sslCert="";
	try
	{
	  sslCert=ctx==null?"":ctx.GetInput(Constants.u);
	  if(ctx==null)
	  {
		LogCertificateAcceptance(ctx,sslCert,serverCert,accepted);
		return accepted;
	  }
	  else if(sslCert==null||sslCert.Length<=0||sslCert.ToLower().Equals("trusted"))
	  {
		LogCertificateAcceptance(ctx,sslCert,serverCert,accepted);
		return accepted;
	  }
	  else if(sslCert.Equals("*"))
	  {
		LogCertificateAcceptance(ctx,sslCert,serverCert,true);
		return true;
	  }
	  else
	  {
		// The first two checks compare the configured string, through StringUtil.Gq, with two
		// values certMgr derives from the loaded server certificate.
		nsoftware.IPWorksSSL.ECertMgr certMgr=new nsoftware.IPWorksSSL.ECertMgr();
		certMgr.BJ(serverCert);
		if (StringUtil.Gq(sslCert,certMgr.BN()))
		{
		  accepted=true;
		}
		else if (StringUtil.Gq(sslCert,certMgr.BP()))
		{
		  accepted=true;
		}
		else if (sslCert.StartsWith("-----BEGIN RSA PUBLIC KEY-----"))
		{
		  // A PEM pasted on one line arrives with spaces for line breaks, so each space becomes
		  // CRLF and the split header words are rejoined, restoring "-----BEGIN RSA PUBLIC
		  // KEY-----". A leading CR or LF is trimmed and a trailing CRLF added before comparing
		  // with certMgr.Bc().
		  string pem=sslCert.Replace(" ","\r\n");
		  pem=pem.Replace("\r\nRSA\r\nPUBLIC\r\n"," RSA PUBLIC ");
		  if (pem.StartsWith("\r"))
		  {
			pem=StringUtil.GF(pem,1);
		  }
		  if (pem.StartsWith("\n"))
		  {
			pem=StringUtil.GF(pem,1);
		  }
		  if (!pem.EndsWith("\r\n"))
		  {
			pem=pem+"\r\n";
		  }
		  if (certMgr.Bc().Equals(pem))
		  {
			accepted=true;
		  }
		}
		else if (sslCert.StartsWith("-----BEGIN CERTIFICATE-----"))
		{
		  // The same rebuild is applied to a certificate header; the ASCII bytes must equal
		  // serverCert byte for byte, and a length mismatch rejects at once.
		  string pem=sslCert.Replace(" ","\r\n");
		  pem=pem.Replace("\r\nCERTIFICATE"," CERTIFICATE");
		  if (pem.StartsWith("\r"))
		  {
			pem=StringUtil.GF(pem,1);
		  }
		  if (pem.StartsWith("\n"))
		  {
			pem=StringUtil.GF(pem,1);
		  }
		  if (!pem.EndsWith("\r\n"))
		  {
			pem=pem+"\r\n";
		  }
		  byte[] pemBytes=new System.Text.ASCIIEncoding().GetBytes(pem);
		  accepted=true;
		  if (pemBytes.Length!=serverCert.Length)
		  {
			accepted=false;
		  }
		  else
		  {
			int index;
			for(index=0;index<serverCert.Length;index++)
			{
			  if (serverCert[index]!=pemBytes[index])
			  {
				accepted=false;
				break;
			  }
			}
		  }
		}
		else
		{
		  // Any other value is loaded into a fresh ECertMgr, and its BE() bytes are compared with
		  // serverCert byte for byte.
		  accepted=true;
		  certMgr=new nsoftware.IPWorksSSL.ECertMgr();
		  certMgr.BB(sslCert);
		  if (certMgr.BE().Length!=serverCert.Length)
		  {
			accepted=false;
		  }
		  else
		  {
			int index;
			for(index=0;index<serverCert.Length;index++)
			{
			  if (serverCert[index]!=certMgr.BE()[index])
			  {
				accepted=false;
				break;
			  }
			}
		  }
		}
	  }
	}
	catch (Exception)
	{
	  accepted=false;
	}
	LogCertificateAcceptance(ctx,sslCert,serverCert,accepted);
	return accepted;
}
    protected internal ItemList Entries = new ItemList();
    protected internal RSBContext Context = null;
    protected internal byte[] Certificate = null;
    protected internal ItemList Results = new ItemList();
    protected internal bool IsEnabled = true;
    public static string LogFileKey = Constants.D;
    public static string CertificateKey = Constants.k + Constants.x;
    public static string ServerCertificateKey = Constants.J;
    public static string AcceptedKey = Constants.s;
    public static string VerbosityKey = Constants.B;
  }
}
