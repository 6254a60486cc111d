/*
 * Sends the request named by the 'url' and 'session_id' fields, then parses the reply at
 * 'errorElementXPath' if the request threw, or at 'repeatElementXPath' otherwise.
 */
using Rssp;
using System;
using adecj;
using agemini;

namespace rfo160R
{
	internal sealed class DwP : Da, DS
	{
		internal DwP() { }

		#region IRDSQueryProcessor Members

		public void h(DDX para_a)
		{
			Boolean is_exception = false;
			String execution = "";
			fi t = new fi(para_a);
			t.a((Da)this);
			t.K = true;
			Dg conn = new Dg(para_a.bj());
			try
			{
				conn.a("1.0");
				conn.J("application/xml; charset=UTF-8");
				conn.s("X-SFDC-Session", para_a.by("session_id"));
				execution = conn.H(para_a.by("url"));
			}
			catch (System.Exception)
			{
				is_exception = true;
			}
			finally
			{
				// Runs in every case, so the text parsed below is conn.J(), not the value assigned
				// in the try block.
				execution = conn.J();
				conn.B();
			}
			if (is_exception)
			{
				t.a(execution, para_a.by("errorElementXPath"));
			}
			else
			{
				t.a(execution, para_a.by("repeatElementXPath"));
			}
		}

		public void ry(Qo<Diu> para_a)
		{
		}

		public void rj(DDX para_a)
		{
			Diu doc = para_a.by();
			if (!iu.Up(doc.bA("exceptioncode")))
			{
				throw new iB(doc.bA("exceptioncode"), para_a.by().bA("exceptionmessage"));
			}
			para_a.bg();
		}

		
		public String j()
		{
			String retval = "";
			return retval;
		}
		#endregion
	}
}
