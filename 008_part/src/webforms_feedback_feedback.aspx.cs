/*
 * Localizes a feedback page's text. On the first request it reads a Culture query value
 * (defaulting to "en") and sets the page's culture from it. It then fills three visible elements
 * and many hidden fields from the generated resource strings. Page_Load hands the culture to
 * SetUpFormLanguage, which must set the culture before it reads any resource string, because each
 * read uses the culture that is current at that moment.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Resources;

public class webforms_feedback_feedback : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These hidden fields carry translated text that the page renders as form values rather than
    /// as visible text, and they are filled only on the first request.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField sendUsFeedback;
    protected System.Web.UI.WebControls.HiddenField giveFeedback;
    protected System.Web.UI.WebControls.HiddenField thankYouForYourFeedback;
    protected System.Web.UI.WebControls.HiddenField additionalDetails;
    protected System.Web.UI.WebControls.HiddenField yourEmailAddress;
    protected System.Web.UI.WebControls.HiddenField sendMessage;
    protected System.Web.UI.WebControls.HiddenField emailAddress;
    protected System.Web.UI.WebControls.HiddenField messageSent;
    protected System.Web.UI.WebControls.HiddenField helpUsDecideWhatToAddNext;
    protected System.Web.UI.WebControls.HiddenField whatShouldWeAddNext;
    protected System.Web.UI.WebControls.HiddenField postYourOwnIdea;
    protected System.Web.UI.WebControls.HiddenField postAnIdea;
    protected System.Web.UI.WebControls.HiddenField whenYouPostAnIdea;
    protected System.Web.UI.WebControls.HiddenField yourPick;
    protected System.Web.UI.WebControls.HiddenField pick;
    protected System.Web.UI.WebControls.HiddenField pickSubscribe;
    protected System.Web.UI.WebControls.HiddenField describeYourIdea;
    /// <summary>
    /// These three elements receive translated text through InnerText, which HTML-encodes it before
    /// rendering.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl toHelpUsBuildTheBestContactCenterEver;
    protected System.Web.UI.HtmlControls.HtmlGenericControl gotAnIdea;
    protected System.Web.UI.HtmlControls.HtmlGenericControl rateUs;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return base.Context.Profile as System.Web.Profile.DefaultProfile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return this.Context.ApplicationInstance as ASP.global_asax; }
    }

    protected void Page_Load(object aSender, System.EventArgs aArgs)
    {
        // Translation runs only on the initial request, and postbacks skip it, so a later request
        // from the same form does not translate the controls again.
        if (!IsPostBack)
        {
            string lCulture = Request.QueryString["Culture"];

            // An absent Culture parameter falls back to English, so a plain request with no query
            // string gets the default strings.
            if (lCulture == null)
            {
                
                lCulture = "en";
            }

            /// Form Specifc Translations Set Here.

            SetUpFormLanguage(lCulture);

        }
    }
    
    
    private void SetUpFormLanguage(string aCulture)
    {
        // This call must come before every resource read below, because the accessors look up
        // strings with the current UI culture. Moving it later would produce default-language
        // text.
        this.SetThreadCulture(aCulture);

        toHelpUsBuildTheBestContactCenterEver.InnerText = Resources.ZENVAFENWebstrings.ToHelpUsBuildTheBestContactCenterEver;
        gotAnIdea.InnerText = Resources.ZENVAFENWebstrings.GotAnIdea;
        rateUs.InnerText = Resources.ZENVAFENWebstrings.RateUs;

        sendUsFeedback.Value = Resources.ZENVAFENWebstrings.SendUsFeedback;
        giveFeedback.Value = Resources.ZENVAFENWebstrings.GiveFeedback;
        thankYouForYourFeedback.Value = Resources.ZENVAFENWebstrings.ThankYouForYourFeedback;
        additionalDetails.Value = Resources.ZENVAFENWebstrings.AdditionalDetails;
        yourEmailAddress.Value = Resources.ZENVAFENWebstrings.YourEmailAddress;
        sendMessage.Value = Resources.ZENVAFENWebstrings.SendMessage;
        emailAddress.Value = Resources.ZENVAFENWebstrings.EmailAddress;
        messageSent.Value = Resources.ZENVAFENWebstrings.MessageSent;

        helpUsDecideWhatToAddNext.Value = Resources.ZENVAFENWebstrings.HelpUsDecideWhatToAddNext;
        whatShouldWeAddNext.Value = Resources.ZENVAFENWebstrings.WhatShouldWeAddNext;
        postYourOwnIdea.Value = Resources.ZENVAFENWebstrings.PostYourOwnIdea;
        postAnIdea.Value = Resources.ZENVAFENWebstrings.PostAnIdea;
        whenYouPostAnIdea.Value = Resources.ZENVAFENWebstrings.WhenYouPostAnIdea;
        yourPick.Value = Resources.ZENVAFENWebstrings.YourPick;
        pick.Value = Resources.ZENVAFENWebstrings.Pick;
        pickSubscribe.Value = Resources.ZENVAFENWebstrings.PickSubscribe;
        describeYourIdea.Value = Resources.ZENVAFENWebstrings.DescribeYourIdea;
    }
    
    /// <summary>
    /// Sets the culture for this request only; it is read by the generated Resources.ZENVAFENWebstrings
    /// accessors, which pick the matching satellite resources.
    /// </summary>
    private void SetThreadCulture(string lCulture)
    {
        try
        {
            // An unrecognized name such as "xx-bogus" makes the setter throw, and the catch then
            // resets both values to "en". So even if UICulture succeeds and Culture fails, the
            // page still ends up entirely in English.
            this.UICulture = lCulture;
            this.Culture = lCulture;
        }
        catch (Exception)
        {
            this.UICulture = "en";
            this.Culture = "en";
        }
    }
}
