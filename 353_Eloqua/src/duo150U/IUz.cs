/*
 * Produces the Eloqua authorization URL. r describes the inputs and the URL output. W builds the
 * input from the context, marks it with doAuthenticate=false, runs P on it and passes it to pI
 * with an IgI instance, wrapping any exception in th.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	internal class IUz : IUt, Ug {
		
		public String r() {
			Fe info = new Fe();
			info.oY("<rsb:info    desc='Gets an AuthURL from Eloqua. You will request the auth token from this URL.'>");
			info.oY("<input name='CallbackUrl' description='The URL the user will be redirected to after authorizing your application. This value must match the Site URL and App Domain in the Eloqua app settings.'/>");
			info.oY("<input name='GrantType'    description='An optional parameter to pass Eloqua. Set the value to rerequest to request the same permissions again if the user declined some of them.' />");
			info.oY("<input name='oauthclientid'     description='The client Id for Oauth'/>");
			info.oY("<input name='oauthclientsecret' description='The client Secret for Oauth'/>");
			info.oY("<output name='URL' desc='The authorization URL, entered into a Web browser to obtain the verifier token and authorize your app.'/>");
			info.oY("</rsb:info>");
			String text = info.ToString();
			return text;
		}

		public void W(dh context) {
			this.j = context;
			oM input = Uz.M(context.oX());
			// This is set before P and pI receive the input, so both of them see doAuthenticate as
			// false.
			input.oW("doAuthenticate", "false");
			this.P(input);
			try {
				((ds)(Object)context).pI(new IgI(), input);
			}
			catch(System.Exception ex) {
				throw new th(ex);
			}
		}
		
	}
}
