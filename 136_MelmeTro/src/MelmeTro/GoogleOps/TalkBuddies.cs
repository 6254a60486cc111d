/*
 * Publishes the contacts of a Google Talk account as output items. Exec creates an EXMPPS client
 * with this object as its event sink and lets TalkCore.ConfigureClient copy the server, timeout,
 * domain and proxy inputs onto it. Inside a try it calls pk with the account name and password,
 * then Bz, then publishes one item for each index from 0 up to BG(). The finally block calls Bk
 * even when any of these throws. The IEXMPPSEvents members exist only so the class can be the
 * client's event sink, and all of them are empty.
 */
using System;
using System.Text;
using App.Pairs;
using nsoftware.IPWorksSSL;

namespace MelmeTro.GoogleOps {
    /// <summary>
    /// Retrieve Gmail buddies
    /// </summary>
    public class TalkBuddies : TalkCore, RSBOperation, IEXMPPSEvents {

        /// <summary>
        /// The executable section of this operation.
        /// </summary>
        /// <param name="ctx">The execution context represents the state of the service at the time of invocation</param>
        public void Exec(RSBContext ctx) {

            // When ApiHelper.jj() returns true, Exec stops here with an OperationException, before
            // Context is set or a client exists, so there is nothing to release.
            if (ApiHelper.jj()) throw new OperationException("Oops! This operation doesn't work in GAE platform.");

            Context = ctx;

            // The client must exist before ConfigureClient, which receives it as a parameter.
            EXMPPS xmpp = new EXMPPS(this);

            String username = ctx.GetInput("email");
            // Only a bare account name is changed: myaccount gets the fixed mail domain in this
            // line appended, while any value that already contains @ is passed on as given.
            if (username.IndexOf('@') == -1) username += "@gmail.com";

            ConfigureClient(ctx, xmpp);

            try {
            xmpp.pk(username, ctx.GetInput("password"));
            xmpp.Bz();

            // BG() is evaluated again on every pass; when it returns zero, nothing is published
            // and Exec returns normally.
            for (int i = 0; i < xmpp.BG(); i++) {
                ctx.SetOutput("group", xmpp.LC(i));
                ctx.SetOutput("id", xmpp.LS(i));
                ctx.SetOutput("name", xmpp.Lx(i));
                ctx.SetOutput("nickname", xmpp.Lt(i));
                // Prefixing an empty string turns LE(i) into text; Info documents the numeric
                // codes 0 to 4 that this output carries.
                ctx.SetOutput("subscription", (""+xmpp.LE(i)));

                // Each pass overwrites the same five output names before publishing, so every
                // index becomes its own item.
                PublishOutput();
            }
            } finally {
                // Runs whether or not an exception occurs earlier.
                xmpp.Bk();
            }
        }

        /// <summary>
        /// This is the info text for this operation. The format should conform to our standard XML format.
        /// </summary>
        /// <returns></returns>
        public String Info() {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info desc='");
            sb.Append("Get a list of Google Talk contacts.");
            sb.Append("'>");
            sb.Append(Core.NS);
            sb.Append("<input name=email           source=google_email desc='Your Google Talk email address (ie, myaccount@gmail.com).'  required=true />");
            sb.Append("<input name=password        source=google_password desc='Your account password.'  required=true />");
            sb.Append("<input name=domain          desc='The domain under which the user will be authenticated. When using a Google Apps account specify the account&apos;s domain.' />");
            sb.Append(CommonConstants.x);
            sb.Append(CommonConstants.D);
            sb.Append(CommonConstants.r);
            sb.Append(CommonConstants.com);
            sb.Append("<output name=group          desc='The group your contact belongs to.' />");
            sb.Append("<output name=id             desc='Username of your contact.' />");
            sb.Append("<output name=name           desc='The real name of the buddy.' />");
            sb.Append("<output name=nickname       desc='The nickname of the buddy, if one exists.' />");
            sb.Append("<output name=subscription   desc='The subscription status of your contact (0=none, 1=to, 2=from, 3=both, 4=remove).' />");
            sb.Append(CommonConstants.M);
            sb.Append(CommonConstants.B);
            sb.Append("</rsb:info>");
            String s = sb.ToString();
            return s;
        }

        #region IEXMPPSEvents Members

        /// <summary>
        /// Every handler in this region has an empty body, so events the client raises on this
        /// object change nothing.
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
