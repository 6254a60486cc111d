/*
 * Adapts a stored-procedure call for OAuth. Before the call, ExecImpl copies the caller's
 * parameter names onto the lower-case or underscore names the operation reads, upper-casing the
 * mode-like values. After it, FireItemImpl copies the returned token fields to caller-facing names
 * and clears the ggl:-prefixed originals. StoredProcedures.Exec runs ExecImpl before ctx.Call, and
 * FireItem runs FireItemImpl before pushing each item.
 */
using System;
using App.Pairs;

namespace MelmeTro
{
  namespace GmailadoOps
  {
    public class OAuth : StoredProcedures
    {
      override protected internal void ExecImpl(RSBItem inputItem) 
      {
        if (! ApiHelper.jI(inputItem.GetAttr("AuthMode")))
          inputItem.SetAttr("authmode", inputItem.GetAttr("AuthMode").ToUpper());
        if (! ApiHelper.jI(inputItem.GetAttr("Scope")))
          inputItem.SetAttr("scope", inputItem.GetAttr("Scope"));
        if (! ApiHelper.jI(inputItem.GetAttr("CallbackURL")))
          inputItem.SetAttr("redirect_uri", inputItem.GetAttr("CallbackURL"));
        if (! ApiHelper.jI(inputItem.GetAttr("ApprovalPrompt")))
          inputItem.SetAttr("approval_prompt", inputItem.GetAttr("ApprovalPrompt").ToUpper());
        if (! ApiHelper.jI(inputItem.GetAttr("ResponseType")))
          inputItem.SetAttr("response_type", inputItem.GetAttr("ResponseType").ToUpper());        
        if (! ApiHelper.jI(inputItem.GetAttr("AccessType")))
          inputItem.SetAttr("access_type", inputItem.GetAttr("AccessType").ToUpper());
        if (! ApiHelper.jI(inputItem.GetAttr("authmode")))
        {
          String authMode = inputItem.GetAttr("authmode");
          // APP mode, matched through StringHelper.qx, sets access_type to OFFLINE and overrides
          // any AccessType copied above.
          if (StringHelper.qx(authMode, "APP"))
            inputItem.SetAttr("access_type", "OFFLINE");
        }
        if (! ApiHelper.jI(inputItem.GetAttr("OAuthRefreshToken")))
          inputItem.SetAttr("refreshToken", inputItem.GetAttr("OAuthRefreshToken"));
        if (! ApiHelper.jI(inputItem.GetAttr("Verifier")))
          inputItem.SetAttr("code", inputItem.GetAttr("Verifier"));
      }

      override protected internal void FireItemImpl(RSBItem rsbi)
      {
        if (! ApiHelper.jI(rsbi.GetAttr("authtoken")))
        {
          // The value is copied under its new name before the ggl: attribute is cleared, and the
          // same order is kept for each field below.
          rsbi.SetAttr("OAuthAccessToken", rsbi.GetAttr("authtoken"));
          rsbi.ClearAttrs("ggl:authtoken");
        }
        if (! ApiHelper.jI(rsbi.GetAttr("refresh_token")))
        {
          rsbi.SetAttr("OAuthRefreshToken", rsbi.GetAttr("refresh_token"));
          rsbi.ClearAttrs("ggl:refresh_token");
        }
        if (!ApiHelper.jI(rsbi.GetAttr("expires_in")))
        {
          rsbi.SetAttr("ExpiresIn", rsbi.GetAttr("expires_in"));
          rsbi.ClearAttrs("ggl:expires_in");
        }
        if (! ApiHelper.jI(rsbi.GetAttr("url")))
        {
          rsbi.SetAttr("URL", rsbi.GetAttr("url"));
          rsbi.ClearAttrs("ggl:url");
        }
      }
    }
  }
}
