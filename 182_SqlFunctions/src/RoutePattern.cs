/*
 * Describes a named target with an alias and a base path; Matches passes _file to StringUtil.Jc
 * against Target, Name and the full path in turn.
 */
using System;
namespace SqlFunctions
{
	internal sealed class RoutePattern
	{
		public String Name;
		public String Alias;
		public String BasePath;
		public String Target;
		public RoutePattern()
		{
			Name = "";
			Alias = "";
			BasePath = "";
			Target = "";
		}

		public RoutePattern(String _name)
		{
			Name = _name;
			Alias = "";
			BasePath = "";
			Target = _name;
		}

		public RoutePattern(String _file, String _mod, String _dir, String _fqname)
		{
			Name = _mod;
			Alias = _file;
			BasePath = _dir;
			Target = _fqname;
		}

		public String GetFullPath()
		{
			String pathname = Name;
			// A slash is inserted only when BasePath is non-empty and lacks one: "a/b" and "m"
			// give "a/b/m", and an empty BasePath gives "m".
			if(BasePath.Length > 0 && !BasePath.EndsWith("/"))
			{
				pathname = "/" + pathname;
			}
			pathname = BasePath + pathname;
			
			return pathname;
		} 
		
		public bool Matches(String _file)
		{
			return StringUtil.Jc(Target, _file) || StringUtil.Jc(Name, _file) || StringUtil.Jc(_file, GetFullPath());
		} 
	}
}
