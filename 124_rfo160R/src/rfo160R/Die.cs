/*
 * Implements the rsb:include tag. The constructor checks the tag's attributes. At run time, Kl and
 * e turn the file into a script through inclusion, push it onto se.f.W, run it and pop it.
 * inclusion resolves the path, reuses or builds the script, and caches it in iCache; x uses the
 * same cache for raw file contents. When language is set, runtime inclusion is skipped.
 */
using System;

namespace rfo160R
{
	/// <summary> 
	/// The include RSB tag that dynamically includes another RSB document.
	/// </summary>
	internal sealed class Die : Dvz
	{
		private DKa parser = null;

		private Dfn file = null;

		private DHi iCache = new DHi();
		private string language = null;

		private bool resolveLocal = false;

		private string code = null;

		public Die(DKa par)
		{
			parser = par;
			this.code = parser.q.bgi;

			DHv et = parser.M.W();
			bool foundFile = false;
			while (et.bZ())
			{
				DKX at = (DKX) et.bI();
				string name = at.J();
				string value_Renamed = at.G();
				// File and document are matched case-insensitively by prefix, so a name like
				// fileName also sets the file. Resolvelocal and language are matched
				// case-sensitively.
				if ((name.ToLower().StartsWith("file")) || (name.ToLower().StartsWith("document")))
					file = new Dfn(value_Renamed,parser);
				else if (name.StartsWith("resolvelocal"))
				{
					if (value_Renamed.ToLower().Equals("true"))
						foundFile = true;
				}
				else if (name.StartsWith("language"))
					language = value_Renamed;
				else throw new DDf("rsb:include", "Unknown attribute " + name + ".",parser);
			}
			// A language include needs a non-empty file name.
			if (language != null && (file == null || (file != null && file.ToString().Equals(""))))
				throw new DDf("rsb:include","The file to be included must be specified when language is set.", parser);
			// resolveLocal is still false during this call, so inclusion skips the lookup that
			// would use the null pg. The loaded script's bw value is stored on the parser.
			if (foundFile && language == null && file != null)
			{
				Dfz ass = inclusion(null, file.ToString(), true);
				if (ass != null)
					parser.H().bfd = ass.bw();
			}
			resolveLocal = foundFile;
		}
		
		public void Kl(Diw se)
		{
			if (language != null)
				return;
			
			// first adds a new line to ensure previous expressions are in their own lines
			se.T();
			
			se.ld(parser.bfb);
			
			Die.e(this, se);
		}
		
		public static void e(Die included, Diw se)
		{
			if (included.language != null)
				return;

			// With no file attribute, the empty string makes inclusion return null, and nothing
			// runs.
			Dfz ass = included.inclusion(se, included.file != null ? included.file.W(se) : "", false);
			if (ass != null)
			{
				// More than 200 scripts already on the stack is treated as a circular include.
				if (se.f.W.J() > 200)
					throw new DDf("rsb:include", "Unable to include file because scripts circular references.", included.parser);

				se.f.W.W(ass);
				// The finally pops the pushed script even when it throws, so the depth check above
				// stays accurate.
				try
				{
					ass.bE(se);
				} 
				finally
				{
					se.f.W.P();
				}
			}
		}
		
		public string s()
		{
			string l = language;
			return l;
		}
		
		public string x()
		{
			// Contents are cached by absolute path, so each file is read once per tag instance.
			string absFile = ze.f(null, code, file.ToString());
			if (iCache.ContainsKey(absFile))
				return (string) (((string) iCache.H(absFile)));
			else
			{
				string conts = null;
				try 
				{
					conts = ze.nt(null, absFile); 
				}
				catch (iB iex)
				{ throw new DDf("rsb:include","Unable to read the file specified in include." + DKR.D(iex), parser); }
				iCache.i(absFile, conts); 
				return conts;
			}
		}
		
		private Dfz inclusion(Diw pg, string fileStr, bool crossCompileInclude)
		{
			try
			{
				string originalFileStr = fileStr;
				string cacheName = fileStr;
				// The cache key is the file string as given, before any '~' or code-root
				// resolution.
				if (iCache.ContainsKey(cacheName))
					return (Dfz) iCache.H(cacheName);
				if (fileStr != null && !fileStr.Equals(""))
				{
					string c_root = this.code;
					if (fileStr.IndexOf('~') != -1)
						originalFileStr = fileStr = ze.nu(pg, fileStr);
					else if (c_root != null)
						fileStr = ze.f(pg, c_root, fileStr);
					string filename = fileStr;
				
					string wkDir = ze.k(fileStr);
					if (crossCompileInclude)
						wkDir = code;
				
					Dfz includeScript = null;
					// A script already defined is looked up first. An iB failure there is ignored,
					// and the file is loaded below.
					if (resolveLocal)
					{
						// check if the script is already defined in the language
						try 
						{
							string tempFile = ze.Lp(fileStr);
							if (ze.L(tempFile))
								tempFile = fileStr;
							string artId = zP.MH(tempFile)+"."+zP.MM(tempFile);
							includeScript = pg.Y(artId);
							DlK.o(pg, includeScript, this.code, originalFileStr); // set to the real include file location
						} 
						catch (iB) {}
					}
				
					if (includeScript == null)
					{
						Div si = new Div(filename, wkDir);
						si.B();
						includeScript = si;
						if (parser != null)
						{
							parser.J(si.aza);
							si.aza.D(parser);
						}
					}
				
					if (includeScript != null)
					{
						iCache.i(cacheName, includeScript);
						return includeScript;
					}
				}
				return null;
			}
			catch (System.Exception e)
			{
				// Any failure is rethrown as an rsb:include error that names the file.
				throw new DDf("rsb:include","Could not include file " + fileStr + ". " + DKR.D(e), parser);
			}
		}
		
		public void Kp(zP pe)
		{
			if (pe is zY)
				bO((zY) pe);
			else pe.G("rsb:include");
		}
		
		private void bO(zY gew)
		{			
			if (parser!= null)
				gew.C(parser).e();
			
			gew.H("RSBIncludeKeyWord").H(".Exec(").M("RSBIncludeKeyWord", new object[] {file, language, "getWorkingDirectory()"}).H(", ").C().H(")").i();
		}
	}
}
