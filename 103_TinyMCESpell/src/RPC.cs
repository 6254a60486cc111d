/*
 * Answers a spellcheck JSON-RPC call posted over HTTP and returns the reply as JSON text.
 * HandlePostRequest reads the body through getJSONPostData and reads a licence file through
 * getLicenceKey. It then sets up a SpellChecker with dictionaries and rule lists, and builds a
 * result that maps each failing word to its suggestions. The licence text goes through
 * normalizeKey, which checks a seven-part key against a signature built by strSmallInt and
 * int8Str, and Safe escapes every string written into the reply.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Text;
using LitJson;

namespace TinyMCESpell {

    public class RPC {

        /// <summary>
        /// Backslashes are doubled first so the backslashes added before quotes are not doubled
        /// again; angle brackets become HTML entities rather than JSON escapes.
        /// </summary>
        public static string Safe(string x) {
            return x.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("<", "&lt;").Replace(">", "&gt;");
        }

		public static string HandlePostRequest(HttpContext context)
		{
            string id = "";
            string method = "";
            List<string> langs = new List<string>();
            List<string> words = new List<string>();

            getJSONPostData(context, ref id, ref method, ref langs, ref words);

            // The method name is compared trimmed and lower-cased, so " SpellCheck " is accepted;
            // an empty method, left when id or method could not be read, also gives "ERROR".
            if (method.Trim().ToLower() != "spellcheck")
                return "ERROR";

            // SpellCheck RPC method

            // Get licence key, check for Trial
            string key = getLicenceKey(context);

            HttpRequest Request = context.Request;
            HttpResponse Response = context.Response;

            // Setup spellchecker
            SpellChecker spell = new SpellChecker();

            // The path is mapped relative to the request's own path.
            spell.DictionaryPath = Request.MapPath("../../dictionaries");

            if (key != "TRAIL" && key != "ERROR")
                spell.LicenceKey = key;

            // Set parse flags
            spell.IgnoreAllCaps = false;
            spell.IgnoreNumeric = false;
            spell.CaseSensitive = true;
            
            // Load selected language dictionaries
            foreach (string lang in langs)
                spell.LoadDictionary(lang);

            // Load custom dictionary, banned words, enforced corrections and common typos
            spell.LoadCustomDictionary("custom.txt");
            // The custom dictionary and rule lists load after the language dictionaries and before
            // any word is checked.
            spell.LoadCustomBannedWords("language-rules/banned-words.txt");
            spell.LoadEnforcedCorrections("language-rules/enforced-corrections.txt");
            spell.LoadCommonTypos("language-rules/common-mistakes.txt");

            // Spellcheck each word
            string results = "";
            bool first = true;

            // The reply has the shape {"id":"...","result": {"word":["sug",...]}}. Only words that
            // fail the check become keys, so no words or no misspellings give an empty result
            // object.
            results = "{\"id\":\"" + Safe(id) + "\",\"result\": {";

            foreach (string word in words)
            {
                if (!spell.SpellCheckWord(word))
                {
                    // The first and firstSug flags put commas only between entries, never before
                    // the first one.
                    if (first)
                        first = false;
                    else
                        results += ",";

                    string[] sugs = spell.Suggestions(word);

                    string sugsJSON = "[";

                    bool firstSug = true;

                    foreach (string sug in sugs)
                    {
                        if (firstSug)
                            firstSug = false;
                        else
                            sugsJSON += ",";

                        sugsJSON += "\"" + Safe(sug) + "\"";
                    }
                    sugsJSON += "]";

                    results += "\"" + Safe(word) + "\"" + ":" + sugsJSON;
                }

            }

            results += "}}";

            return results;
		}




		/// <summary>
        /// Reads the JSON request from the post input stream and returns its text.
        /// </summary>
        private static string getJSONPostData(HttpContext context, ref string id, ref string method, ref List<string> langs, ref List<string> words)
		{
			StreamReader reader = new StreamReader(HttpContext.Current.Request.InputStream);

            string cont = reader.ReadToEnd();

            // Parsing sits outside the try blocks, so malformed JSON throws to the caller.
            JsonData json = JsonMapper.ToObject(cont);

            try
            {
                id = (string)json["id"];
                method = (string)json["method"];
            }
            catch (System.Exception )
            {
                return "{\"hello\":\"world\"}";
            }

            try
            {
                // Any failure here is swallowed. The lang value is split before words are read, so
                // a bad lang leaves both lists empty, while a bad word keeps the words added
                // before it.
                JsonData parms = json["params"];

                string language = (string)parms["lang"];

                char[] delim = { ',' };

                foreach (string plang in language.Split(delim))
                    langs.Add(plang.Trim());

                foreach (JsonData jword in parms["words"])
                    words.Add((string)jword);

            }
            catch (Exception )
            {
            }


            return cont;
		}


		private static string getLicenceKey(HttpContext context)
		{
			string licenceFile = context.Request.MapPath("../../license/key.lic");

			string result = "ERROR";

			try
			{

                // A missing or unreadable file leaves result as "ERROR"; only the first line,
                // trimmed, is used.
                result = File.ReadAllText(licenceFile, Encoding.ASCII);
                result = result.Split('\n')[0].Trim();
                result = normalizeKey(result);

			}
			catch (Exception )
			{
            }

            return result;
		}

        private static int strSmallInt(string input)
        {
            int seed = 0;
            for (int i = 0; i < input.Length; i++)
                seed += (i + (i % 6) + input[i]);

            // The result ranges from 7 to 28 for a non-negative sum. For "AB" the sum is
            // (0+0+65)+(1+1+66)=133, and 133%22=1 gives 8; empty input gives 7.
            return 7 + (seed % 22);
        }

        private static string int8Str(string str, int seed)
        {
            string text = "";

            int q = seed;

            // Only the first half of str is read, rounding down, so the output has str.Length/2
            // characters. Each character is picked from the alphabet by the running sum modulo the
            // alphabet's length.
            for (int i = 0; i < str.Length / 2; i++)
            {
                q += (i + (i % 6) + str[i]);
                char z = "1234567890QWERTYUPLKJHGFAZXCVNM"[q % "1234567890QWERTYUPLKJHGFAZXCVNM".Length];
                text += z.ToString();
            }
            return text;
        }

        private static string normalizeKey(string keyIn)
        {
            // TRIAL appearing anywhere, in any case, skips all the checks below.
            if (keyIn.ToUpper().IndexOf("TRIAL") > -1)
                 return "TRIAL";

            string[] keyParts = keyIn.Split('.');

            if (keyParts.Length != 7)
                return "INVALID KEY";

            // After this swap, the signature compared below is the original fourth part.
            string tempKey = keyParts[6];
            keyParts[6] = keyParts[3];
            keyParts[3] = tempKey;

            string keyHeader = keyParts[0];
            int headerSeed = strSmallInt(keyParts[1]);

            string keySig = keyParts[keyParts.Length - 1];

            if ( (keyHeader != "TINYMCE-SPELL") || (keySig != int8Str(keyHeader + keyParts[2], headerSeed)) )
                return "ERROR";

            keyParts[0] = "LIVESPELL";

            string temp = keyParts[4];
            keyParts[4] = keyParts[3];
            keyParts[3] = temp;

            string ret = String.Join("-", keyParts);

            // Dropping the last dash-separated segment removes that signature. For a verified key
            // with parts A to G, the result is LIVESPELL-B-C-E-G-F, with D gone.
            return ret.Substring(0,ret.LastIndexOf("-"));
        }
	}
}
