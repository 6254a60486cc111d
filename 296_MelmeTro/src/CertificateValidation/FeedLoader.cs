/*
 * Builds a FeedDescriptor for each *.rsb script file in one directory. The constructor lists the
 * files once; LoadFeeds parses each file, copies the document's header entries into the
 * descriptor's ScriptInfo by key prefix and collects its operations. A file that throws anywhere
 * is reported to the optional error log and left out, and a file that does not parse into a
 * ScriptDocument is skipped, so the result can hold fewer descriptors than there are files.
 */
using System;

namespace CertificateValidation
{
    internal sealed class FeedLoader
    {
        private IErrorLog errorLog  = null;
        private string    directory = null;
        private ValueList files     = new ValueList();
        
        public FeedLoader (string directory)
        {
            this.directory = directory;
            // The file list is fixed here; files added to the directory later are not seen by
            // LoadFeeds.
            this.files = StringUtil.y(directory, "*.rsb");
        }
        
        /// <summary>
        /// Without an error log, failures in LoadFeeds are dropped without a trace.
        /// </summary>
        public FeedLoader (string directory, IErrorLog errorLog) : this(directory)
        {
            this.errorLog = errorLog;
        }
        
        /// <summary>
        /// Returns a new list on each call, with descriptors in the order of the file list.
        /// </summary>
        public ValueList LoadFeeds ()
        {
            ValueList feeds;
            feeds = new ValueList();
            int i;
            i = 0;
            while(i < this.files.Ug())
            {
                // The try covers one file, so an exception only drops that file and the loop goes
                // on with the next.
                try 
                {
                    FeedDescriptor descriptor;
                    descriptor = new FeedDescriptor();
                    string path;
                    // path joins the directory and the listed name through StringUtil.x; it is
                    // passed to both the reader and the parser and saved into info.q.
                    path = StringUtil.x(this.directory, ((string)(this.files.Ul(i))));
                    ScriptTextReader reader;
                    reader = new ScriptTextReader(path);
                    ScriptParser parser;
                    parser = new ScriptParser(path);
                    parser.awa = false;
                    parser.q();
                    if((parser.avx is ScriptDocument))
                    {
                        ScriptDocument document;
                        document = ((ScriptDocument)(parser.avx));
                        KeyCursor keys;
                        keys = document.t.HW();
                        while(keys.Uy())
                        {
                            string key;
                            string storedKey = ((string)(keys.Ug()));
                            // Matching runs on the lower-cased key, so "Title", "DESCRIPTION" and
                            // "description" all match.
                            key = storedKey.ToLower();
                            string value;
                            // The lookup uses the key as stored, so keys in any case are found.
                            value = ((string)(document.t.Uf(storedKey)));
                            // Checks run in this order and the first match wins; only "title" must
                            // match exactly, the rest match a prefix. "Description" and "desc"
                            // both go to info.f, "Version" to info.U, "Keywords" to info.V;
                            // "titles" or any unlisted key is ignored.
                            if(key.Equals("title"))
                            {
                                descriptor.info.k = value;
                            }
                            else
                            {
                                if(key.StartsWith("desc"))
                                {
                                    descriptor.info.f = value;
                                }
                                else
                                {
                                    if(key.StartsWith("ver"))
                                    {
                                        descriptor.info.U = value;
                                    }
                                    else
                                    {
                                        if(key.StartsWith("prod"))
                                        {
                                            descriptor.info.C = value;
                                        }
                                        else
                                        {
                                            if(key.StartsWith("conf"))
                                            {
                                                descriptor.info.d = value;
                                            }
                                            else
                                            {
                                                if(key.StartsWith("comp"))
                                                {
                                                    descriptor.info.t = value;
                                                }
                                                else
                                                {
                                                    if(key.StartsWith("copy"))
                                                    {
                                                        descriptor.info.l = value;
                                                    }
                                                    else
                                                    {
                                                        if(key.StartsWith("keyword"))
                                                        {
                                                            descriptor.info.V = value;
                                                        }
                                                        else
                                                        {
                                                            if(key.StartsWith("url"))
                                                            {
                                                                descriptor.info.H = value;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        descriptor.info.R = reader.Uy();
                        descriptor.info.q = path;
                        int k;
                        k = 0;
                        while(k < parser.avx.asp.Ug())
                        {
                            ScriptOperationDef operation;
                            operation = ((ScriptOperationDef)(parser.avx.asp.Ul(k)));
                            // Each operation's attribute axm is set to the operation's aso before
                            // it is stored, so the stored list carries that value.
                            operation.V().axm = operation.aso;
                            descriptor.operations.Add(operation);
                            k = (k + 1);
                        }
                        // Only files whose parse result is a ScriptDocument get a descriptor; any
                        // other result adds nothing and raises no error.
                        feeds.Add(descriptor);
                    }
                }
                catch (System.Exception ex)
                {
                    if((this.errorLog != null))
                    {
                        this.errorLog.t("script_connector_failed_to_load", ex);
                    }
                }
                i = (i + 1);
            }
            ValueList result;
            result = feeds;
            return result;
        }
    }
}
