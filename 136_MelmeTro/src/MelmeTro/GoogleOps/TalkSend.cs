/*
 * Sends one Google Talk message. Exec creates an EXMPPS client with this object as its event sink
 * and applies TalkCore.ConfigureClient. It then calls Mj, switches on HTML parsing and sets the
 * message text wrapped in html and body tags. Inside a try it calls pk with the account and
 * password, then MH with the recipient, and the finally block always calls Bk. The success output
 * and the published item come only after pk and MH both return without throwing. The IEXMPPSEvents
 * members are empty and exist only so the class can be the client's event sink.
 */
using System;
using System.Text;
using nsoftware.IPWorksSSL;
using App.Pairs;

namespace MelmeTro.GoogleOps {
    /// <summary>
    /// Send a Google Talk instant message.
    /// </summary>
    public class TalkSend : TalkCore, RSBOperation, IEXMPPSEvents {

        /// <summary>
        /// The executable section of this operation.
        /// </summary>
        /// <param name="ctx">The execution context represents the state of the service at the time of invocation</param>
        public void Exec(RSBContext ctx) {

            // When ApiHelper.jj() returns true, Exec stops here, before any client is created.
            if (ApiHelper.jj()) throw new OperationException("Oops! This operation doesn't work in GAE platform.");

            Context = ctx;

            String buddyid = ctx.GetInput("buddyid");
            String username = ctx.GetInput("email");
            // A bare name such as myaccount gets the fixed mail domain appended, and a value that
            // already contains @ is kept as given; the same value is reported in the sender
            // output.
            if (username.IndexOf("@") == -1) username += "@gmail.com";

            // The client needs an IEXMPPSEvents sink, and this object is that sink.
            EXMPPS us = new EXMPPS(this);

            ConfigureClient(ctx, us);

            us.Mj(1);
            
            // Configure the component to parse messages as html.
            us.MI("ParseHTML=true");
            
            //Set the message.
            us.Mq("<html><body>" + ctx.GetInput("message") + "</body></html>");

            //Set the output.
            ctx.SetOutput("sender", username);
            ctx.SetOutput("recipient", buddyid);

            // Setup the connection
            if (!ApiHelper.jI(ctx.GetInput("domain"))) {
                us.LA(ctx.GetInput("domain"));
            }

            // pk and MH are inside try so that Bk in the finally block runs whether the send
            // succeeds or throws. The message set earlier with Mq is already on the client when MH
            // is called; for an input of Hi it reads <html><body>Hi</body></html>.
            try {
            us.pk(username, ctx.GetInput("password"));

            //Send the message.
            us.MH(buddyid);

            // These lines run only after MH returns, so success is never set to true when pk or MH
            // throws.
            ctx.SetOutput("recipient", buddyid);
            ctx.SetOutput("sender", username);
            ctx.SetOutput("success", "true");
            
            //Push the event data.
            PublishOutput("Google Talk message sent to " + buddyid, null);

            } finally {
            //cleanup
            us.Bk();
            }
        }

        /// <summary>
        /// This is the info text for this operation. The format should conform to our standard XML format.
        /// </summary>
        /// <returns></returns>
        public String Info() {
            // Builds the description of this operation. The email, password, buddyid and message
            // inputs are flagged as required, and Exec reads each of them without a fallback
            // value.
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info desc='");
            sb.Append("Send an instant message using Google Talk.");
            sb.Append("'>");
            sb.Append(Core.NS);
            sb.Append("<input name=email       source=google_email desc='Your Google Talk email address (i.e. myaccount@gmail.com).'  required=true />");
            sb.Append("<input name=password    source=google_password desc='Your account password.'  required=true />");
            sb.Append("<input name=domain      desc='The domain under which the user will be authenticated. When using a Google Apps account specify the account&apos;s domain.' />");
            sb.Append("<input name=buddyid     desc='Username of your buddy to send to, including the domain (ie, mybuddy@gmail.com).' required=true />");
            sb.Append("<input name=message     desc='The message to send.' required=true />");
            sb.Append(CommonConstants.x);
            sb.Append(CommonConstants.D);
            sb.Append(CommonConstants.r);
            sb.Append(CommonConstants.com);
            sb.Append("<output name=recipient  desc='The recipient of the instant message.' />");
            sb.Append("<output name=sender     desc='The sender of the instant message.' />");
            sb.Append("<output name=success    desc='A boolean value indicating if the message was sent successfully.' />");
            sb.Append(CommonConstants.M);
            sb.Append(CommonConstants.B);
            sb.Append("</rsb:info>");
            String s = sb.ToString();
            return s;
        }

        #region IEXMPPSEvents Members

        /// <summary>
        /// Every handler in this region has an empty body, so client events have no effect on the
        /// outputs.
        /// </summary>
        public void FireBuddyUpdate(int i) {
        }

        public void FireConnected(int i, string s) {
        }

        public void FireDisconnected(int i, string s) {
        }

        public void FireEndTransfer(int i, string s, string s2, bool b) {
        }

        public void FireIQ(string s, string s2, string s3, string s4, bool[] booleans) {
        }

        public void FireMessageIn(string s, string s1, string s2, string s3, int i, string s4, string s5, string s6, string s7, string s8) {
        }

        public void FirePresence(string s, string s1, string s2, int i, string s3) {
        }

        public void FireReadyToSend() {
        }

        public void FireStartTransfer(int i, string s, string s2, string s3, string s4, string[] strings, string s5, long l, bool[] booleans) {
        }

        public void FireSubscriptionRequest(string s, string s1, bool[] booleans) {
        }

        public void FireSync() {
        }

        public void FireTransfer(int i, string s, string s2, long l, int i2, byte[] bytes, bool[] booleans) {
        }

        #endregion
    }
}
