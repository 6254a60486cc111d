/*
 * Shared HTTP helpers for SOAP exchanges, plus a base holding a bCy, a bnC and logging settings. O
 * fetches a resource and returns its decoded text, and M posts an envelope and returns the utf-8
 * reply. Both turn failures into bgM exceptions built from the error body when one exists. M reads
 * the fault reason, subcode and error code from that body to choose between a token error, a
 * missing-primary-key error and a general CoreException.
 */
using System;

namespace alreza
{
	internal abstract class bnV
	{
		protected internal bCy bxo;

		protected internal bnC o;

		protected internal string bxp;

		protected internal int q;

		/// <summary>
		/// Compared in M only when allowupdatewithoutprimarykey is on; GetFaultErrorCode yields 0
		/// when no code is found, which never matches.
		/// </summary>
		private static uint ObjectDoesNotExistErrorCode = 2147746327u;

		public abstract void AR(string p0, string p1);

		public abstract void AW(string p0, string p1);

		public abstract void AQ(string p0, string p1);

		public abstract void AS(string p0, string p1);

		public abstract void Ay(string p0, string p1);

		public abstract void AZ(string p0, string p1);

		public abstract void nh(string p0, string p1);

		public static bnV U(bCy b, bnC c)
		{
			bnV result = new bnZ(b, c);
			return result;
		}

		public static bnV X(bCy b, bnC c)
		{
			bnV result = new btJ(b, c);
			return result;
		}

		/// <summary>
		/// When reading logfile or verbosity throws rs, there is no log file and verbosity is 0.
		/// </summary>
		protected internal bnV(bCy b, bnC c)
		{
			this.bxo = b;
			this.o = c;
			try
			{
				this.bxp = b.oE("logfile");
				this.q = Cr.I(b.oE("verbosity"), 0);
			}
			catch (rs)
			{
				this.bxp = null;
				this.q = 0;
			}
		}

		/// <summary>
		/// The bDh.jD option, defaulting to utf-8, sets the encoding for the bn and for decoding
		/// the result. On failure, the text from bn.Y() becomes the CoreException message, passed
		/// through bDJ.q first unless that gives nothing. An empty decoded result is an error
		/// naming c.
		/// </summary>
		public static string O(bCy b, string c)
		{
			string text = "";
			string text2 = b.oE(bDh.jD);
			bool flag = Cr.KY(text2);
			if (flag)
			{
				text2 = "utf-8";
			}
			bn bn = new bn(b, b.oE("connectionid"));
			bn.M(c);
			bn.j(text2);
			try
			{
				bn.H();
			}
			catch (System.Exception ex)
			{
				text = bn.Y();
				flag = !Cr.KY(text);
				if (flag)
				{
					string text3 = bDJ.q(text);
					flag = Cr.KY(text3);
					if (flag)
					{
						text3 = text;
					}
					throw bgM.T("CoreException", text3, new object[0]);
				}
				throw bgM.T("CoreException", Cr.wI(ex), new object[0]);
			}
			finally
			{
				flag = bn.j();
				if (!flag)
				{
					bn.w();
				}
			}
			text = Cr.Wc(bn.l(), text2);
			flag = Cr.KY(text);
			if (flag)
			{
				throw bgM.T("CoreException", "Data could not be obtained from {0}", new object[]
				{
					c
				});
			}
			return text;
		}

