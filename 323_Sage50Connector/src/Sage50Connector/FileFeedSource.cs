/*
 * Reads a feed file through the context's resource loader and feeds its decoded text to an
 * ErrorChecker, raising any error the checker reports as a ParseException. The path is basePath
 * followed by fileName, which stays empty unless SetFileName is called; the info overload always
 * throws.
 */
using System.IO;
using System.Data.RSSBus;

namespace Sage50Connector {
  class FileFeedSource : IFeedSource {

    string fileName="";
    string basePath="";
    ErrorChecker checker=null;

    public FileFeedSource(string path) {
      this.basePath=path;
    }

    public FileFeedSource(string path, bool cached) {
      this.basePath=path;
    }

    public void SetFileName(string fileName) {
      this.fileName=fileName;
    }
    
    public void ReadFile(ExecutionContext context, bool infoOnly) {
      string path=this.basePath + this.fileName;
      IStream stream=null;
      try {
	// Reads 2048-byte chunks until Read returns -1, decoding each chunk on its own before
	// appending it.
	byte[] buffer=new byte[2048];
	int count=0;
	string location=path;
	IResourceLoader loader=(IResourceLoader)context.GetService(ResourceKeys.ResourceLoader);
	stream=(IStream)loader.Open(location, "r", false);
	checker=new ErrorChecker(context);
	while((count=stream.Read(buffer)) != -1) {
	  string text=TextEncoding.GetString(buffer, 0, count);
	  checker.Append(text);
	}
	if(checker.GetErrorCode() != null) {
	  throw new ParseException(checker.GetErrorCode(), checker.GetErrorMessage());
	}
      } catch(IOException readError) {
	throw new ParseException("rsb:call", "The feed file " + path + " could not be read because of the following error. " + ExceptionFormatter.GetMessage(readError));
      } finally {
	try {
	  if(stream != null) {
	    stream.Close();
	  }
	} catch(IOException) {
	}
      }
    }

    public FeedInfo ReadFile(ExecutionContext context) {
      throw new ParseException("info_not_available", "Info is not available for file calls.");
    }
  }
}
