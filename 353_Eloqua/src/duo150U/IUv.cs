/*
 * Reports or fetches the OAuth tokens for an Eloqua connection. r returns the info block that
 * lists the inputs and outputs. W keeps the context in j, builds the input from context.oX and
 * runs P on it. It then either writes an access token already present in the input straight back,
 * or hands the input to pI together with an IgW instance.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	internal class IUv : IUt, Ug {
		
		public String r() {
			Fe info = new Fe();
			info.oY("<rsb:info                                       desc='Gets the OAuthToken from Eloqua.'>");
			info.oY("<input name='AuthMode'                  description='The authentication mode to use. APP only.' />");
			info.oY("<input name='GrantType'                 description='An optional parameter to pass Eloqua. Set the value to rerequest to request the same permissions again if the user declined some of them.' />");
			info.oY("<input name='CallbackUrl'               description='The URL the user will be redirected to after authorizing your application. Only needed when the AuthMode is Web. Note that this must match the Site URL and App Domain you have specified in your Eloqua app settings.'/>");
			info.oY("<input name='oauthclientid'     description='The client Id for Oauth'/>");
			info.oY("<input name='oauthclientsecret' description='The client Secret for Oauth'/>");
			info.oY("<output name='oauthaccesstoken'       description='The access token used for communication with Eloqua.'/>");
			info.oY("<output name='oauthrefreshtoken'      description='The refresh token used for communication with Eloqua.'/>");
			info.oY("</rsb:info>");
			String text = info.ToString();
			return text;
		}

		public void W(dh context) {
			this.j = context;
			oM input = Uz.M(context.oX());
			this.P(input);
			// When tM.eV returns false for the supplied oauthaccesstoken, both tokens are written
			// back as one output row and pI is never called.
			Boolean noAccessToken = tM.eV(input.op("oauthaccesstoken"));
			if(!noAccessToken) {
				context.ph("oauthaccesstoken", input.op("oauthaccesstoken"));
				context.ph("oauthrefreshtoken", input.op("oauthrefreshtoken"));
				context.od();
			}
			else {
				try {
					((ds)(Object)context).pI(new IgW(), input);
				}
				catch(System.Exception ex) {
					// Any failure from pI reaches the caller wrapped in th.
					throw new th(ex);
				}
			}
		}
		
	}
}
