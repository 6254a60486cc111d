/*
 * Copies connection settings from the "_connection" item of the language service onto the given
 * item, storing each one under the attribute name that item uses. A setting is copied only when
 * ApiHelper.jI reports false for its value, so settings that are skipped leave the item's existing
 * attribute as it was. After all the copies, both items go to ApiHelper.kE.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using App.Pairs;

namespace MelmeTro.GmailadoOps
{
    public class Connection
    {
	    public static void SetupConnection(RSBContext ctx, RSBItem item)
		{
			// The service is looked up by the "language.service" key and cast directly, so a
			// service of another type fails the cast here.
			RSBLanguageService languageService = (RSBLanguageService) ctx.GetService("language.service");
			RSBItem con = languageService.GetItem("_connection");
			
			//Input...
			if (!ApiHelper.jI(con.GetAttr("User")))
			{
				item.SetAttr("email", con.GetAttr("User"));
			}
			if (!ApiHelper.jI(con.GetAttr("Password")))
			{
				item.SetAttr("password", con.GetAttr("Password"));
			}
			if (!ApiHelper.jI(con.GetAttr("KeepAlive")))
			{
				// KeepAlive is upper-cased before it is stored, so "true" becomes "TRUE".
				// IncludeMessage below gets the same treatment.
				item.SetAttr("keepalive", con.GetAttr("KeepAlive").ToUpper());
			}
			if (!ApiHelper.jI(con.GetAttr("RecordToFile")))
			{
				item.SetAttr("recordtofile", con.GetAttr("RecordToFile"));
			}
			if (!ApiHelper.jI(con.GetAttr("OAuthAccessToken")))
			{
				// The access token is written under two keys, "authtoken" and "OAuthAccessToken",
				// so code that reads either key finds it.
				item.SetAttr("authtoken", con.GetAttr("OAuthAccessToken"));
				item.SetAttr("OAuthAccessToken", con.GetAttr("OAuthAccessToken"));
			}
			if (!ApiHelper.jI(con.GetAttr("OAuthClientId")))
			{
				item.SetAttr("client_id", con.GetAttr("OAuthClientId"));
			}
			if (!ApiHelper.jI(con.GetAttr("OAuthClientSecret")))
			{
				item.SetAttr("client_secret", con.GetAttr("OAuthClientSecret"));
			}
			if (!ApiHelper.jI(con.GetAttr("OAuthRefreshToken")))
			{
				item.SetAttr("refreshtoken", con.GetAttr("OAuthRefreshToken"));
			}
			if (!ApiHelper.jI(con.GetAttr("IncludeMessage")))
			{
				item.SetAttr("IncludeMessage", con.GetAttr("IncludeMessage").ToUpper());
			}			
			if (!ApiHelper.jI(con.GetAttr("InternalConfig")))
			{
				item.SetAttr("internalconfig", con.GetAttr("InternalConfig"));
			}
			if (!ApiHelper.jI(con.GetAttr("connectionobject")))
			{
				item.SetAttr("connectionobject", con.GetAttr("connectionobject"));
			}
			
			// This runs after every copy, so ApiHelper.kE sees the item with all the mapped
			// attributes already set.
			ApiHelper.kE(item, con);
		}
    }
}
