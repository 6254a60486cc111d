/*
 * Implements JSON_EXTRACT by rewriting a JSONPath into a slash-separated tree path, loading the
 * JSON text into a JsonTreeWriter and reading the node at that path. A leaf node yields its value,
 * and a missing node yields null. A node with children yields the text returned by GetCharset
 * after SetCharset is given the path.
 */
using System;

namespace SqlFunctions
{
    class JsonExtractFunction : SqlFunction, IFunction
    {
        public string Documentation()
        {
            string szInfo = "<rsb:info title='JSON_EXTRACT(json, jsonpath)' desc='Selects a value in json according to the JSONPath expression json_path. The json_path parameter must be a string constant. Returns the value in JSON string format.'><ns prefix=SqlString         name=http://www.melmetro.com/formatters/string /><input name='json' desc='The JSON document to extract.' required='true'/><input name='jsonpath' desc='The json path used to select the nodes. The value of the nodes selected will be returned in a token-separated list.' required='true'/><output desc='Selects a value in json according to the JSONPath expression. The jsonpath parameter must be a string constant. Returns the value in JSON string format.' xsi:type='string'/></rsb:info>";
            return szInfo;
        }

        public override string Evaluate(string[] args)
        {
            //[0] - json
            //[1] - jsonpath

            if (args.Length < 2)
            {
                throw CacheErrors.l("JSON_EXTRACT", "You must set at least two parameters.", new object[0]);
            }

            string szJSON = args[0];
            string sJsonPath = args[1];

            // Only a leading "$" is removed; arguments after the second are ignored.
            if(sJsonPath.StartsWith("$")){
                sJsonPath = sJsonPath.Substring(1);
            }

            // Dots become separators and each "[" then starts its own step. So "$.store.book[0]"
            // turns into ".store.book[0]", then "/store/book[0]", then "/store/book/[0]".
            sJsonPath = sJsonPath.Replace(".","/");

            sJsonPath = sJsonPath.Replace("[", "/[");

            // The "/json" prefix gives "/json/store/book/[0]" for the example above.
            sJsonPath = "/json" + sJsonPath;

            JsonTreeWriter xmlMan = new JsonTreeWriter(null, new object());
            // SetUseMasterThread(true) is called before the JSON text is written.
            xmlMan.SetUseMasterThread(true);
            xmlMan.WriteString(szJSON);


            TreeNode xmlElement = xmlMan.GetConfigProperty(sJsonPath);

            // A path with no node returns null rather than throwing.
            if (xmlElement == null)
            {
                return null;
            }

            if (xmlElement.GetChildCount() > 0)
            {                
                xmlMan.SetCharset(sJsonPath);

                return xmlMan.GetCharset();
            }

            return xmlElement.GetValue();
        }

    }
}
