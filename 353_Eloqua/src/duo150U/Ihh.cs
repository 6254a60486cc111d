using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	/// <summary>
	/// Tests the connection by running a ContactField query. Any failure becomes a single "could
	/// not be established" error.
	/// </summary>
	internal class Ihh : IUt, Ug {
		public void W(dh context) {
			this.j = context;
			oM input = Uz.M(context.oX());
			this.P(input);
			input.oW("elementName", "ContactField");
			try {
				((ds)(Object)j).I(new Igs(), input, null);
				j.ph("success", "true");
				j.od();
			}
			catch(System.Exception ex) {
				throw IIz.J("Test Connection", "A connection could not be established: {0}", new Object[] {Nv.H(ex)});
			}
		}
		
		public String r() {
			Fe info = new Fe();
			info.oY("<rsb:info                     desc='Test the connection to Eloqua.'>");
			info.oY("<output name='success'        desc='Whether the test was successful or not.' />");
			info.oY("</rsb:info>");
			String text = info.ToString();
			return text;
		}
	}
}
