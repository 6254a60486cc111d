/*
 * Reports details of the running runtime and operating system, picked by a keyword in the first
 * parameter that is matched case-insensitively; the attribute value is ignored. With no parameter,
 * with a parameter for which FormatterHelpers.Ve returns true, or with an unknown keyword, the
 * result is '.net'.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class PlatformFormatter : ContextFormatterBase, RSBFormatter
    {
        public String Info()
        {
			String info = 
                "<rsb:info title='platform' "+
                "desc='Returns various aspects of the current runtime.'>"+
                "<input name='detail' desc='The information sought about the platform. If detail is not specified, Java or .NET is returned.' "+
                "values='osname, osversion, version, username'>"+
                "<output desc='The platform information.'/>"+
                "</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            String result = "";

            // An empty parameter array gives the same '.net' answer as an unrecognized keyword.
            if (parameters.Length < 1)
            {
                result = ".net";
                return result;
            }

            String param = parameters[0];
            if (FormatterHelpers.Ve(param))
            {
                result = ".net";
                return result;
            }

            else if (param.ToLower().Equals("version"))
            {
				// Environment.Version is the version of the common language runtime, printed with
				// all of its defined components.
				Version v = System.Environment.Version;
                result = v.ToString();
            }
            else if (param.ToLower().Equals("osversion"))
            {
				OperatingSystem o = System.Environment.OSVersion;
                // 'osversion' returns only the numeric OS version, while 'osname' returns the name
                // of the PlatformID enum value, such as Win32NT or Unix.
                result = o.Version.ToString();
                
            }
            else if (param.ToLower().Equals("osname"))
            {
				OperatingSystem o = System.Environment.OSVersion;
                result = o.Platform.ToString();
            }
            else if (param.ToLower().Equals("username"))
            {
				// 'username' returns the user name tied to the current thread.
				String username = System.Environment.UserName;
                result = username;
            }
            else if (param.ToLower().Equals("majorversion"))
            {
				// 'majorversion' is handled even though it is not among the values listed in Info.
				// It returns only the first component of the runtime version.
				Version v = System.Environment.Version;
                result = v.Major.ToString();
            }
            else
            {
                result = ".net";
            }

            return result;
        }
    }
}