		public static string M(bCy b, bDa c, string d, string e, string f, btb i, string j, int k)
		{
			string empty = string.Empty;
			// The request envelope is logged only when j names a log file, k is at least 3 and no
			// bDa is given.
			bool flag = Cr.KY(j) || null != c;
			if (!flag)
			{
				flag = (k >= 3);
				if (flag)
				{
					aq.d(j).V(3, Cr.Wo("Post Envelope [Request]{0}", new string[]
					{
						e
					}));
				}
			}
			bn bn = new bn(b, b.oE("connectionid"));
			bn.e(i);
			string result;
			try
			{
				flag = (k < 4);
				if (flag)
				{
					bn.X(0);
				}
				bn.N(e);
				bn.j("utf-8");
				flag = Cr.KY(f);
				if (flag)
				{
					bn.r("application/soap+xml");
				}
				else
				{
					bn.r(f);
				}
				bn.T(d);
			}
			catch (System.Exception ex)
			{
				empty = bn.Y();
				flag = !Cr.KY(empty);
				if (flag)
				{
					// A bDa, when given, rewrites the error body before the fault fields are read
					// from it.
					flag = (c != null);
					if (flag)
					{
						empty = c.d(empty);
					}
					string value = bnV.GetFaultReason(empty);
					string a = bnV.GetFaultSubcode(empty);
					flag = Cr.KY(value);
					if (flag)
					{
						value = empty;
					}
					flag = !Cr.KY(j);
					if (flag)
					{
						flag = (k >= 3);
						if (flag)
						{
							aq.d(j).V(3, Cr.Wo("Post Envelope [Response Error]{0}", new string[]
							{
								empty
							}));
						}
					}
					// A BadContextToken subcode always throws the token error. Otherwise, with
					// allowupdatewithoutprimarykey off, a CoreException is thrown; with it on, the
					// ObjectDoesNotExist code throws PrimaryKeyNotExistException and anything else
					// a CoreException.
					flag = Cr.Wv(a, "a:BadContextToken");
					if (!flag)
					{
						flag = Cr.z(b.oE("allowupdatewithoutprimarykey"), false);
						if (!flag)
						{
							throw bgM.T("CoreException", value, new object[0]);
						}
						flag = (bnV.GetFaultErrorCode(empty) != bnV.ObjectDoesNotExistErrorCode);
						if (!flag)
						{
							flag = Cr.KY(j);
							if (!flag)
							{
								aq.d(j).V(3, Cr.Wo("Post Envelope [PRIMARY KEY Error]{0}", new string[]
								{
									value
								}));
							}
							throw bgM.T("PrimaryKeyNotExistException", value, new object[0]);
						}
						throw bgM.T("CoreException", value, new object[0]);
					}
					else
					{
						throw bgM.T("The security context token is expired or is not valid", value, new object[0]);
					}
				}
				else
				{
					throw bgM.T("CoreException", Cr.wI(ex), new object[0]);
				}
			}
			finally
			{
				flag = bn.j();
				if (!flag)
				{
					bn.w();
				}
			}
			empty = Cr.Wc(bn.l(), "utf-8");
			result = empty;
			return result;
		}

		protected internal static bool M(string b)
		{
			b = ((b == null) ? "" : b.ToLower());
			bool result = b.Trim().StartsWith("https://");
			return result;
		}

		/// <summary>
		/// Returns the fault detail's ErrorCode read through Cr.I with default 0, and 0 when the
		/// path is absent or parsing throws.
		/// </summary>
		private static uint GetFaultErrorCode(string b)
		{
			aMD amd = new aMD();
			uint result;
			try
			{
				amd.j("ResolveXPathOnSet=true");
				amd.a(b);
				bool flag = !amd.B("/Envelope/Body/Fault/Detail/OrganizationServiceFault/ErrorCode");
				if (!flag)
				{
					amd.H("/Envelope/Body/Fault/Detail/OrganizationServiceFault/ErrorCode");
					result = (uint)Cr.I(amd.V(), 0);
				}
				else
				{
					result = 0u;
				}
			}
			catch (System.Exception)
			{
				result = 0u;
			}
			finally
			{
				amd.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Returns the reason text prefixed with "Server reported error: ", or the whole body when
		/// there is no reason element. Returns an empty string when parsing throws, which M then
		/// replaces with the body.
		/// </summary>
		private static string GetFaultReason(string b)
		{
			aMD amd = new aMD();
			string result;
			try
			{
				amd.j("ResolveXPathOnSet=true");
				amd.a(b);
				bool flag = !amd.B("/Envelope/Body/Fault/Reason/Text");
				if (!flag)
				{
					amd.H("/Envelope/Body/Fault/Reason/Text");
					result = "Server reported error: " + amd.V();
				}
				else
				{
					result = b;
				}
			}
			catch (System.Exception)
			{
				result = "";
			}
			finally
			{
				amd.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Without a Subcode element the whole body is returned, so M's BadContextToken check
		/// passes only when the subcode element exists.
		/// </summary>
		private static string GetFaultSubcode(string b)
		{
			aMD amd = new aMD();
			string result;
			try
			{
				amd.j("ResolveXPathOnSet=true");
				amd.a(b);
				bool flag = !amd.B("/Envelope/Body/Fault/Code/Subcode/Value");
				if (!flag)
				{
					amd.H("/Envelope/Body/Fault/Code/Subcode/Value");
					result = amd.V();
				}
				else
				{
					result = b;
				}
			}
			catch (System.Exception)
			{
				result = "";
			}
			finally
			{
				amd.Dispose();
			}
			return result;
		}
	}
}
