/*
 * Parses command-line tokens into a name-to-value dictionary. It accepts /name, -name or --name
 * switches, with the value joined by = or :, or given as the next token.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
 
namespace jaltaRen.ConfigHarvest
{
	public class Arguments
	{
		// the collection of parameters
		private StringDictionary Parameters;
		
		public Arguments(string[] Args)
		{
			Parameters = new StringDictionary();
			// Spliter cuts at a leading -, -- or /, at =, and at a : not followed by a backslash,
			// so a path like C:\x stays whole. With a limit of 3, "/mode=2" gives "", "mode", "2",
			// and "/silent" gives "", "silent".
			Regex Spliter = new Regex("^-{1,2}|^/|=|:(?!\\\\)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			// Remover strips at most one quote from each end of a value.
			Regex Remover = new Regex("^['\"]?(.*?)['\"]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			
			string parameter = null;
			string[] parts;
			
			// split input into parameter and value pairs
			foreach (string arg in Args)
			{
				parts = Spliter.Split(arg, 3);
				switch (parts.Length)
				{
					// A bare token becomes the value of the pending switch; with no switch pending
					// it is dropped. The ContainsKey checks make the first occurrence of a name
					// win.
					case 1:
						if (parameter != null && !Parameters.ContainsKey(parameter))
						{
							parts[0] = Remover.Replace(parts[0], "$1");
							Parameters.Add(parameter, parts[0]);
						}
						parameter = null;
						break;
					
					case 2:
						// A new switch arriving while another is still pending turns the pending
						// one into a flag with the value "true".
						if (parameter != null && !Parameters.ContainsKey(parameter)) Parameters.Add(parameter, "true");
						parameter = parts[1];
						break;
						
					case 3:
						if (parameter != null)
						{
							if (!Parameters.ContainsKey(parameter)) Parameters.Add(parameter, "true");
						}
						parameter = parts[1];
						
						if (!Parameters.ContainsKey(parameter))
						{
							parts[2] = Remover.Replace(parts[2], "$1");
							Parameters.Add(parameter, parts[2]);
						}
						
						parameter = null;
						break;
				}
			}
			
			// in case a parameter is still waiting
			if (parameter != null && !Parameters.ContainsKey(parameter)) Parameters.Add(parameter, "true");
		}
		 
		// the custom parameter indexers (i.e. String val = CommandLine["Param1"];)
		public string this [string Param]
		{
			get
			{
				// StringDictionary keys are case-insensitive, and a name that was never given
				// returns null.
				return(Parameters[Param]);
			}
		}
		
		public int Length
		{
			get
			{
				return(Parameters.Count);
			}
		}
	}
}
