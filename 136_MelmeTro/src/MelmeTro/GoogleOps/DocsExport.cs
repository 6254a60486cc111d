/*
 * Downloads a Google Docs item in a requested format and can save it to a local file. Exec
 * resolves the item's resource id, splits it into a kind and a key, and builds a kind-specific
 * export URL. It then authorizes against a service chosen by that kind and reads the raw bytes
 * from the client after the GET. Spreadsheets use the wise service and a key parameter, while
 * documents, presentations and drawings use their own download endpoints. Pdf and file items are
 * fetched from a caller-supplied pdflink.
 */
using System;

using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	/// MelmeTro Google Docs Operation - Export a document in a specific format
  /// </summary>
	public class DocsExport : DocsCore, RSBOperation
	{
    public void Exec(RSBContext ctx)
    {
      // A restricted platform stops this operation with an error instead of calling
      // ApiHelper.Restrict as the other operations do.
      if (ApiHelper.IsRestricted()) throw new OperationException("Oops! This operation doesn't work in GAE platform.");

      string exporturlspreadsheets  = "https://spreadsheets.google.com/feeds/download/spreadsheets/Export?key="; 
      string exporturlpresentations = "https://docs.google.com/feeds/download/presentations/Export?id="; 
      string exporturldocuments     = "https://docs.google.com/feeds/download/documents/export/Export?id="; 
      string exporturldrawings      = "https://docs.google.com/feeds/download/drawings/Export?id="; 

      Context  =  ctx;
      Client  =  new GoogleClient(ctx);

      string service = SERVICE;
      string exportUrl = null;

      string id       = ctx.GetInput("id");
      string name     = ctx.GetInput("name");
      // format is lowercased once so the comparisons below ignore case, but the format output
      // still reports the caller's original spelling.
      string format   = ctx.GetInput("format").ToLower();
      if(ApiHelper.IsNullOrWhiteSpace(name) && ApiHelper.IsNullOrWhiteSpace(id)) throw new OperationException("You must specify either 'name' or 'id'.");

      // The resolved resource id replaces the id input; false tells GetResourceId that the item is
      // not a folder.
      id = GetResourceId(ctx, name, false);

      string[] data = id.Split(':');
      // The resource id must contain exactly one colon. For example, document:abc splits into kind
      // document and key abc, while abc or a:b:c is rejected.
      if (data.Length != 2) throw new OperationException("The id specified does not appear to be valid.");  

      if (data[0].ToLower().Equals("spreadsheet"))
      {
        service = "wise";

        exportUrl = exporturlspreadsheets + data[1];
        // Only xls, csv, pdf, ods, tsv and html add an exportFormat. Of these, csv, pdf, tsv and
        // html also add gid from the sheet input to pick one sheet. Any other format leaves the
        // URL with just the key.
        if (format.Equals("xls"))
          exportUrl += "&exportFormat=xls";
        else if (format.Equals("csv"))
          exportUrl+= "&exportFormat=csv" + "&gid=" + ApiHelper.UrlEncode(ctx.GetInput("sheet"));
        else if (format.Equals("pdf"))
          exportUrl+= "&exportFormat=pdf" + "&gid=" + ApiHelper.UrlEncode(ctx.GetInput("sheet"));
        else if (format.Equals("ods"))
          exportUrl += "&exportFormat=ods";
        else if (format.Equals("tsv"))
          exportUrl+= "&exportFormat=tsv" + "&gid=" + ApiHelper.UrlEncode(ctx.GetInput("sheet"));
        else if (format.Equals("html"))
          exportUrl+= "&exportFormat=html" + "&gid=" + ApiHelper.UrlEncode(ctx.GetInput("sheet"));
      }
      else if (data[0].ToLower().Equals("document"))
      {
        exportUrl = exporturldocuments + ApiHelper.UrlEncode(data[1]);
        // Documents send the lowercased format twice, once as exportFormat and once as format.
        exportUrl+= "&exportFormat=" + ApiHelper.UrlEncode(format) + "&format=" + ApiHelper.UrlEncode(format);
      }
      else if (data[0].ToLower().Equals("presentation"))
      {
        exportUrl = exporturlpresentations + ApiHelper.UrlEncode(data[1]);
        exportUrl += "&exportFormat=" + ApiHelper.UrlEncode(format);
      }
      else if (data[0].ToLower().Equals("drawing"))
      {
        exportUrl = exporturldrawings + ApiHelper.UrlEncode(data[1]);
        exportUrl += "&exportFormat=" + ApiHelper.UrlEncode(format);
      }
      else if (data[0].ToLower().Equals("pdf") || data[0].ToLower().Equals("file"))
      {
        // Pdf and file entries are not built from the key; the caller's pdflink, such as the one
        // DocsListDocs outputs, is used as given.
        string pdflink = ctx.GetInput("pdflink");
        if (!ApiHelper.IsNullOrWhiteSpace(pdflink))
        {
          exportUrl = pdflink;
        }
        else
        {
          throw new OperationException("The pdflink must be specified for downloading a file.");
        }
      }
      else
      {
        throw new OperationException("The id specified does not refer to a document that can be exported.");
      }

      // Authorization happens after the URL is built because the service name depends on the item
      // kind.
      string auth = Authorize(ctx, service);
      string resultXml = "";

      resultXml = HttpRequest(Core.REQUEST_GET, "", auth, exportUrl, "3.0");
     
      // The file content is read as bytes from the client after the request, and the string
      // returned by HttpRequest is not used. A zero-length result is an error.
      byte[] bytes = Client.GetResult(); 
      if (bytes.Length == 0) throw new OperationException("No data was returned from the export.");

      // When localfile is blank, nothing is written to disk, but the size is still reported.
      if (!ApiHelper.IsNullOrWhiteSpace(ctx.GetInput("localfile")))
      {
        ApiHelper.WriteFile(ctx, bytes, ctx.GetInput("localfile")); 
      }

      ctx.SetOutput("size",      bytes.Length.ToString());
      ctx.SetOutput("format",    ctx.GetInput("format"));
      ctx.SetOutput("localfile", ctx.GetInput("localfile"));
      ctx.SetOutput("success",   "true");

      ctx.PushItem("Document exported", (string)null);
    }

    public string Info()
    {
      InfoBuilder x = new InfoBuilder();
      x.Append("<rsb:info desc='Export a document in a specific format.'>");
      x.Append(NS);
      x.Append(IN_AUTHTOKEN);
      x.Append(IN_EMAIL);
      x.Append(IN_PASS);
      x.Append(IN_CORE_COMMON);
      x.Append("<input name='name'          desc='The name of the document. Required if &apos;id&apos; is not specified.' />");
      x.Append("<input name='id'            desc='The ID of the document to be exported. This value is returned from call to &apos;googleDocsListDocs&apos; and &apos;googleDocsUpload&apos;. Providing this instead of &apos;name&apos; saves on traffic to the Google server.' />");
      x.Append("<input name='localfile'     desc='The path where the downloaded file will be stored.' required='true' />");
      x.Append("<input name='format'        desc='The export format of the downloaded file.' required='true' />");
      x.Append("<input name='sheet'         desc='The # of the sheet to be exported. This is required when exporting a spreadsheet in &apos;HTML&apos;, &apos;PDF&apos;, &apos;CSV&apos; or &apos;TSV&apos; format. This is a 0-based index.' default='0' />");
      x.Append("<input name='pdflink'       desc='Link to download a PDF version of the document.' />");
      x.Append(IN_SHARE_AUTH_TOKEN);

      x.Append("<output name='format'       desc='The format of the downloaded file.' />");
      x.Append("<output name='localfile'    desc='The path where the downloaded file is stored.' />");
      x.Append("<output name='size'         desc='The size of the downloaded document.' />");
      x.Append("<output name='success'      desc='Indication that the operation was successfully completed.'  />");
      x.Append("</rsb:info>");

      String info = x.Build();
      return info;
    }
  }
}
