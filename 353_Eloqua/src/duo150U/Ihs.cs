/*
 * Holds the shared state for a request in protected and private fields, with p defaulting to "*"
 * and A starting as null. i() calls od on A and i(name, value) calls ph on A, so A must be
 * assigned before either helper is used.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace duo150U {
	internal class Ihs {
		protected internal Xo F = new Xo();
		protected internal Xo O = new Xo();
		protected internal String p = "*";
		protected internal String e = null;
		protected internal String U = null;
		protected internal dh A = null;
		protected internal Byte[] bly = null;
		private System.Exception savedException = null;
		private Xo extraItems = new Xo();
		private String firstText = "";
		private String secondText = "";
		private Boolean firstFlag = true;
		private Boolean secondFlag = true;
		protected internal Boolean blz = false;
		protected internal Int32 H = 0;
		internal IgC M = null;
		internal IgX bma = null;
		private System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
		
		protected internal virtual void i() {
			this.A.od();
		}

		protected internal virtual void i(String name, String value) {
			this.A.ph(name, value);
		}
	}
}
