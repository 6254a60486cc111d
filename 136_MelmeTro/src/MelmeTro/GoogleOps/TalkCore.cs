/*
 * Shared Google Talk client setup for TalkBuddies and TalkSend: ConfigureClient copies the fixed
 * server and port, the timeout, the optional domain, the proxy and the recording inputs from the
 * context onto an EXMPPS client, and both callers run it before pk.
 */
using System;
using App.Pairs;
using nsoftware.IPWorksSSL;

namespace MelmeTro.GoogleOps {
    public class TalkCore : Core {
        public static String GTALK_SERVER = "talk.google.com";
        public static int GTALK_PORT = 5222;

        internal static void ConfigureClient(RSBContext ctx, EXMPPS xmpp) {

            xmpp.MY(GTALK_SERVER);
            xmpp.Lz(GTALK_PORT);
            xmpp.Mn(CommonConstants.coo);
            xmpp.Mp(ApiHelper.b(ctx.GetInput("timeout"), 60));
            // LA is called only for a non-empty domain input.
            if (!ApiHelper.jI(ctx.GetInput("domain"))) {
                xmpp.LA(ctx.GetInput("domain"));
            }

            // Check for proxy
            if (!ApiHelper.jI(ctx.GetInput(CommonConstants.z))) {
                // This block runs only when the input named by CommonConstants.z is non-empty; Bf
                // is called before LD receives that value.
                xmpp.Bf();
                xmpp.LD(ctx.GetInput(CommonConstants.z));

                // The match ignores case, so SOCKS5 and socks5 take the same branch; any other
                // value leaves LV uncalled.
                if (ctx.GetInput(CommonConstants.k).ToLower().Equals("none")) {
                    xmpp.LV(CommonConstants.cou);
                } else if (ctx.GetInput(CommonConstants.k).ToLower().Equals("tunnel")) {
                    xmpp.LV(CommonConstants.cov);
                } else if (ctx.GetInput(CommonConstants.k).ToLower().Equals("socks4")) {
                    xmpp.LV(CommonConstants.cow);
                } else if (ctx.GetInput(CommonConstants.k).ToLower().Equals("socks5")) {
                    xmpp.LV(CommonConstants.cox);
                }

                if (!ApiHelper.jI(ctx.GetInput(CommonConstants.qY))) {
                    // The value read through RSBUtils.GetAsLong is narrowed to int by the cast
                    // before Lf receives it.
                    xmpp.Lf((int)RSBUtils.GetAsLong(ctx.GetInput(CommonConstants.qY)));
                }
                if (!ApiHelper.jI(ctx.GetInput(CommonConstants.qq))) {
                    xmpp.Lk(ctx.GetInput(CommonConstants.qq));
                }
                if (!ApiHelper.jI(ctx.GetInput(CommonConstants.qj))) {
                    xmpp.LG(ctx.GetInput(CommonConstants.qj));
                }
            }

            // Check for debug
            String recordToFile = ctx.GetInput("recordtofile");
            if (!ApiHelper.jI(recordToFile)) {
                // For an input of log.txt, MI receives the text RecordToFile="log.txt".
                xmpp.MI("RecordToFile=\"" + recordToFile + "\"");
            }
        }
    }
}
