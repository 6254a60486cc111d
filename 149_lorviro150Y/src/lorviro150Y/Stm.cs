/*
 * UITypeEditor whose i method opens a web page built from a fixed address plus a letter code, a
 * build number, DJ.o() and a value filled by StA.H, and then returns a fixed description string.
 * GetEditStyle asks for a modal editor whenever both a context and an edited instance are present.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace lorviro150Y
{
	[ComVisible(false)]
	public class Stm : UITypeEditor
	{
		public Object i(int a, ITypeDescriptorContext b, IServiceProvider c, Object d) 
		{
			int e = 0;
			string f = null;
			
			try {
				// Any exception from H is ignored. If H leaves its ref arguments untouched, e
				// stays 0 and f stays null.
				f = StA.H(a,null,ref e,ref f,false);
			}
			catch (Exception exc) {}
			
			// Turns e into an uppercase letter by offset from 'A': 0 gives 'A', and 2 gives 'C'.
			char g = (char) (65 + e);
			System.String h = "http://www.cdata.example/about/?prod=RAN15A";	
			h = h + "&code=" + g + "&bld=" 
				+ "5702" + "&nodeid=" 
				+ DJ.o() + "&sno=" + f;
			Process.Start(h);
			Object i = "CData ADO.NET Provider for SimpleDB 2015 [Build 5702]";
			return i;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext a) 
		{
			UITypeEditorEditStyle b;  
			if (a != null && a.Instance != null) 
			{
				b = UITypeEditorEditStyle.Modal;
			}
			else 
			{
				b = base.GetEditStyle(a);
			}

			return b;
		}
	}
}
